using System.Collections.Generic;
using System.IO;
using System.Resources;

/// <summary>
/// State shared by the forms and the serial code for the whole run of the program.
/// </summary>
public static class App
{
    /// <summary>
    /// The string table in the language of the current UI culture.
    /// </summary>
    public static ResourceManager rm;
    /// <summary>
    /// 0 - Chinese, 1 - English, 2 - Russian.
    /// </summary>
    public static int ilang;

    /// <summary>
    /// Set when a reply arrived; the wait loop in FrmMain polls it.
    /// </summary>
    public static bool bReplyArrived;
    /// <summary>
    /// Set by an editor whose check failed while IsFocused is on, so save and write stop.
    /// </summary>
    public static bool bInputInvalid;
    /// <summary>
    /// On while the main window pulls the focus from an editor before saving or writing.
    /// </summary>
    public static bool IsFocused;
    /// <summary>
    /// Set by the decoders when the last reply was understood.
    /// </summary>
    public static bool isDecodedResponce;
    public static uint uUnixTimestamp;
    /// <summary>
    /// The first channel index of the block being decoded.
    /// </summary>
    public static int ichanlIndex;
    /// <summary>
    /// The radio answered the advanced block.
    /// </summary>
    public static bool bAdvance;
    /// <summary>
    /// The advanced parameters node is shown, and read, write and files include its block.
    /// </summary>
    public static bool showAdvancePara;
    /// <summary>
    /// The serial build keeps the advanced node; in this build it appears through the key sequence.
    /// </summary>
    public static bool flSerialVersion = false;

    /// <summary>
    /// Scan flag of each channel by channel index, as read from the radio.
    /// </summary>
    public static Dictionary<int, int> dictListScan = new Dictionary<int, int>();
    /// <summary>
    /// Name of each channel by channel index, as read from the radio.
    /// </summary>
    public static Dictionary<int, string> dictChannels = new Dictionary<int, string>();

    /// <summary>
    /// 1 while the serial port is open, 0 when it is closed.
    /// </summary>
    public static int isSerialPortConnected;
    public static string sSerialPort = string.Empty;
    public static string sSavePath = string.Empty;
    public static int iCompanyID;
    public static int iPrintLevel;
    /// <summary>
    /// The serial traffic log, open while iPrintLevel is above 0.
    /// </summary>
    public static StreamWriter logWriter;

    /// <summary>
    /// The radio reported a password in its handshake.
    /// </summary>
    public static bool bPassword;
    /// <summary>
    /// The radio's four secret words as 16 bytes, most significant byte first.
    /// </summary>
    public static byte[] bSecret = new byte[16];

    public static string[] aFrmCommSettingLevel;
    public static string[] aFrmChannelAnalogPTTID;

    /// <summary>
    /// The 50 standard CTCSS tones in Hz.
    /// </summary>
    public static string[] sToneCTCSSArray = new string[]
    {
        "67.0", "69.3", "71.9", "74.4", "77.0", "79.7", "82.5", "85.4", "88.5", "91.5",
        "94.8", "97.4", "100.0", "103.5", "107.2", "110.9", "114.8", "118.8", "123.0", "127.3",
        "131.8", "136.5", "141.3", "146.2", "151.4", "156.7", "159.8", "162.2", "165.5", "167.9",
        "171.3", "173.8", "177.3", "179.9", "183.5", "186.2", "189.9", "192.8", "196.6", "199.5",
        "203.5", "206.5", "210.7", "218.1", "225.7", "229.1", "233.6", "241.8", "250.3", "254.1"
    };

    /// <summary>
    /// The 104 standard DCS codes, octal.
    /// </summary>
    public static string[] sToneDTCSCodeArray = new string[]
    {
        "023", "025", "026", "031", "032", "036", "043", "047", "051", "053",
        "054", "065", "071", "072", "073", "074", "114", "115", "116", "122",
        "125", "131", "132", "134", "143", "145", "152", "155", "156", "162",
        "165", "172", "174", "205", "212", "223", "225", "226", "243", "244",
        "245", "246", "251", "252", "255", "261", "263", "265", "266", "271",
        "274", "306", "311", "315", "325", "331", "332", "343", "346", "351",
        "356", "364", "365", "371", "411", "412", "413", "423", "431", "432",
        "445", "446", "452", "454", "455", "462", "464", "465", "466", "503",
        "506", "516", "523", "526", "532", "546", "565", "606", "612", "624",
        "627", "631", "632", "654", "662", "664", "703", "712", "723", "731",
        "732", "734", "743", "754"
    };

    /// <summary>
    /// The frequency steps in kHz; the index is the stored value.
    /// </summary>
    public static string[] sFreqStepArray = new string[]
    {
        "2", "5", "6.25", "10", "12.5", "25", "30", "50", "100", "125", "500"
    };
}
