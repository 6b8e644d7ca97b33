using System;

/// <summary>
/// Decoded common settings shown on the settings form.
/// </summary>
public struct CommSettingForm
{
    /// <summary>
    /// Exported as MaxTalkTime and read back through int.Parse, so the file carries it as a whole
    /// number that widens to Decimal on import.
    /// </summary>
    public Decimal inudPressTime;
    public int iPowerSave;              //开机之后若干时间后屏幕背景组缓慢调低亮度（无电源时），0： OFF   1： 5秒  2： 10秒
    public int iBackLight;              //调出个人信道时，背景光灯会亮0： OFF   1： ON
    public int iChanDisplayFlag;        //信道名字没有设置时，是否显示F1(50M-76M)A,0：OFF    1：ON
    public int iTailToneFlag;           //接收时，若对方激活关掉了静噪/降低了静噪门限，则发出警告声。 0：OFF     1：ON
    public int iVFOFlag;                //设置VFO/MR以什么方式呈现 0 = MR, 1 = VFO
    public int iVoxLevel;               //VOX可以使设备用户界面免提工作  0~9
    public int iFastCallChannel;        //开机时默认信道。信道1~16	0 --16
    public int iMicSensitive;           //麦克风灵敏度调节     -1, 0, 1
    public int iDoubleWait;             //双等候    0, 1 = 5, 2 = 10, 3 = 15, 4 = 20
    public int iSQLLevel;               //静噪门限  0~9
    public int iBandDiffRxTx;           //设备在不同的频段是否启用不同TX/RX时间（ms）   0：关闭  1：O
    public int iKeyTone;                //该功能打开按键音。0：OFF   1：KEY    2：MENU   3：ALL
    /// <summary>
    /// Only filled from files whose DocVersion is above 4; older files leave whatever RadioConfig
    /// starts with.
    /// </summary>
    public int iLanguage;               //语言设定 0：ENGLISH    1：CHINESE
    public int ibBeepFlag;              //按键控制 0：mute   1：beep
    public int iAutoKeyLock;            //开机2分钟无操作自动锁屏 0：OFF   1：    2     3     4
    public int iScanRestore;            //信道扫描到恢复初始信道的时间 0：恢复   1： 5秒    2：10秒
    public int iWelcomeDisplay;         //开机显示 0：OFF    1：LOGO    2：LCD
    public int iAlarmType;              //报警提醒
    public int iOverTone;               //开启屏蔽尾音发射设置。0：OFF    1：250ms   2：500ms    3：750ms
    public int iToneClearFlag;          //信道选择结束选项。0： END MONO    1： ALL
    /// <summary>
    /// Trimmed of surrounding whitespace on import, so leading or trailing spaces do not
    /// round-trip.
    /// </summary>
    public string sLogoStr1;            //logo内容1
    public string sLogoStr2;            //logo内容2
    public int iNOAAScanFlag;           //开启NOAA频道扫描到设置		开启"1". 关闭"0"
    /// <summary>
    /// Shown as a zero-padded decimal string, and empty when unset.
    /// </summary>
    public string sAccessPwd;                 //密码功能使能 3个字节
    /// <summary>
    /// The key fields are filled separately through KeySwitchForm.
    /// </summary>
    public int Key1Short;           //0x00 监听， 0x01 发射功率, 0x03 当前信道名, 0x04 RX static, 0x05 TX static, 0x06 VOX, 0x0F 亮度,0x09 开启/关闭加重下滑音
    public int Key1Long;            //0x00 监听， 0x01 发射功率, 0x03 当前信道名, 0x04 RX static, 0x05 TX static, 0x06 VOX, 0x0F 亮度,0x09 开启/关闭加重下滑音
    public int Key2Short;
    public int Key2Long;
    /// <summary>
    /// Stored under AllowKill as "True" or "False", the form bool.Parse reads back.
    /// </summary>
    public bool bKillDecode;
}

/// <summary>
/// Side-key assignments decoded alongside the common settings.
/// </summary>
public struct KeySwitchForm
{
    /// <summary>
    /// These are the values saved in the KeyPress element; each is written and parsed as a decimal
    /// integer.
    /// </summary>
    public int Key1Short;
    public int Key1Long;
    public int Key2Short;
    public int Key2Long;
}
