using System;
using System.Runtime.InteropServices;

/// <summary>
/// 固件配置参数
/// </summary>
public class FirmwareConfig
{
    /// <summary>
    /// 16 bytes matches GChannelSetting: two UInt32 fields plus eight bytes.
    /// </summary>
    public const int ChannelSettingBytes = 16;
    /// <summary>
    /// 20 FM frequencies of 2 bytes each make up FreqFM's 40 bytes.
    /// </summary>
    public const int FmFreqCount = 20;
    public const int DtmfNameLength = 8;
    public const int DtmfCodeLength = 8;
    /// <summary>
    /// 16 contacts of 8 name bytes plus 8 code bytes each.
    /// </summary>
    public const int DtmfContactCount = 16;
    public const int PriorityChannelCount = 2;


	/// <summary>
	/// 所有信道的参数
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GChannelSetting
	{
		/// <summary>
		/// 4 + 4 + 8 single bytes = 16. This must stay equal to the marshalled size if fields
		/// change.
		/// </summary>
		public const int sizeBytes = 16;

		/// <summary>  
		/// 频点
		/// </summary>
		public UInt32 uFreq;

		/// <summary>  
		/// 收发频偏,单位是 10Hz，在双频工作模式下实际的发射频点是收信频率加上频偏，注意85型号的最高bit用来存储TX是大于RX还是小于RX，具体是如图1定义的bit14，0代表发射大于接收，1代表发射小于接收。
		/// </summary>
		public UInt32 uFreqDiffRxTx;

		/// <summary>  
		/// 接收亚音
		/// </summary>
		public byte bRxTone;

		/// <summary>  
		/// 发射亚音
		/// </summary>
		public byte bTxTone;

		/// <summary>  
		/// 发射接收亚音选通标志
		/// </summary>
		public byte bTxRxToneType;

		/// <summary>  
		/// 信道基本标志<para />
		/// Flags1 信道标志位，bBandwidth：0:12.5K   1：25K。bPower： 0 高功率  1 低功率。bScanAdd加扫描位，扫描的时候参与扫描。bShift加重。
		/// </summary>
		public byte bChanFlags;

		/// <summary>  
		/// 发射标志<para />
		/// bit7-bit6：TOT时长，参见第二十一章节中的描述
		/// </summary>
		public byte bTxFlags;

		/// <summary>  
		/// bit 7 PTT ID选通；  
		///  bit 6 暂时未用，都赋0。  
		///  bit 5 999编码器启用选通  
		///  bit 4 暂时未用，都赋0。  
		///  bit 3 暂时未用，都赋0。  
		///   bit 2 暫時末用  
		///  bit 1 暂时未用，都赋0。  
		///  bit 0 暂时未用，都赋0
		/// </summary>
		public byte bPTTIdTDMFflags;

		/// <summary>  
		/// 步进
		/// </summary>
		public byte bFreqStepCount;

		/// <summary>  
		/// bit 7 
		/// bDoubleFreq: 双频通道，0:单频  1：双频;
		/// bit 6-
		/// bit 5
		/// bit 4
		/// bit 3
		/// b2TFOFER暫時未用，都賦0
		/// b1Offset: 异频，0:同频  1：异频
		/// bTxAllow: 发射允许，0:禁止発姚   1:允许发枚
		/// </summary>
		public byte bEncyptFlag;
	};

	/// <summary>
	/// Pack = 1 places each field at a fixed offset: TxSideTone at 24, AccessPwd at 40, LogoStr1 at
	/// 64 and LogoStr2 at 80, ending at 96.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GCommSetting
	{
		/// <summary>
		/// 64 bytes of scalar and reserved fields plus two 16-byte logo strings = 96.
		/// </summary>
		public const int sizeBytes = 96;

		/// <summary>  
		/// 方便快捷通道
		/// </summary>
		public byte FastCallChannel;
		/// <summary>  
		/// 静噪等级 0:关 1:开，选择接收门限，默认是3级，默认是铁塔模式门限，无线电二通道独立设置，1～9可调，其中1最宏，9是静噪，推荐使用3或者4级屏蔽。86KS/85KS需配
		/// </summary>
		public byte SQLLevel;
		/// <summary>  
		/// 侧几钮按住时间长度，长按时间，0.2-1.8秒，自动转换和时间逻辑，代码中需要对值进行翻译，乘以200，九八中的侧键
		/// </summary>
		public byte nudPressTime;
		/// <summary>  
		/// NOAA天气台扫描 
		/// </summary>
		public byte NOAAScanFlag;
		/// <summary>  
		///  暫無壹個
		/// </summary>
		public byte Reserved4;
		/// <summary>  
		///   暫時無
		/// </summary>
		public byte Reserved5;
		/// <summary>  
		/// Vox audio level 開 動 VOX 的 等 級 0-9，設置打開vox的級別，由0-9挡，默认0，0:关 1：开 2：第2级打开VOX，静音说话打开发射，特定的68升级用的厂家要求来实现。86机型，C9-85K、86KS/85KS需配。
		/// </summary>
		public byte VoxLevel;
		/// <summary>  
		/// MicPhoneSet，麦克灵敏度0-9级调节，麦克风灵敏度有拨动开关，默认0为最低，这种设定模式可以将麦克风输入电平调的很低或很高，还音逻辑是，本机设定的输入电平不影响对方(不同品牌、或不同小时候的同品牌)
		/// </summary>
		public byte MicSensitive;
		/// <summary>  
		/// 不用
		/// </summary>
		public byte Reserved8;
		/// <summary>  
		///  ChanDisplayFlag	System clock，信道显示方式编码：
		///  1：频率，自动模式不区分，KV4可编辑，自动转东方模式有递减保护
		///  2：信道名称，KV4、BF-888S，DMK-15，同时支持自动转东方的
		///  3：CTCSS/DCS模式改,5W双模有,其他无
		///  4：系统号码，双模特有
		///  5：呼吸模式改，双模特有
		///  6：（不起作用）
		/// </summary>
		public byte ChanDisplayFlag;
		/// <summary>  
		/// BandDiffRxTx
		/// 新老双段机双段按钮,箭头拨动,该设置需要在这个设置里面布。
		/// </summary>
		public byte BandDiffRxTx;
		/// <summary>  
		/// 省电模式 On-off: 0:关闭 1:开启
		/// </summary>
		public byte PowerSave;
		/// <summary>  
		/// 繁忙锁定0-4
		/// </summary>
		public byte DoubleWait;
		/// <summary>  
		/// 背光选择.85型机无此项,默认使用背光时与85相同为常亮,关闭后和86相同接通电源默认为关闭状态，按键或操作所选的时间对应的逻辑显示.
		/// </summary>
		public byte BackLight;
		/// <summary>  
		/// 尾音开关.86机型实际写入只有0（拨动三档位，这里存对应的档子）
		/// </summary>
		public byte TailToneFlag;
		/// <summary>  
		/// VFO/MR 1：VFO 2：MR 区分开双工和单工的模式，VFO和信道MR两种模式，VFO模式不存储信道，MR模式存储信道，开机后或者外界切换后会更新到读取的状态。在初始化的状态下应为0x02.
		/// </summary>
		public byte VFOFlag;
		/// <summary>
		/// Reserved bytes keep the later offsets fixed, so they must not be removed.
		/// </summary>
		public byte Reserved16;
		public byte Reserved17;
		/// <summary>  
		/// 侧一键短按内容
		/// </summary>
		public byte Side1Short;
		/// <summary>  
		/// 侧一键长按内容
		/// </summary>
		public byte Side1Long;
		/// <summary>  
		/// 侧二键短按内容
		/// </summary>
		public byte Side2Short;
		/// <summary>  
		/// 侧二键长按内容
		/// </summary>
		public byte Side2Long;
		/// <summary>  
		/// 收发亚音类型，用于自动设置电台的默认亚音类型的选择！1：CTCS 2：DCS
		/// </summary>
		public byte ToneType;
		/// <summary>  
		/// 双频方式，与信道的分开，按键转换为两个控制位，一个是方向位，一个是单双频位。byte22是控制单双频位。定义:0单频 1双频。
		/// </summary>
		public byte DoubleFreqMode;
		/// <summary>  
		/// TX接收侧音亚音，写双位255:800HZ亚音  254:999E999电码倍频  253:1450Hz方波,值不为255~253时发送亚音为TX接收亚音
		/// </summary>
		public UInt16 TxSideTone;
		public byte Reserved24;
		public byte Reserved25;
		/// <summary>  
		/// 开机动画内容 
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] PowerOnAnimation;
		/// <summary>  
		/// Off	 按键蜂鸣，0-关闭 1-开
		/// </summary>
		public byte BeepFlag;
		/// <summary>  
		/// 编程一键 短按内容 6--对讲监听    无--对编程内存无影响  无--一键对频     0-监听功能 模似模块发射单音调制信号功能  1-编码功能 模拟发送数字调制信号功能  2-编/解码功能 未定义  3-手电功能  4-收音机&单工切换  5-FM广播功能 6-对讲监听功能  7-对频功能  8-警报  9-警灯
		/// </summary>
		public byte Key1Short;
		/// <summary>  
		///  编程一键 长按内容
		/// </summary>
		public byte Key1Long;
		/// <summary>  
		/// 编程二键 短按内容
		/// </summary>
		public byte Key2Short;
		/// <summary>  
		/// 编程二键 长按内容
		/// </summary>
		public byte Key2Long;
		/// <summary>  
		/// 双段能量 都为0
		/// </summary>
		public byte ScanRestore;
		/// <summary>  
		/// 按键锁定的设置 1：手动解锁 2：2秒自动解锁  以上均为8888I8U双段手麦都有
		/// </summary>
		public byte AutoKeyLock;
		/// <summary>  
		/// 欢迎词使能 arm上的宏定义SET_MSG  85默認不報錯公網 沒有此欢迎词开机开机画面开关
		/// </summary>
		public byte WelcomeDisplay;
		/// <summary>  
		/// 访问密码
		/// </summary>
		public UInt32 AccessPwd;
		/// <summary>  
		/// 保留，都为0
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] Reserved35;
		/// <summary>  
		/// 按键音0：关闭 1：仅菜单按键音关闭 2：开启 3：仅菜单
		/// </summary>
		public byte KeyTone;
		/// <summary>  
		/// 1：英语 2：汉语
		/// </summary>
		public byte Language;
		/// <summary>  
		/// 0:英文 1:中文  空3byte
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] Reserved38;
		/// <summary>  
		/// 闹钟设置 bit0～bit1  
		///  00：设置整点，此模式不设置时、分、秒  
		///  01：设闹钟  
		///  10：设闹铃  
		///  11：关闭
		/// </summary>
		public byte AlarmType;
		/// <summary>  
		/// OverTone大于1时有效，中途出局音范围（红灯信号）0说话出局信号1红灯使能信号2白噪音3滴点（85、86机型默认为1、86LXII默认0）
		/// </summary>
		public byte OverTone;
		/// <summary>  
		/// 清除尾号标志，只是86机型配。
		/// </summary>
		public byte ToneClearFlag;
		/// <summary>  
		/// 保留，都为0
		/// </summary>
		public byte Reserved42;
		/// <summary>  
		/// 保留，都为0
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] Reserved43;
		/// <summary>  
		/// 开机画面 字符串1，
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] LogoStr1;
		/// <summary>  
		/// 开机画面 字符串2，
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] LogoStr2;
	};

	/// <summary>
	/// Twenty UInt16 values = 40 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct FreqFM
	{
		public const int sizeBytes = 40;
		/// <summary>
		/// freq
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = FmFreqCount)]
		public UInt16[] freq;
	}

	/// <summary>  
	/// 固件配置参数.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct FirmwareSetting
	{
		/// <summary>
		/// 11 single bytes + 5 reserved = 16, then three 8-byte codes (40) and two 16-byte code
		/// tables give 72.
		/// </summary>
		public const int sizeBytes = 72;
		/// <summary>  
		/// 按键状态侧音。
		/// </summary>
		public byte SideTone;
		/// <summary>  
		/// DTMF分割符开关0关闭  1开
		/// </summary>
		public byte SeparatorNo;
		/// <summary>  
		/// 0:9 （一组有3个分割符）
		/// </summary>
		public byte GroupNo;
		/// <summary>  
		/// 应答开关
		/// </summary>
		public byte DecodeRsp;
		/// <summary>  
		/// 维持时间 
		/// </summary>
		public byte nudResetTimeLen;
		/// <summary>  
		///  预起码时间
		/// </summary>
		public byte nudBeforehandTime;
		/// <summary>  
		/// 首码持续时间
		/// </summary>
		public byte nudFirstCodeTime;
		/// <summary>  
		///  星号持续时间
		/// </summary>
		public byte nudStarCodeTime;
		/// <summary>  
		/// 号码持续时间
		/// </summary>
		public byte nudCodeTime;
		/// <summary>  
		/// 号码间隔时间
		/// </summary>
		public byte nudCodeInterval;
		/// <summary>  
		/// ptt开关。
		///  1关  2开
		/// </summary>
		public byte bKillDecode;
		/// <summary>  
		/// 预留BYTE数组
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
		public byte[] Reserved11;
		/// <summary>  
		/// 本机编码（8位）
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] txtLocalDTMFNo;
		/// <summary>  
		///   DTM监听编码（8位）
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] txtKillNo;
		/// <summary>  
		///  唤醒编码（8位）
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] txtActiveNo;
		/// <summary>  
		/// 上限码（0～9，A，B，C，D，*，#）
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] txtUpCode;
		/// <summary>  
		/// 下限码 （0～9，A，B，C，D，*，#）
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] txtDownCode;
	};

	/// <summary>  
	/// 用户联系人信息结构体
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct DTMFContact
	{
		/// <summary>
		/// 8 name bytes + 8 code bytes = 16.
		/// </summary>
		public const int size = 16;
		/// <summary>  
		/// 名称
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = DtmfNameLength)]
		public byte[] DTMFName;

		/// <summary>  
		/// 编码
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = DtmfCodeLength)]
		public byte[] DTMFCode;
	};

	/// <summary>
	/// 16 contacts of 16 bytes marshal to 256 bytes. The array must hold exactly 16 entries when
	/// marshalled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct DTMFContactList
	{
		/// <summary>  
		/// 最大16条用户联系人
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = DtmfContactCount)]
		public FirmwareConfig.DTMFContact[] listDTDMContact;
	};

	/// <summary>  
	/// 双频段信道扫描表
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ScanList
	{
		/// <summary>
		/// Eight one-byte fields. Since the channel fields are bytes, each holds only 0 to 255.
		/// </summary>
		public const int size = 8;
		/// <summary>  
		///  默认列表选用：0～2。 
		/// </summary>
		public byte DefaultListIndex;

		/// <summary>  
		/// 第一段约定列表扫描使能，folat = 0关闭状态 = 1开启约定信道
		/// </summary>
		public byte Pri1ScanChanEnable;

		/// <summary>  
		/// 第一段约定列表信道1，folat = 0关闭状态 = 1开启约定信道File_Counts
		/// </summary>
		public byte Pri1Channel1;

		/// <summary>  
		/// 第一段约定列表信道2 File_First   //folat = 0关闭状态 = 1开启约定信道
		/// </summary>
		public byte Pri1Channel2;

		/// <summary>  
		///  第二段约定列表扫描使能，folat = 0关闭状态 = 1开启约定信道
		/// </summary>
		public byte Pri2ScanChanEnable;

		/// <summary>  
		/// 第二段约定列表信道1：0 ~ 999;
		/// </summary>
		public byte Pri2Channel1;

		/// <summary>  
		/// 第二段约定列表信道2：0 ~ 999;
		/// </summary>
		public byte Pri2Channel2;

		/// <summary>  
		/// 保留给id扫描表,本机ID扫描表.
		/// </summary>
		public byte byteReserved;
	};

	/// <summary>  
	/// 开机字符
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct LogoString
	{
		/// <summary>
		/// Two 16-byte strings, the same layout as LogoStr1/LogoStr2 at the end of GCommSetting.
		/// </summary>
		public const int size = 32;
		/// <summary>  
		/// 开机字符1
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] txtLogoStr1;

		/// <summary>  
		/// 开机字符2
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] txtLogoStr2;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AdvancePara
	{
		/// <summary>
		/// Eight one-byte flags = 8.
		/// </summary>
		public const int size = 8;
		public byte iLimitFreqFlag;
		public byte i350MTxFlag;
		public byte bKilled;
		public byte i200MTxFlag;
		public byte i500MTxFlag;
		public byte bProhit350M;
		public byte bProhitChanEncrypt;
		public byte bReserved;
	}
}
