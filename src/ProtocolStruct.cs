/*
 * Defines fixed byte layouts for a device protocol: constants, a message code enum and Pack = 1
 * structs that hold only data, in wire order. Every packet struct except FrameHeader and
 * FlashWriteHeader begins with a four-byte AddrHeader. In those packets the size constant counts
 * only the bytes after the header, so the marshaled length is size plus 4. Channel settings travel
 * in ChannelBlock packets, eight 16-byte records each. With Pack = 1 the fields get no automatic
 * padding, so any alignment comes from explicit filler fields.
 */
using System;
using System.Runtime.InteropServices;
using C1.Win.C1Command;

public class ProtocolStruct
{
	/// <summary>
	/// ChannelsPerBlock 8 times FirmwareConfig.ChannelSettingBytes 16 gives 128, which equals
	/// PacketDataSize, so one ChannelBlock carries exactly eight channel records. The 200 channels
	/// therefore take 25 blocks.
	/// </summary>
	public const Byte ChannelsPerBlock = 8;
	public const int PacketDataSize = 128;
	public const int MaxPacketSize = 256;
	public const UInt16 AddrChannels = 0;
	/// <summary>
	/// 200 records of 16 bytes starting at AddrChannels 0 fill addresses 0 to 3199, ending just
	/// below Addr0C80 (3200).
	/// </summary>
	public const int ChannelCount = 200;
	/// <summary>
	/// Each address constant's name spells its value in hex: 3200 is 0x0C80 and 7680 is 0x1E00.
	/// </summary>
	public const UInt16 Addr0C80 = 3200;
	public const int ChannelNameChars = 7;
	/// <summary>
	/// ChannelNameBytes is twice ChannelNameChars, two bytes per character, so 7 characters fill 14
	/// bytes.
	/// </summary>
	public const int ChannelNameBytes = 14;
	public const UInt16 Addr0D60 = 3424;
	public const UInt16 Addr0E70 = 3696;
	public const UInt16 Addr0ED0 = 3792;
	public const UInt16 Addr0F30 = 3888;
	public const UInt16 Addr0F50 = 3920;
	public const UInt16 Addr0E40 = 3648;
	public const UInt16 Addr1C00 = 7168;
	public const UInt16 Addr0F18 = 3864;
	public const UInt16 Addr0F40 = 3904;
	public const UInt16 Addr1E00 = 7680;
	/// <summary>
	/// These names also spell their values in hex: 171 is 0xAB, 205 is 0xCD, 220 is 0xDC and 186 is
	/// 0xBA. Each fits in a single byte.
	/// </summary>
	public const int MarkAB = 171;
	public const int MarkCD = 205;
	public const int MarkDC = 220;
	public const int MarkBA = 186;

	/// <summary>
	/// Each value equals the number in its member's name. They form two runs, 1300 through 1328 and
	/// 1500 through 1501.
	/// </summary>
	public enum MessageCode
	{
		Code1300 = 1300,
		Code1301 = 1301,
		Code1302 = 1302,
		Code1303 = 1303,
		Code1304 = 1304,
		Code1305 = 1305,
		Code1306 = 1306,
		Code1307 = 1307,
		Code1308 = 1308,
		Code1309 = 1309,
		Code1310 = 1310,
		Code1311 = 1311,
		Code1312 = 1312,
		Code1313 = 1313,
		Code1314 = 1314,
		Code1315 = 1315,
		Code1316 = 1316,
		Code1317 = 1317,
		Code1318 = 1318,
		Code1319 = 1319,
		Code1320 = 1320,
		Code1321 = 1321,
		Code1322 = 1322,
		Code1323 = 1323,
		Code1324 = 1324,
		Code1325 = 1325,
		Code1326 = 1326,
		Code1327 = 1327,
		Code1328 = 1328,
		Code1500 = 1500,
		Code1501 = 1501
	}

	/// <summary>  
	/// 出设置手持台数据结构：包含的内容有21连讯自定义的标记，版本号，密码参与以及用户额外不起紧要的信息
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct FrameHeader
	{
		/// <summary>
		/// Unlike the packet structs, this size counts the whole struct: 1 + 1 + 2 bytes, with no
		/// AddrHeader.
		/// </summary>
		public const int size = 4;
		public byte HeaderByte0;
		public byte HeaderByte1;
		public UInt16 uSize;
	};

	/// <summary>  
	/// 写入FLASH数据结构：包含的内容有1.21连讯自定义的标记，长度及校验等usCrc16 2.FLASH数据地址，大小 3.用户要写的数据
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct FlashWriteHeader
	{
		/// <summary>
		/// The whole struct is again 4 bytes, with the CRC first and the two header bytes after it.
		/// </summary>
		public const int size = 4;
		public UInt16 uCrc16;
		public byte HeaderByte0;
		public byte HeaderByte1;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TimeStampPacket
	{
		/// <summary>
		/// The size covers only timeStamp. With the leading AddrHeader, the marshaled struct is 8
		/// bytes.
		/// </summary>
		public const int size = 4;
		public AddrHeader gsAddr;
		public UInt32 timeStamp;
	};

	/// <summary>  
	/// 出设置手持台数据结构：包含的内容有21连讯自定义的标记，版本号，密码参与以及用户额外不起紧要的信息
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct VersionInfo
	{
		/// <summary>
		/// Payload is 16 + 1 + 1 + 2 + 16 = 36 bytes. Counting the header, bSoftVer ends at offset
		/// 20 and the two flag bytes bring it to 22. Padding moves bSecret to offset 24, a multiple
		/// of 4, which Pack = 1 would not do by itself.
		/// </summary>
		public const int size = 36;
		public AddrHeader gsAddr;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] bSoftVer; //这是固件版本，16是数据固件指令需要
		public byte bPassword;
		public byte Reserved2;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] Padding; //字节对齐
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public UInt32[] bSecret;
	};

	/// <summary>  
	/// 获取或设置信道的数据结构
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ChannelBlock
	{
		/// <summary>
		/// The constant equals the Data length only, excluding the header: 8 channels of 16 bytes.
		/// </summary>
		public const int size = 128;
		/// <summary>
		/// The full packet is 132 bytes. Channel record i of the block sits at Data[i * 16] through
		/// Data[i * 16 + 15].
		/// </summary>
		public AddrHeader gsAddr;
		/// <summary>  
		/// 一组8个信道的参数，每个参数的结构都一样，用定长数组表示
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = PacketDataSize)]
		public byte[] Data;
	};

	/// <summary>  
	/// 获取或设置开机字符显示的数据结构
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct LogoLengthPacket
	{
		public const int size = 4;
		public AddrHeader gsAddr;
		/// <summary>  
		/// 开机字符的UNICODE字符的个数,因为设置文件是可以手工修改的，这里指明了字符串的长度
		/// </summary>
		public byte CharCount;
		/// <summary>
		/// Despite the blank line below it, this attribute applies to Reserved. Reserved brings the
		/// payload to 1 + 3 = 4 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]

		public byte[] Reserved;
	};

	/// <summary>  
	/// 获取或设置开机字符显示的数据结构
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct DisplayDataPacket
	{
		public const int size = 16;
		public AddrHeader gsAddr;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public UInt32[] Values;
	};

	/// <summary>  
	/// 获取或设置遥控密码的数据结构
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct RemotePasswordPacket
	{
		/// <summary>
		/// Payload is four UInt32 keys (16 bytes) plus 16 password bytes, 32 in all.
		/// </summary>
		public const int size = 32;
		public AddrHeader gsAddr;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public UInt32[] Keys;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Password;
	};

	/// <summary>  
	/// 获取单播所需要的数据结构，未实现
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct UnicastPacket
	{
		/// <summary>
		/// Payload is 4 + 4 × 2 + 256 = 268 bytes, so with the header the struct marshals to 272
		/// bytes.
		/// </summary>
		public const int size = 268;
		public AddrHeader gsAddr;
		public UInt32 Id;
		public UInt16 Param0;
		public UInt16 Param1;
		public UInt16 Param2;
		public UInt16 Param3;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] Data;
	};

	/// <summary>  
	/// 获取单播所需要的数据结构，未实现
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct UnicastReplyPacket
	{
		public const int size = 8;
		public AddrHeader gsAddr;
		public UInt32 Id;
		public UInt16 Param0;
		public byte Flag0;
		public byte Flag1;
	};

	/// <summary>  
	/// 获取联系人编码的数据结构
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ContactNamePacket
	{
		/// <summary>
		/// Payload is 2 + 1 + 1 + 4 = 8 bytes, which leaves timeStamp at payload offset 4.
		/// </summary>
		public const int size = 8;
		public AddrHeader gsAddr;
		public UInt16 uAddr;
		public byte iSize;
		public byte Reserved;
		public UInt32 timeStamp;
	};

	/// <summary>  
	/// 获取联系人编码的数据结构
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ContactReadPacket
	{
		/// <summary>
		/// Same layout as ContactNamePacket minus the trailing timestamp, so 4 bytes.
		/// </summary>
		public const int size = 4;
		public AddrHeader gsAddr;
		public UInt16 uAddr;
		public byte Size;
		public byte Reserved;
	};

	/// <summary>  
	/// 获取联系人编码的数据结构
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ContactNumberPacket
	{
		public const int size = 8;
		public AddrHeader gsAddr;
		public UInt16 uAddr;
		public byte bSize;
		public byte Reserved;
		public UInt32 uTimeStamp;
	};

	/// <summary>  
	/// 设置工作模式为FM
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct FmModePacket
	{
		/// <summary>
		/// This struct names its constant sizeBytes rather than size, as the FirmwareConfig structs
		/// do. Code that reads the size constant must use that name here.
		/// </summary>
		public const int sizeBytes = 2;
		public AddrHeader gsAddr;

		/// <summary>  
		/// 0:非传真模式 1:传真模式
		/// </summary>
		public UInt16 Mode;
	};

	/// <summary>  
	/// 获取或设置收听单个信道的设置.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ListenChannelPacket
	{
		/// <summary>
		/// Payload is 4 + 6 × 2 + 2 + 2 = 20 bytes. Marshal writes each UInt16 in the host's byte
		/// order. A field marked big endian must therefore hold an already byte-swapped value for
		/// the wire bytes to come out big endian.
		/// </summary>
		public const int size = 20;
		public AddrHeader gsAddr;
		public UInt32 Value;
		//big endian!
		// freq_div100/1000 为声音输出的增益控制系数。
		public UInt16 Param0;

		//big endian!
		/// <summary>  
		/// 声音输出的增益，仅仅未FM使用。数据增益1 ～ 64
		/// </summary>
		public UInt16 Param1;

		/// <summary>  
		///big endian! 
		/// freq_value = 信道频点 * 1000 + 0.5 (单位是Hz)。
		/// </summary>
		public UInt16 Param2;

		//big endian!
		public UInt16 Param3;

		//big endian!
		public UInt16 Param4;

		//big endian!
		public UInt16 Param5;
		/// <summary>
		/// Signed, unlike the six UInt16 parameters before it, so it can carry negative values.
		/// </summary>
		public Int16 SignedParam;

		//big endian!
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] Reserved;
	};

	/// <summary>  
	/// 发送复位指令，要求手持台重启.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ResetPacket
	{
		/// <summary>
		/// A size of 0 means only the 4-byte AddrHeader is sent. ReservedPacket, StartTxPacket,
		/// GpsRequestPacket, LastHostIdPacket, GenericRequestPacket, AutoOrientationRequest,
		/// DebugLightPacket and AmpTemperaturePacket have the same shape.
		/// </summary>
		public const int size = 0;
		public AddrHeader gsAddr;

	};

	/// <summary>  
	/// 设置发射接收功能，从接收跳转到发射或者从发射跳转到接收的数据结构。
	/// </summary>   
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TxRxSwitchPacket
	{
		/// <summary>
		/// Payload is 4 + 1 + 1 + 2 = 8 bytes. Offset is signed, so it can hold a negative shift.
		/// </summary>
		public const int size = 8;
		public AddrHeader gsAddr;
		public UInt32 Value;
		public byte Flag0;
		public byte Flag1;
		public Int16 Offset;
	};

	/// <summary>  
	/// 保留
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ReservedPacket
	{
		public const int size = 0;
		public AddrHeader gsAddr;

	};

	/// <summary>  
	/// 获取或设置状态
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct StatusPacket
	{
		/// <summary>
		/// One status byte plus three reserved bytes make a 4-byte payload.
		/// </summary>
		public const int size = 4;
		public AddrHeader gsAddr;
		public byte Status;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public byte[] Reserved;
	};

	/// <summary>  
	/// 开始发射
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct StartTxPacket
	{
		public const int size = 0;
		public AddrHeader gsAddr;

	};

	/// <summary>  
	/// 获取或设置模块版本信息，设置别的模块时用到
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ModuleVersionPacket
	{
		/// <summary>
		/// Six UInt16 version fields give a 12-byte payload.
		/// </summary>
		public const int size = 12;
		public AddrHeader gsAddr;
		public UInt16 Version0;
		public UInt16 Version1;
		public UInt16 Version2;
		public UInt16 Version3;
		public UInt16 Version4;
		public UInt16 Version5;
	};

	/// <summary>  
	/// 获取GPS位置信息
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GpsRequestPacket
	{
		public const int size = 0;
		public AddrHeader gsAddr;

	};

	/// <summary>  
	/// 取得最后接收hostid的数据
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct LastHostIdPacket
	{
		public const int size = 0;
		public AddrHeader gsAddr;

	};

	/// <summary>  
	/// 获取模块开关机信息
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ModulePowerPacket
	{
		/// <summary>
		/// Payload is 2 + 1 + 1 = 4 bytes: a UInt16 value followed by two state bytes.
		/// </summary>
		public const int size = 4;
		public AddrHeader gsAddr;
		public UInt16 Value;

		public byte ModemState;

		//bit range 0 - 2, bit 0 open, bit 2 close. 
		// 2-bit is sim_bt
		public byte SimBtState;

	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GenericRequestPacket
	{
		public const int size = 0;
		public AddrHeader gsAddr;

	};

	/// <summary>  
	/// 单独设置横竖屏状态的设置
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct OrientationPacket
	{
		public const int size = 4;
		public AddrHeader gsAddr;
		public UInt16 Value;

		//0b00:竖屏; 0b01:横屏，检查水平的，可能是判断屏幕宽度，判断方向的
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] Orientation;
	};

	/// <summary>  
	/// 自动切换横竖屏信息
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AutoOrientationRequest
	{
		public const int size = 0;
		public AddrHeader gsAddr;
	};

	/// <summary>  
	/// 自动切换横竖屏数据反馈
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AutoOrientationReply
	{
		/// <summary>
		/// Same byte layout as OrientationPacket, so the same 8 bytes can convert to either struct.
		/// </summary>
		public const int size = 4;
		public AddrHeader gsAddr;
		public UInt16 Value;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] Orientation;
	};

	/// <summary>  
	/// 设置5888，5G遥控密码设置
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct RemoteKeyPacket
	{
		/// <summary>
		/// The four UInt32 keys match, in shape and offset, the Keys field at the start of
		/// RemotePasswordPacket's payload.
		/// </summary>
		public const int size = 16;
		public AddrHeader gsAddr;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public UInt32[] Keys;
	};

	/// <summary>  
	/// 处理服务器状态的数据结构。
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ServerStatusPacket
	{
		/// <summary>
		/// Same layout as StatusPacket: one status byte and three reserved bytes.
		/// </summary>
		public const int size = 4;
		public AddrHeader gsAddr;
		public byte Status;

		//big endian!!!    not support yet for device!!!
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public byte[] Reserved;

	};

	/// <summary>  
	/// 单播通讯组定时开关机，暂未使用
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TimedPowerPacket
	{
		public const int size = 4;
		public AddrHeader gsAddr;

		//big endian!!!    not support yet for device!!!
		public UInt32 Value;
	};

	/// <summary>  
	/// 发送AD校准，手持台没有逻辑反馈，应该是未实现
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AdCalibrationPacket
	{
		/// <summary>
		/// Sixteen raw bytes with no inner structure, passed through unchanged by marshaling.
		/// </summary>
		public const int size = 16;
		public AddrHeader gsAddr;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Data;
	};

	/// <summary>  
	/// 读取调试灯状态信息，8888，5G等手持台都应该已经实现
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct DebugLightPacket
	{
		public const int size = 0;
		public AddrHeader gsAddr;
	};

	/// <summary>  
	/// 读取功放温度信息，手持台端没有实现
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AmpTemperaturePacket
	{
		public const int size = 0;
		public AddrHeader gsAddr;

	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AddrHeader
	{
		/// <summary>
		/// Here size is the whole struct. Since every packet that contains this header puts it
		/// first, each payload begins at byte offset 4.
		/// </summary>
		public const int size = 4;
		public UInt16 uAddr0;
		public UInt16 uSize;
	}
}
