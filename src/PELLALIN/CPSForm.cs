/*
 * Groups related values into plain structs that have public fields and no methods, so any checking
 * or conversion has to happen wherever they are filled or read. Because these are value types,
 * assigning one copies every field. Reference-typed fields (strings, arrays, lists) start as null
 * in a default instance, and a copy shares the same array or list object.
 */
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PELLALIN
{
    /// <summary>
    /// A default instance leaves all three strings null, so readers must handle null as well as
    /// empty text.
    /// </summary>
    public struct BaseInfoForm
    {
        public string strHardVer;
        public string strSoftVer;
        public string strReverved;
    }

    public struct CommSettingForm
    {
        public int inudPressTime;
        public int iPowerSave;
        public int iChanDisplayFlag;
        public int iTailToneFlag;
        public int iVFOFlag;
        public int iVoxLevel;
        public int iFastCallChannel;
        public int iMicSensitive;
        public int iDoubleWait;
        public int iSQLLevel;
        public int iBandDiffRxTx;
        public int iKeyTone;
        public int iLanguage;
        public int iAutoKeyLock;
        public int iBackLight;
        public int ibBeepFlag;
        public int iScanRestore;
        public int iWelcomeDisplay;
        public int iAlarmType;
        public int iOverTone;
        public int iToneClearFlag;
        public string sLogoStr1;
        public string sLogoStr2;
        public bool bKillDecode;
        public int iNOAAScanFlag;
        public string sAccessPwd;
    }

    public struct KeySwitchForm
    {
        public int Key1Short;
        public int Key1Long;
        public int Key2Short;
        public int Key2Long;
    }

    /// <summary>
    /// Taking an element from a List or array into a local variable copies it, so changes to that
    /// copy do not reach the stored element unless it is written back.
    /// </summary>
    public struct ChannelForm
    {
        public bool isChanlValid;
        public string ChanName;
        public int BandWidth;
        public double dRxFreq;
        public double dTxFreq;
        public int TxPowerLevel;
        public int TxToneType;
        public int RxToneType;
        public int TxTone;
        public int RxTone;
        public int FreqStep;
        public int FreqReverse;
        public int Encypt;
        public int BusyNoTx;
        public int PTTId;
        public int DTMFDecode;
        public int AMChan;
    }

    /// <summary>
    /// Both arrays are null until assigned, and nothing here ties their lengths together, so code
    /// indexing one by the other's length must check both.
    /// </summary>
    public struct FreqFMChanForm
    {
        public bool[] active;
        public double[] freqFM;
    }

    public struct DTMFSettingForm
    {
        public string txtLocalDTMFNo;
        public string txtKillNo;
        public string txtActiveNo;
        public string SeparatorNo;
        public string GroupNo;
        public int nudResetTimeLen;
        public int DecodeRsp;
        public string txtUpCode;
        public string txtDownCode;
        public int iSideTone;
        public int nudBeforehandTime;
        public int nudFirstCodeTime;
        public int nudStarCodeTime;
        public int nudCodeTime;
        public int nudCodeInterval;
    }

    public struct ContactDTMFForm
    {
        public string DTMFName;
        public string DTMFCode;
    }

    public struct ScanItemForm
    {
        public string Name;
        /// <summary>
        /// Copying a ScanItemForm copies only this reference, so adding or removing indexes through
        /// one copy changes the list seen by every copy.
        /// </summary>
        public List<int> ChanIndexes;
        public bool PriScanChanEnable;
        public int PriChannel1, PriChannel2;
    }

    /// <summary>
    /// In a default instance the int flags are zero, the bools are false and the strings are null.
    /// </summary>
    public struct AdvanceParaForm
    {
        public string txtLogoStr1;
        public string txtLogoStr2;
        public string txtAccessPwd;
        public int i200MTxFlag;
        public int i350MTxFlag;
        public int i500MTxFlag;
        public int iLimitFreqFlag;
        public bool bKilled;
        public bool bProhit350M;
        public bool bProhitChanEncrypt;
    }

}
