/*
 * Turns reply frames from the radio into configuration data, and clamps out-of-range settings.
 * decodeCommon maps the 8-byte read-response header, then picks a RadioHelper decoder by the
 * header's address and stores the result in gRadioRead or in App dictionaries, so its address
 * ranges must match the addresses OnDeviceRead requests. App.bAdvance switches it between the
 * normal address table and the advanced block. decodePassword extracts the version text and access
 * data and hands the text to the UI thread. The Para*Parse methods check each field of a settings
 * object in place and replace any value outside its range with a fixed default.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

public partial class FrmMain : Form
{
    /// <summary>
    /// 判断首字节是否为0
    /// </summary>
    /// <param name="bytesFrame"></param>
    /// <returns></returns>
    public bool decodeIsFirstByteZero(byte[] bytesFrame)
    {
        // The frame is mapped onto ServerStatusPacket and only its first byte is checked.
        ProtocolStruct.ServerStatusPacket status = (ProtocolStruct.ServerStatusPacket) ObjectHelper.ConvertBytesToObject(bytesFrame, typeof (ProtocolStruct.ServerStatusPacket));
        return status.Status == 0;
    }
    /// <summary>
    /// 解析约定随机地址
    /// </summary>
    /// <param name="bytesFrame"></param>
    /// <returns></returns>
    public bool decodeAddress(byte[] bytesFrame)
    {
        ProtocolStruct.FmModePacket packet = (ProtocolStruct.FmModePacket) ObjectHelper.ConvertBytesToObject(bytesFrame, typeof (ProtocolStruct.FmModePacket));
        return true;
    }

    /// <summary>
    /// Routes one read-response frame to the matching decoder by its memory address. The first 8
    /// bytes are the header; its Size gives the payload length that follows. Returns false only for
    /// an address outside every known range in normal mode.
    /// </summary>
    public bool decodeCommon(byte[] bytesFrame)
    {
        // Only the first 8 bytes are mapped onto the header. Each decoder below receives the Size
        // bytes after them; if the frame is shorter, Take just yields fewer bytes.
        ProtocolStruct.ContactReadPacket header =
            (ProtocolStruct.ContactReadPacket)
            ObjectHelper.ConvertBytesToObject(bytesFrame.Take(8).ToArray(), typeof (ProtocolStruct.ContactReadPacket));

        // OnDeviceRead raises App.bAdvance only around its 0x0F40 request. In normal mode 0x0F40
        // matches no range below and the method returns false.
        if (!App.bAdvance)
        {
            // Ranges are half-open, so 0x0C80 belongs to the VFO branch and not to the MR branch.
            // Each branch covers the start address of one kind of request made by OnDeviceRead.
            if (header.uAddr >= 0x0000 && header.uAddr < 0x0C80)
            {
                // One MR record per reply, appended in arrival order, so list position equals slot
                // number only because OnDeviceRead requests slots 0, 1, 2 and so on in sequence.
                ChannelForm chanMR = RadioHelper.decodeChannelMR(bytesFrame.Skip(8).Take(header.Size).ToArray());
                gRadioRead.listChannelMR.Add(chanMR);
            }
            else if ((header.uAddr >= 0x0C80) && (header.uAddr < 0x0D60))
            {
                ChannelForm chanVFO = RadioHelper.decodeChannelVFO(bytesFrame.Skip(8).Take(header.Size).ToArray());
                gRadioRead.listChannelVFO.Add(chanVFO);
            }
            else if ((header.uAddr >= 0x0E70) && (header.uAddr < 0x0ED0))
            {
                // The 0x0E70 block assigns gsCommSetting through out, replacing it whole. It
                // therefore has to arrive before the 0x0ED0 block, which updates that same value
                // by ref; OnDeviceRead keeps this order.
                RadioHelper.decodeCommSettingAndKeyswitch(bytesFrame.Skip(8).Take(header.Size).ToArray(), out gRadioRead.gsCommSetting, out gRadioRead.gsKeySwitch);
            }
            else if ((header.uAddr >= 0x0ED0) && (header.uAddr < 0x0F18))
            {
                // Passing gsCommSetting by ref lets this decoder change the settings already
                // decoded from 0x0E70 instead of starting from a new value.
                RadioHelper.decodeDTMFSettingAndCommSetting(bytesFrame.Skip(8).Take(header.Size).ToArray(), out gRadioRead.gsDTMFSetting, ref gRadioRead.gsCommSetting);
            }
            else if ((header.uAddr >= 0x0D60) && (header.uAddr < 0x0E2F))
            {
                // Covers both scan-flag reads, 128 bytes at 0x0D60 and 79 bytes at 0x0DE0; 0x0DE0
                // + 79 = 0x0E2F, the exclusive end here. Both targets are passed by ref so the
                // second chunk adds to what the first produced.
                RadioHelper.decodeListScan(bytesFrame.Skip(8).Take(header.Size).ToArray(), ref App.dictListScan, ref gRadioRead.listScan);
            }
            else if ((header.uAddr >= 0x0F50) && (header.uAddr < 0x1BD0))
            {
                // Name chunks from 0x0F50 accumulate in App.dictChannels, which OnDeviceRead
                // replaces at the start of each read.
                RadioHelper.decodeChannels(bytesFrame.Skip(8).Take(header.Size).ToArray(), ref App.dictChannels);
            }
            else if ((header.uAddr >= 0x1c00) && (header.uAddr < 0x1d00))
            {
                RadioHelper.decodeContactDTMF(bytesFrame.Skip(8).Take(header.Size).ToArray(), ref gRadioRead.listContactDTMF);
            }
            else if ((header.uAddr >= 0x0e40) && (header.uAddr < 0x0e68))
            {
                RadioHelper.decodeRadioFreq(bytesFrame.Skip(8).Take(header.Size).ToArray(), out gRadioRead.gsRadioFreq);
            }   
            else if ((header.uAddr >= 0x0F18) && (header.uAddr < 0x0F20))
            {
                List<ScanItemForm> tmpScanlist;
                // The scan block is decoded against the current listScan; the decoder returns a
                // new list, which then replaces the old one, and sets DefaultListIndex.
                RadioHelper.decodeScanListPriorities(bytesFrame.Skip(8).Take(header.Size).ToArray(), gRadioRead.listScan, out tmpScanlist, out gRadioRead.DefaultListIndex);
                gRadioRead.listScan = tmpScanlist;
            }
            else
            {
                // An address outside every range in normal mode is reported to the caller as
                // false.
                return false;
            }
        }
        else
        {
            // In effect only 0x0F40 to 0x0F47 reach decodeAdvance: the last two tests confine the
            // address to that range, which lies outside both excluded ranges. Any other address is
            // skipped, and the method still returns true.
            if ( !((header.uAddr >=0x0EB0) && (header.uAddr < 0x0ED0))  &&  !((header.uAddr >=0x0E98) && (header.uAddr < 0x0EA0))   && (header.uAddr >= 0x0F40) && (header.uAddr < 0x0F48))
            {
                RadioHelper.decodeAdvance(bytesFrame.Skip(8).Take(header.Size).ToArray(), ref gRadioRead.gsAdvance);
            }
        }

        return true;
    }

    /// <summary>
    /// 获取设备版本
    /// </summary>
    /// <param name="bytesFrame"></param>
    public void decodePassword(byte[] bytesFrame)
    {
        // The whole frame is mapped onto VersionInfo. The software version is read as text in the
        // system default code page, with NUL padding trimmed from both ends.
        ProtocolStruct.VersionInfo version = (ProtocolStruct.VersionInfo)ObjectHelper.ConvertBytesToObject(bytesFrame, typeof(ProtocolStruct.VersionInfo));
        string verSoft = Encoding.Default.GetString(version.bSoftVer).Trim('\0');
        // The hardware version is not read from the frame; this method shows it as 1.0.
        string verHard = "1.0";
        // Only the value 1 turns the password prompt on; OnDeviceRead and deviceWrite ask for the
        // password while App.bPassword is true.
        App.bPassword = version.bPassword == 1;
        // A fresh 16-byte buffer replaces any earlier value on each call. Each bSecret element is
        // turned into bytes by BitConverter, its byte order reversed, and copied at offset i*4, so
        // element 0 fills bytes 0 to 3 and element 1 bytes 4 to 7.
        App.bSecret = new byte[16];
        for (int i = 0; i < version.bSecret.Length; i++)
        {
            BitConverter.GetBytes(version.bSecret[i]).Reverse().ToArray().CopyTo(App.bSecret, i*4);
        }
        // BeginInvoke queues baseInfoSetVersion on the form's UI thread and returns at once, so
        // the version labels are updated there whatever thread calls this method.
        DelInvokeUI delInvoke = new DelInvokeUI(baseInfoSetVersion);
        this.BeginInvoke(delInvoke, new object[] { verSoft, verHard });
    }

   

    /// <summary>
    /// Each general setting is checked against its range and, if outside it, replaced through ref
    /// by a default; values in range stay. Example: iBackLight 7 or -1 becomes 5, while 3 stays 3.
    /// iFastCallChannel accepts 0 to ChannelCount-1; anything else becomes -1, the value InitRadio
    /// also starts with. The result is always true.
    /// </summary>
    private bool ParaCommParse(ref CommSettingForm cs)
    {

        if (cs.inudPressTime < 0 || cs.inudPressTime > 10)
        {
            cs.inudPressTime = 2;
        }
        if (cs.iPowerSave < 0 || cs.iPowerSave > 4)
        {
            cs.iPowerSave = 4;
        }
        if (cs.iBackLight < 0 || cs.iBackLight > 5)
        {
            cs.iBackLight = 5;
        }
        if (cs.iChanDisplayFlag < 0 || cs.iChanDisplayFlag > 2)
        {
            cs.iChanDisplayFlag = 0;
        }
        if (cs.iTailToneFlag < 0 || cs.iTailToneFlag > 1)
        {
            cs.iTailToneFlag = 1;
        }
        if (cs.iVFOFlag < 0 || cs.iVFOFlag > 1)
        {
            cs.iVFOFlag = 1;
        }
        if (cs.iVoxLevel < 0 || cs.iVoxLevel > 9)
        {
            cs.iVoxLevel = 5;
        }
        if (cs.iFastCallChannel < 0 || cs.iFastCallChannel >= ProtocolStruct.ChannelCount)
        {
            cs.iFastCallChannel = -1;
        }
        if (cs.iMicSensitive < 0 || cs.iMicSensitive > 4)
        {
            cs.iMicSensitive = 2;
        }
        if (cs.iDoubleWait < 0 || cs.iDoubleWait > 2)
        {
            cs.iDoubleWait = 1;
        }
        if (cs.iSQLLevel < 0 || cs.iSQLLevel > 9)
        {
            cs.iSQLLevel = 4;
        }
        if (cs.iBandDiffRxTx < 0 || cs.iBandDiffRxTx > 2)
        {
            cs.iBandDiffRxTx = 0;
        }
        if (cs.iKeyTone < 0 || cs.iKeyTone > 2)
        {
            cs.iKeyTone = 1;// 一直响
        }
        if (cs.iLanguage < 0 || cs.iLanguage > 1)
        {
            cs.iLanguage = 1;
        }
        if (cs.ibBeepFlag < 0 || cs.ibBeepFlag > 1)
        {
            cs.ibBeepFlag = 1;// 蜂鸣音开启
        }
        if (cs.iAutoKeyLock < 0 || cs.iAutoKeyLock > 1)
        {
            cs.iAutoKeyLock = 0;
        }
        if (cs.iScanRestore < 0 || cs.iScanRestore > 2)
        {
            cs.iScanRestore = 1;
        }
        if (cs.iWelcomeDisplay < 0 || cs.iWelcomeDisplay > 2)
        {
            cs.iWelcomeDisplay = 1;// 默认
        }
        if (cs.iAlarmType < 0 || cs.iAlarmType > 1)
        {
            cs.iAlarmType = 1;
        }
        if (cs.iOverTone < 0 || cs.iOverTone > 2)
        {
            cs.iOverTone = 0;
        }
        if (cs.iToneClearFlag < 0 || cs.iToneClearFlag > 10)
        {
            cs.iToneClearFlag = 0;
        }
        if (cs.iNOAAScanFlag < 0 || cs.iNOAAScanFlag > 1)
        {
            cs.iNOAAScanFlag = 1;// 允许NOAA
        }
        return true;
    }

    /// <summary>
    /// Each of the four key slots accepts 0 to 8. Out-of-range slots fall back to 3, 8, 1 and 6 in
    /// turn, the same values InitRadio assigns.
    /// </summary>
    private bool ParaKeyParse(ref KeySwitchForm ks)
    {
        if (ks.Key1Short < 0 || ks.Key1Short > 8)
        {
            ks.Key1Short = 3;
        }
        if (ks.Key1Long < 0 || ks.Key1Long > 8)
        {
            ks.Key1Long = 8; //最大编号
        }
        if (ks.Key2Short < 0 || ks.Key2Short > 8)
        {
            ks.Key2Short = 1;
        }
        if (ks.Key2Long < 0 || ks.Key2Long > 8)
        {
            ks.Key2Long = 6;
        }
        return true;
    }

    /// <summary>
    /// Tone types are clamped before their tones because the allowed tone index depends on the
    /// type. Type 1 is checked against App.sToneCTCSSArray, types 2 and 3 against
    /// App.sToneDTCSCodeArray, and type 0 leaves the tone index as it is. Example: TxToneType 2
    /// with TxTone past the last sToneDTCSCodeArray entry resets TxTone to 0.
    /// </summary>
    private bool ParaChanParse(ref ChannelForm ch)
    {
        if (ch.BandWidth < 0 || ch.BandWidth > 1)
        {
            ch.BandWidth = 0;
        }
        if (ch.TxPowerLevel < 0 || ch.TxPowerLevel > 2)
        {
            ch.TxPowerLevel = 2;
        }
        if (ch.TxToneType < 0 || ch.TxToneType > 3)
        {
            ch.TxToneType = 0;
        }
        if (ch.TxToneType == 1)
        {
            if (ch.TxTone < 0 || ch.TxTone > App.sToneCTCSSArray.Length - 1)
            {
                ch.TxTone = 0;
            }
        }
        else if ((ch.TxToneType == 2) || (ch.TxToneType == 3))
        {
            if (ch.TxTone < 0 || ch.TxTone > App.sToneDTCSCodeArray.Length - 1)
            {
                ch.TxTone = 0;
            }
        }
        if (ch.RxToneType < 0 || ch.RxToneType > 3)
        {
            ch.RxToneType = 0;
        }
        if (ch.RxToneType == 1)
        {
            if (ch.RxTone < 0 || ch.RxTone > App.sToneCTCSSArray.Length - 1)
            {
                ch.RxTone = 0;
            }
        }
        else if ((ch.RxToneType == 2) || (ch.RxToneType == 3))
        {
            if (ch.RxTone < 0 || ch.RxTone > App.sToneDTCSCodeArray.Length - 1)
            {
                ch.RxTone = 0;
            }
        }
        // FreqStep is an index into App.sFreqStepArray; an out-of-range index falls back to 5.
        if (ch.FreqStep < 0 || ch.FreqStep > App.sFreqStepArray.Length - 1)
        {
            ch.FreqStep = 5;
        }
        if (ch.FreqReverse < 0 || ch.FreqReverse > 1)
        {
            ch.FreqReverse = 0;
        }
        if (ch.Encypt < 0 || ch.Encypt > 10)
        {
            ch.Encypt = 0;
        }
        if (ch.BusyNoTx < 0 || ch.BusyNoTx > 1)
        {
            ch.BusyNoTx = 0;
        }
        if (ch.PTTId < 0 || ch.PTTId > 3)
        {
            ch.PTTId = 0;
        }
        if (ch.DTMFDecode < 0 || ch.DTMFDecode > 1)
        {
            ch.DTMFDecode = 0;
        }
        if (ch.AMChan < 0 || ch.AMChan > 1)
        {
            ch.AMChan = 0;
        }
        return true;
    }
  
    
    /// <summary>
    /// The five timing fields accept 30 to 1000, and deviceWrite later divides them by 10 to fit a
    /// byte, so 1000 becomes 100. The reset time accepts 5 to 60 and falls back to 5. All fallbacks
    /// equal InitRadio's defaults.
    /// </summary>
    private bool ParaDTMFParse(ref DTMFSettingForm ds)
    {
        if (ds.nudResetTimeLen < 5 || ds.nudResetTimeLen > 60)
        {
            ds.nudResetTimeLen = 5;//不允许报0s
        }
        if (ds.DecodeRsp < 0 || ds.DecodeRsp > 3)
        {
            ds.DecodeRsp = 0;
        }
        if (ds.iSideTone < 0 || ds.iSideTone > 1)
        {
            ds.iSideTone = 1;//开启侧音
        }
        if (ds.nudBeforehandTime < 30 || ds.nudBeforehandTime > 1000)
        {
            ds.nudBeforehandTime = 300;
        }
        if (ds.nudFirstCodeTime < 30 || ds.nudFirstCodeTime > 1000)
        {
            ds.nudFirstCodeTime = 100;
        }
        if (ds.nudStarCodeTime < 30 || ds.nudStarCodeTime > 1000)
        {
            ds.nudStarCodeTime = 100;
        }
        if (ds.nudCodeTime < 30 || ds.nudCodeTime > 1000)
        {
            ds.nudCodeTime = 100;
        }
        if (ds.nudCodeInterval < 30 || ds.nudCodeInterval > 1000)
        {
            ds.nudCodeInterval = 100;
        }

        return true;
    }
}
