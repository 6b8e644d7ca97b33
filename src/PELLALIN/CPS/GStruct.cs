/*
 * Plain value-type records that hold channel settings, a named DTMF contact code, and a named scan
 * list of integer channel entries, with no behaviour of their own.
 */
using System.Collections.Generic;

namespace PELLALIN.CPS
{
    public struct GStructChannel
    {
        public bool isChanlValid;
        public string sChanName;
        public int iBandWidth;
        public double dRxFreq;
        public double dTxFreq;
        public int iTxPower;
        public int iTxToneType;
        public int iRxToneType;
        public int iTxTone;
        public int iRxTone;
        public int iFreqStep;
        public int iFreqReverse;
        public int iEncyptFlag;
        public int iBusyNoTx;
        public int iPTTId;
        public int iDtmfDecode;
        public int AMChanFlag;
    }
    public struct GStructContactDTMF
    {
        public string sContactName;
        public string sDtmfCode;
    }
    public struct GStructScan
    {
        public string sScanName;
        /// <summary>
        /// Copying a GStructScan copies only this list reference, so all copies share one list, and
        /// in a default-initialized struct it is null.
        /// </summary>
        public List<int> listChannels;
        public bool isScanValid;
        public int iScanValue1;
        public int iScanValue2;
    }

}
