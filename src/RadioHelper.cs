/*
 * Converts radio frequencies between MHz doubles, whole-hertz integers and packed decimal digits,
 * decodes raw memory blocks read from the radio into the form structs, and frames commands for the
 * serial port. The decoders share state through App. decodeListScan stores one status byte per
 * channel, keyed from App.ichanlIndex upward. decodeChannels, decodeChannelMR and decodeChannelVFO
 * treat a channel as present only when that status is 0 to 6, so the status block must be decoded
 * before them. decodeChannelMR also takes its name from App.dictChannels, so names must be decoded
 * before channel settings. Every send method builds header, payload and trailer, computes the CRC,
 * and only then XORs payload and CRC.
 */
using PELLALIN.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Media;
using System.IO.Ports;

public static class RadioHelper
{

    //打印信息
    public static void logWrite(string sEvent, string sData)
    {
        // Logging is optional: with no writer open the call returns at once, and any exception
        // from writing is swallowed by the empty catch, so callers never see a logging failure.
        if (App.logWriter == null)
            return;

        try
        {
            // Each record is one tab-separated line holding a millisecond timestamp, the event and
            // the data.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");

            App.logWriter.WriteLine(now + "\t" + sEvent + "\t" + sData);
            // Flushing after every line keeps the file current even if the process ends without
            // closing the writer.
            App.logWriter.Flush();
        }
        catch (Exception )
        {
        }
    }
    // double to uint32 频率放大10倍
    public static uint dfreqToUint(double dFreq)
    {
        // The input is in MHz; after this scaling the value is in hertz.
        dFreq *= Math.Pow(10, 6);
        // Adding 5 to ten times the value and then dividing by 10 rounds half up instead of
        // truncating. For 145.5 MHz: 145500000.0 × 10 + 5 = 1455000005, and 1455000005 / 10 =
        // 145500000. An input such as 145.49999999 that floating-point arithmetic produced still
        // lands on 145500000.
        return (uint)((ulong)(dFreq * 10 + 5) / 10);
    }
    // float to uint32 频率放大10倍
    public static uint ffreqToUint(float fFreq)
    {
        // This uses the same half-up rounding as dfreqToUint, but scales by 1000 instead of a
        // million, so a float 145.5 yields 145500.
        fFreq *= 1000;
        return (uint)((ulong)(fFreq * 10 + 5) / 10);
    }
    /// <summary>
    /// Maps hertz to a band index from 0 to 6. Upper bounds end in ...9,999,900, so a value in the
    /// last 100 Hz before the next band, such as 135,999,950, matches no band. Such values, the gap
    /// from 76,000,001 to 107,999,999, and anything outside 18 MHz to 1.3 GHz all return 5.
    /// </summary>
    public static int freqToAllowRange(uint uFreq)
    {
        if ((uFreq >= 18000000 && uFreq <= 76000000))
            return 0;
        if (( uFreq >= 108000000 && uFreq <= 135999900))
            return 1;
        if (( uFreq >= 136000000 && uFreq <= 173999900))
            return 2;
        if (( uFreq >= 174000000 && uFreq <= 349999900))
            return 3;
        if (( uFreq >= 350000000 && uFreq <= 399999900))
            return 4;
        if (( uFreq >= 400000000 && uFreq <= 469999900))
            return 5;
        if (( uFreq >= 470000000 && uFreq <= 1300000000))
            return 6;
        else
            return 5;
    }

    /// <summary>
    /// Uses the same band tests as freqToAllowRange but returns the band's lower edge in hertz.
    /// Unmatched values get 400000000, the start of band 5, so both methods give the same fallback
    /// band.
    /// </summary>
    public static int freqToRangeBegin(uint uFreq)
    {
        if ((uFreq >= 18000000 && uFreq <= 76000000))
            return 18000000;
        if ((uFreq >= 108000000 && uFreq <= 135999900))
            return 108000000;
        if ((uFreq >= 136000000 && uFreq <= 173999900))
            return 136000000;
        if ((uFreq >= 174000000 && uFreq <= 349999900))
            return 174000000;
        if ((uFreq >= 350000000 && uFreq <= 399999900))
            return 350000000;
        if ((uFreq >= 400000000 && uFreq <= 469999900))
            return 400000000;
        if ((uFreq >= 470000000 && uFreq <= 1300000000))
            return 470000000;
        else
            return 400000000;
    }

    //频率转数字
    public static int dfreqToNum(double dFreq)
    {
        // For example, 145.5 MHz rounds to 145500000 Hz, which falls in 136000000 to 173999900 and
        // gives band 2.
        uint uFreq = dfreqToUint(dFreq);
        return freqToAllowRange(uFreq);
    }
    //频率转数字 高段
    public static int freqToNumHi(uint uFreq)
    {
        // Splits the range into 0 for 65 to 75 MHz and 1 for 76 to 108 MHz. Values between 75 and
        // 76 MHz, and all other values, also return 0, so a result of 0 does not by itself mean
        // the input was in range.
        if ((uFreq >= 65000000 && uFreq <= 75000000))
            return 0;
        if ((uFreq >= 76000000 && uFreq <= 108000000))
            return 1;
        else
            return 0;
    }

    //高段频率转数字
    public static int dfreqHiToNum(double dFreq)
    {
        uint uFreq = dfreqToUint(dFreq);
        // For example, 88.0 MHz becomes 88000000 Hz and returns 1.
        return freqToNumHi(uFreq);
    }
    //double型频率相比较
    public static int dfreqCompare(double dFreq, double dFreqDefault)
    {
        // Both sides are rounded to whole hertz first, so doubles that differ only by
        // floating-point noise below half a hertz compare equal and give 0. The result is 1 when
        // dFreq is below dFreqDefault and 2 when it is above.
        uint uFreq = dfreqToUint(dFreq);
        uint uFreqDefault = dfreqToUint(dFreqDefault);
        if (uFreqDefault > uFreq)
        {
            return 1;   //频率小
        }
        else if (uFreqDefault < uFreq)
        {
            return 2;   //频率大
        }
        else
        {
            return 0;   //相等
        }
    }
    //频率的数字合法性
    public static bool isfreqAllow(uint ufreq, int idefaultRange, int freqNum)
    {
        bool result = false;
        // A non-zero idefaultRange accepts a frequency in any of the seven bands. Zero restricts
        // ufreq to the single band chosen by freqNum.
        if (idefaultRange != 0)     //default_range
        {
            result = ((ufreq >= 18000000 && ufreq <= 76000000) ||
                       (ufreq >= 108000000 && ufreq <= 135999900) ||
                       (ufreq >= 136000000 && ufreq <= 173999900) ||
                       (ufreq >= 174000000 && ufreq <= 349999900) ||
                       (ufreq >= 350000000 && ufreq <= 399999900) ||
                       (ufreq >= 400000000 && ufreq <= 469999900) ||
                       (ufreq >= 470000000 && ufreq <= 1300000000));
        }
        else
        {
            // freqNum counts two entries per band: 0–1 is band 0, 2–3 is band 1, and so on up to
            // 12–13 for band 6. This is the same pairing that fillChannel and fmChannelNameByIndex
            // use. Any other freqNum leaves the result false.
            switch (freqNum)
            {
                case 0:
                case 1:
                    result = (ufreq >= 18000000 && ufreq <= 76000000);
                    break;
                case 2:
                case 3:
                    result = (ufreq >= 108000000 && ufreq <= 135999900);
                    break;

                case 4:
                case 5:
                    result = (ufreq >= 136000000 && ufreq <= 173999900);
                    break;
                case 6:
                case 7:
                    result = (ufreq >= 174000000 && ufreq <= 349999900);
                    break;
                case 8:
                case 9:
                    result = (ufreq >= 350000000 && ufreq <= 399999900);
                    break;

                case 10:
                case 11:
                    result = (ufreq >= 400000000 && ufreq <= 469999900);
                    break;
                case 12:
                case 13:
                    result = (ufreq >= 470000000 && ufreq <= 1300000000);
                    break;
            }
        }
        return result;
    }
    public static UInt32 freqToBcd(uint freq)
    {
        // Dropping the last digit gives units of 10 Hz, padded to eight decimal digits; 145500000
        // Hz becomes "14550000".
        string sFreq = (freq / 10).ToString().PadLeft(8, '0');
        char[] charArray = sFreq.ToArray();
        // Each byte packs two digits. Shifting an ASCII digit left by 4 and casting to byte drops
        // its high nibble and leaves the digit in the top nibble; & 0xF does the same for the
        // second digit. So "14550000" yields the bytes 0x14, 0x55, 0x00, 0x00.
        byte[] bcdBytes = new byte[]
            {
                (byte)((charArray[0] << 4) | (charArray[1] & 0xF)),
                (byte)((charArray[2] << 4) | (charArray[3] & 0xF)),
                (byte)((charArray[4] << 4) | (charArray[5] & 0xF)),
                (byte)((charArray[6] << 4) | (charArray[7] & 0xF))
            };

        // BitConverter reads in machine byte order. On a little-endian host, byte 0, which holds
        // the two highest digits, becomes the least significant byte of the result; bcdToFreq
        // unpacks with the same call, so the order matches.
        return BitConverter.ToUInt32(bcdBytes, 0);

    }
    public static UInt32 dfreqToBcd(double freq)
    {

        // For example, 145.5 MHz becomes 145500000 Hz and then the packed bytes 0x14, 0x55, 0x00,
        // 0x00.
        return freqToBcd(dfreqToUint(freq));
    }

    /// <summary>
    /// Inverse of freqToBcd: byte i holds digits of weight 10^(7-2i) and
    /// 10^(6-2i). The result is multiplied by 10 to return Hz.
    /// </summary>
    public static UInt32 bcdToFreq(UInt32 freq)
    {

        int rawData = 0;
        Byte[] rawBytes = System.BitConverter.GetBytes(freq);

        // For the bytes 0x14, 0x55, 0x00, 0x00 the digits sum to 10000000 + 4000000 + 500000 +
        // 50000 = 14550000.
        for (int i = 0; i < 4; i++)
        {
            rawData = rawData + ((rawBytes[i] >> 4) & 0xF) * (int)Math.Pow(10, (3 - i) * 2 + 1);
            rawData = rawData + (rawBytes[i] & 0xF) * (int)Math.Pow(10, (3 - i) * 2);

        }
        // Multiplying by 10 restores the hertz digit that freqToBcd dropped, giving 145500000; the
        // last digit of the result is always 0.
        return (UInt32)(rawData * 10);

    }
    //uint转浮点数，例如123456700-<123.4567
    public static double bcdToDfreq(UInt32 freq)
    {

        // Scales hertz to MHz, so 145500000 becomes 145.5, within double precision.
        return bcdToFreq(freq) * 1e-06;
    }
    /// <summary>
    /// Builds a default channel. With iChanValid 0, the receive frequency is a fixed start value
    /// for the band pair chosen by iRxNum: 50, 108, 136, 174, 350, 400 or 470 MHz, with other
    /// values giving 50, and the result is marked valid. Any other iChanValid gives 400.025 MHz and
    /// is marked invalid. For example, fillChannel(0, 5) gives 136 MHz, valid.
    /// </summary>
    public static ChannelForm fillChannel(int iChanValid, int iRxNum)
    {
        ChannelForm chnl = new ChannelForm();
        chnl.ChanName = string.Empty;
        chnl.BandWidth = 0;
        if (iChanValid == 0)
        {
            switch (iRxNum)
            {
                case 0:
                case 1:
                    // These float literals are exact whole numbers, so widening them to double
                    // changes nothing.
                    chnl.dRxFreq = 50.0f;
                    break;
                case 2:
                case 3:
                    chnl.dRxFreq = 108.0f;
                    break;
                case 4:
                case 5:
                    chnl.dRxFreq = 136.0f;
                    break;
                case 6:
                case 7:
                    chnl.dRxFreq = 174.0f;
                    break;
                case 8:
                case 9:
                    chnl.dRxFreq = 350.0f;
                    break;
                case 10:
                case 11:
                    chnl.dRxFreq = 400.0f;
                    break;
                case 12:
                case 13:
                    chnl.dRxFreq = 470.0f;
                    break;
                default:
                    chnl.dRxFreq = 50.0f;
                    break;
            }
        }
        else
            chnl.dRxFreq = 400.025;

        // Transmit starts equal to receive, so the default channel has no offset.
        chnl.dTxFreq = chnl.dRxFreq;
        chnl.TxPowerLevel = 2;
        chnl.TxToneType = 0;
        chnl.RxToneType = 0;
        chnl.TxTone = 0;
        chnl.RxTone = 0;
        // FreqStep holds an index into the step list, not a step size.
        chnl.FreqStep = 5;
        chnl.FreqReverse = 0;
        chnl.Encypt = 0;
        chnl.BusyNoTx = 0;
        chnl.PTTId = 0;
        chnl.DTMFDecode = 0;
        chnl.AMChan = 0;
        chnl.isChanlValid = false;
        // isChanlValid becomes true only on the iChanValid 0 path. decodeChannelVFO relies on this
        // when it returns a default for an absent band.
        if (0 == iChanValid)
        {
            chnl.isChanlValid = true;
        }
        return chnl;
    }
    //创建扫描备份结构
    public static ScanItemForm CreateScanItem(int idefaultListIndex)
    {
        // The struct local is declared without new, so C# requires every field to be assigned
        // before it is returned. Adding a field to ScanItemForm means assigning it here as well.
        // Each call gives the item its own new empty list, and both priority channels start at -1.
        ScanItemForm item;
        item.Name = string.Empty;
        item.ChanIndexes = new List<int>();

        item.PriScanChanEnable = false;
        item.PriChannel1 = -1;
        item.PriChannel2 = -1;

        return item;
    }

    public static ChannelForm decodeChannelMR(Byte[] inputBytes)
    {
        ChannelForm channel = new ChannelForm();
        FirmwareConfig.GChannelSetting gChannelSetting = (FirmwareConfig.GChannelSetting)ObjectHelper.ConvertBytesToObject(inputBytes, typeof(FirmwareConfig.GChannelSetting));
        // A channel counts as present only when its status from decodeListScan is 0 to 6; erased
        // entries were stored as 0xFF. The status for App.ichanlIndex must already be in
        // App.dictListScan, or the dictionary indexer throws KeyNotFoundException.
        if (App.dictListScan[App.ichanlIndex] >= 0 && App.dictListScan[App.ichanlIndex] <= 6)
        {
            // uFreq is in units of 10 Hz. It is clamped to 1800000 through 130000000 and then
            // scaled by 1e-05, so 14550000 becomes 145.5 MHz and anything outside the limits
            // becomes 18 or 1300 MHz.
            if (gChannelSetting.uFreq < 1800000)
                gChannelSetting.uFreq = 1800000;
            else if (gChannelSetting.uFreq > 130000000)
                gChannelSetting.uFreq = 130000000;
            channel.dRxFreq = gChannelSetting.uFreq * 1e-05;
            // The low nibble of bChanFlags selects the offset: 1 adds uFreqDiffRxTx, 2 subtracts
            // it, and any other value keeps TX equal to RX. The TX result is clamped to the same
            // limits as RX. For example, 14550000 with an offset of 60000 and direction 1 gives
            // 14610000, which is 146.1 MHz.
            if ((gChannelSetting.bChanFlags & 0xF) == 1)
            {//offset positive (TX > RX), Than TxFreq = RxFreq + ChanOff
                uint uTxFreq = gChannelSetting.uFreq + gChannelSetting.uFreqDiffRxTx;
                if (uTxFreq < 1800000)
                    uTxFreq = 1800000;
                else if (uTxFreq > 130000000)
                    uTxFreq = 130000000;
                channel.dTxFreq = uTxFreq * 1e-05;
            }
            else if ((gChannelSetting.bChanFlags & 0xF) == 2)
            {//Offset negative (TX < RX), Than TxFreq = RxFreq - ChanOff
                uint uTxFreq = gChannelSetting.uFreq - gChannelSetting.uFreqDiffRxTx;
                if (uTxFreq < 1800000)
                    uTxFreq = 1800000;
                else if (uTxFreq > 130000000)
                    uTxFreq = 130000000;
                channel.dTxFreq = uTxFreq * 1e-05;
            }
            else
            {
                channel.dTxFreq = channel.dRxFreq;
            }

            // The bits of bTxFlags are: bit 0 reverse, bit 1 bandwidth, bits 2–3 power level, and
            // bit 4 busy lockout. For 0x16 (binary 10110) this gives reverse 0, bandwidth 1, power
            // 1 and busy 1.
            channel.TxPowerLevel = ((gChannelSetting.bTxFlags >> 2) & 0x3);

            channel.BandWidth = ((gChannelSetting.bTxFlags >> 1) & 0x1);

            // bTxRxToneType holds the RX type in its low nibble and the TX type in its high
            // nibble, so 0x21 gives RX 1 and TX 2. Shift binds tighter than &, so the TX
            // expression needs no extra parentheses.
            channel.RxToneType = (gChannelSetting.bTxRxToneType & 0xF);

            channel.RxTone = gChannelSetting.bRxTone;

            channel.TxToneType = (gChannelSetting.bTxRxToneType >> 4 & 0xF);
            channel.TxTone = gChannelSetting.bTxTone;
            channel.Encypt = gChannelSetting.bEncyptFlag;

            channel.FreqStep = gChannelSetting.bFreqStepCount;
            channel.FreqReverse = (gChannelSetting.bTxFlags & 0x1);
            channel.BusyNoTx = ((gChannelSetting.bTxFlags >> 4) & 0x1);
            // In bPTTIdTDMFflags, bit 0 is DTMF decode and bits 1–2 hold the PTT ID value. Bit 4
            // of bChanFlags marks an AM channel.
            channel.PTTId = ((gChannelSetting.bPTTIdTDMFflags >> 1) & 0x3);
            channel.DTMFDecode = (gChannelSetting.bPTTIdTDMFflags & 0x1);
            channel.AMChan = ((gChannelSetting.bChanFlags >> 4) & 0x1);
            // The name comes from App.dictChannels, which decodeChannels fills: empty for an
            // erased name, and a KeyNotFoundException if names were not decoded for this index.
            channel.ChanName = App.dictChannels[App.ichanlIndex];
            channel.isChanlValid = true;
        }
        else
        {
            // An absent channel is returned with every other field at its default value, so
            // callers must check isChanlValid before using it.
            channel.isChanlValid = false;
        }
        return channel;
    }

    public static ChannelForm decodeChannelVFO(Byte[] inputBytes)
    {
        ChannelForm channel = new ChannelForm();
        // VFO entries come in pairs per band: both 2k and 2k+1 map to band k, and for non-negative
        // indexes the odd branch gives the same result as integer division. Band status is stored
        // after the memory channels in App.dictListScan, at ChannelCount + band.
        int iBandIndex = (App.ichanlIndex % 2 == 0) ? (App.ichanlIndex / 2) : ((App.ichanlIndex - 1) / 2);

        FirmwareConfig.GChannelSetting gChannelSetting = (FirmwareConfig.GChannelSetting)ObjectHelper.ConvertBytesToObject(inputBytes, typeof(FirmwareConfig.GChannelSetting));
        if (App.dictListScan[iBandIndex + ProtocolStruct.ChannelCount] >= 0 && App.dictListScan[iBandIndex + ProtocolStruct.ChannelCount] <= 6)
        {
            // Decoding matches decodeChannelMR field for field; only the status lookup, the name
            // source and the result for an absent band differ.
            if (gChannelSetting.uFreq < 1800000)
                gChannelSetting.uFreq = 1800000;
            else if (gChannelSetting.uFreq > 130000000)
                gChannelSetting.uFreq = 130000000;
            channel.dRxFreq = gChannelSetting.uFreq * 1e-05;
            if ((gChannelSetting.bChanFlags & 0xF) == 1)
            {//offset positive(TX > RX), Than TxFreq = RxFreq + ChanOff
                uint uTxFreq = gChannelSetting.uFreq + gChannelSetting.uFreqDiffRxTx;
                if (uTxFreq < 1800000)
                    uTxFreq = 1800000;
                else if (uTxFreq > 130000000)
                    uTxFreq = 130000000;
                channel.dTxFreq = uTxFreq * 1e-05;
            }
            else if ((gChannelSetting.bChanFlags & 0xF) == 2)
            {//Offset negative(TX < RX), Than TxFreq = RxFreq - ChanOff
                uint uTxFreq = gChannelSetting.uFreq - gChannelSetting.uFreqDiffRxTx;
                if (uTxFreq < 1800000)
                    uTxFreq = 1800000;
                else if (uTxFreq > 130000000)
                    uTxFreq = 130000000;
                channel.dTxFreq = uTxFreq * 1e-05;
            }
            else
            {
                channel.dTxFreq = channel.dRxFreq;
            }

            channel.TxPowerLevel = ((gChannelSetting.bTxFlags >> 2) & 0x3);

            channel.BandWidth = ((gChannelSetting.bTxFlags >> 1) & 0x1);

            channel.RxToneType = (gChannelSetting.bTxRxToneType & 0xF);

            channel.RxTone = gChannelSetting.bRxTone;

            channel.TxToneType = (gChannelSetting.bTxRxToneType >> 4 & 0xF);
            channel.TxTone = gChannelSetting.bTxTone;
            channel.Encypt = gChannelSetting.bEncyptFlag;
            channel.FreqStep = gChannelSetting.bFreqStepCount;
            channel.FreqReverse = (gChannelSetting.bTxFlags & 0x1);
            channel.BusyNoTx = ((gChannelSetting.bTxFlags >> 4) & 0x1);
            channel.PTTId = ((gChannelSetting.bPTTIdTDMFflags >> 1) & 0x3);
            channel.DTMFDecode = (gChannelSetting.bPTTIdTDMFflags & 0x1);
            channel.AMChan = ((gChannelSetting.bChanFlags >> 4) & 0x1);
            // VFO names come from fixed labels chosen by index, not from text read from the
            // device.
            channel.ChanName = RadioHelper.fmChannelNameByIndex(App.ichanlIndex);
            channel.isChanlValid = true;

            return channel;
        }

        // An absent band returns fillChannel's default for this index: the band's start frequency,
        // marked valid. This differs from decodeChannelMR, which returns an invalid record.
        return fillChannel(0, App.ichanlIndex);
    }

    /// <summary>
    /// Splits one settings block in two. Most fields go into commSetting, but the four key
    /// assignments go only into keySwitch, so CommSettingForm's key fields stay 0.
    /// commSetting.bKillDecode is not set here; decodeDTMFSettingAndCommSetting fills it later from
    /// another block.
    /// </summary>
    public static void decodeCommSettingAndKeyswitch(Byte[] inputBytes, out CommSettingForm commSetting, out KeySwitchForm keySwitch)
    {
        commSetting = new CommSettingForm();
        keySwitch = new KeySwitchForm();
        FirmwareConfig.GCommSetting gCommSetting = (FirmwareConfig.GCommSetting)ObjectHelper.ConvertBytesToObject(inputBytes, typeof(FirmwareConfig.GCommSetting));

        commSetting.inudPressTime = gCommSetting.nudPressTime;
        commSetting.iPowerSave = gCommSetting.PowerSave;
        commSetting.iBackLight = gCommSetting.BackLight;
        commSetting.iChanDisplayFlag = gCommSetting.ChanDisplayFlag;
        commSetting.iTailToneFlag = gCommSetting.TailToneFlag;
        commSetting.iVFOFlag = gCommSetting.VFOFlag;
        commSetting.iVoxLevel = gCommSetting.VoxLevel;
        commSetting.iFastCallChannel = gCommSetting.FastCallChannel;
        commSetting.iMicSensitive = gCommSetting.MicSensitive;
        commSetting.iDoubleWait = gCommSetting.DoubleWait;
        commSetting.iSQLLevel = gCommSetting.SQLLevel;
        commSetting.iBandDiffRxTx = gCommSetting.BandDiffRxTx;
        commSetting.iKeyTone = gCommSetting.KeyTone;        //0=OFF   1=KEY    2=MENU   3=ALL
        commSetting.iLanguage = gCommSetting.Language;      //0=ENGLISH    1=CHINESE 
        commSetting.ibBeepFlag = gCommSetting.BeepFlag;
        commSetting.iAutoKeyLock = gCommSetting.AutoKeyLock;
        commSetting.iScanRestore = gCommSetting.ScanRestore;
        commSetting.iWelcomeDisplay = gCommSetting.WelcomeDisplay;
        commSetting.iAlarmType = gCommSetting.AlarmType;    //0=OFF 1=LOCAL 2=TX
        commSetting.iOverTone = gCommSetting.OverTone;

        commSetting.iToneClearFlag = gCommSetting.ToneClearFlag;  //0= END MONO    1= ALL

        // A first byte of 0xFF marks an erased string and gives empty text. Otherwise the bytes
        // are decoded with the system default code page, and padding NULs are trimmed from both
        // ends.
        if (gCommSetting.LogoStr1[0] == 0xFF)
            commSetting.sLogoStr1 = string.Empty;

        else
        {
            commSetting.sLogoStr1 = System.Text.Encoding.Default.GetString(gCommSetting.LogoStr1).Trim('\0');
        }

        if (gCommSetting.LogoStr2[0] == 0xFF)
            commSetting.sLogoStr2 = string.Empty;
        else
        {
            commSetting.sLogoStr2 = System.Text.Encoding.Default.GetString(gCommSetting.LogoStr2).Trim('\0');
        }

        commSetting.iNOAAScanFlag = gCommSetting.NOAAScanFlag;


        // An all-ones word means no password is set. Any other value is written in decimal and
        // left-padded to six digits, so 1234 becomes "001234"; values above 999999 keep all their
        // digits.
        if (gCommSetting.AccessPwd == 0xffffffff)
            commSetting.sAccessPwd = string.Empty;
        else
            commSetting.sAccessPwd = gCommSetting.AccessPwd.ToString().PadLeft(6, '0');

        keySwitch.Key1Short = gCommSetting.Key1Short;           //0x00 监听， 0x01 发射功率, 0x03 当前信道名, 0x04 RX static, 0x05 TX static, 0x06 VOX, 0x0F 亮度,0x09 开启/关闭加重下滑音
        keySwitch.Key1Long = gCommSetting.Key1Long;             //0x00 监听， 0x01 发射功率, 0x03 当前信道名, 0x04 RX static, 0x05 TX static, 0x06 VOX, 0x0F 亮度,0x09 开启/关闭加重下滑音
        keySwitch.Key2Short = gCommSetting.Key2Short;
        keySwitch.Key2Long = gCommSetting.Key2Long;
    }

    /// <summary>
    /// Reads one status byte per channel and keys each one from App.ichanlIndex upward, so the
    /// caller sets App.ichanlIndex to the block's first channel. Dictionary.Add throws
    /// ArgumentException for an existing key, so each block may be decoded only once into a given
    /// dictionary. backup must hold at least two items.
    /// </summary>
    public static void decodeListScan(Byte[] inputBytes, ref Dictionary<int, int> dictListScan, ref List<ScanItemForm> backup)
    {
        for (int i = 0; i < inputBytes.Length; i++)
        {
            if (inputBytes[i] == 0xFF)
            {
                // 0xFF is stored unchanged; it lies outside 0–6, so the later decoders treat that
                // channel as absent.
                dictListScan.Add(App.ichanlIndex + i, 0xFF);
            }
            else
            {
                // Otherwise the low nibble is the status, bit 7 adds the channel to scan list 0,
                // and bit 6 adds it to list 1. For example, 0xC3 stores 3 and joins both lists,
                // while 0x42 stores 2 and joins list 1 only.
                dictListScan.Add(App.ichanlIndex + i, inputBytes[i] & 0xF);

                // backup[0] returns a copy of the struct, but the copy shares the same List
                // instance, so Add changes the caller's list.
                if ((inputBytes[i] >> 7 & 0x1) == 1)
                    backup[0].ChanIndexes.Add(App.ichanlIndex + i);
                if ((inputBytes[i] >> 6 & 0x1) == 1)
                    backup[1].ChanIndexes.Add(App.ichanlIndex + i);

            }
        }
    }


    /// <summary>
    /// Each name takes 16 bytes, and a block holds ChannelsPerBlock names starting at
    /// App.ichanlIndex. A present channel gets its text, or empty text when the first byte is
    /// erased; an absent channel gets null, so null and empty mean different things. A duplicate
    /// key makes Add throw.
    /// </summary>
    public static void decodeChannels(Byte[] inputBytes, ref Dictionary<int, string> dictChannels)
    {

        for (int i = 0; i < ProtocolStruct.ChannelsPerBlock; i++)
        {
            if (App.dictListScan[App.ichanlIndex + i] >= 0 && App.dictListScan[App.ichanlIndex + i] <= 6)
            {
                if (inputBytes[16 * i] == 0xFF)
                    dictChannels.Add(App.ichanlIndex + i, string.Empty);
                else
                    dictChannels.Add(App.ichanlIndex + i, Encoding.Default.GetString(inputBytes, 16 * i, 16).Trim('\0'));
            }
            else
                dictChannels.Add(App.ichanlIndex + i, null);
        }
    }
    /// <summary>
    /// Decodes the DTMF block into dtmfSetting and also sets commSetting.bKillDecode from it. That
    /// is why commSetting is passed by ref and should already hold the settings decoded earlier.
    /// </summary>
    public static void decodeDTMFSettingAndCommSetting(Byte[] inputBytes, out DTMFSettingForm dtmfSetting, ref CommSettingForm commSetting)
    {
        dtmfSetting = new DTMFSettingForm();
        FirmwareConfig.FirmwareSetting firmwareSetting = (FirmwareConfig.FirmwareSetting)ObjectHelper.ConvertBytesToObject(inputBytes, typeof(FirmwareConfig.FirmwareSetting));

        if (firmwareSetting.txtLocalDTMFNo[0] == 0xFF)
            dtmfSetting.txtLocalDTMFNo = string.Empty;
        else
        {
            dtmfSetting.txtLocalDTMFNo = Encoding.Default.GetString(firmwareSetting.txtLocalDTMFNo).Trim('\0');
        }

        if (firmwareSetting.txtKillNo[0] == 0xFF)
            dtmfSetting.txtKillNo = string.Empty;
        else
        {
            dtmfSetting.txtKillNo = Encoding.Default.GetString(firmwareSetting.txtKillNo).Trim('\0');
        }

        if (firmwareSetting.txtActiveNo[0] == 0xFF)
            dtmfSetting.txtActiveNo = string.Empty;
        else
        {
            dtmfSetting.txtActiveNo = Encoding.Default.GetString(firmwareSetting.txtActiveNo).Trim('\0');
        }

        // Erased separator and group digits fall back to '*' and '#'; group 0 is none (empty), as
        // deviceWrite sends it.
        if (firmwareSetting.SeparatorNo == 0xFF)
            dtmfSetting.SeparatorNo = "*";
        else
        {
            // The raw byte is used directly as a character code.
            dtmfSetting.SeparatorNo = ((char)firmwareSetting.SeparatorNo).ToString();
        }

        if (firmwareSetting.GroupNo == 0xFF)
            dtmfSetting.GroupNo = "#";
        else if (firmwareSetting.GroupNo == 0)
            dtmfSetting.GroupNo = string.Empty;
        else
        {
            dtmfSetting.GroupNo = ((char)firmwareSetting.GroupNo).ToString();
        }

        dtmfSetting.nudResetTimeLen = firmwareSetting.nudResetTimeLen;
        dtmfSetting.DecodeRsp = firmwareSetting.DecodeRsp;

        if (firmwareSetting.txtUpCode[0] == 0xFF)
            dtmfSetting.txtUpCode = string.Empty;
        else
            dtmfSetting.txtUpCode = Encoding.Default.GetString(firmwareSetting.txtUpCode).Trim('\0');
        if (firmwareSetting.txtDownCode[0] == 0xFF)
            dtmfSetting.txtDownCode = string.Empty;
        else
            dtmfSetting.txtDownCode = Encoding.Default.GetString(firmwareSetting.txtDownCode).Trim('\0');
        dtmfSetting.iSideTone = firmwareSetting.SideTone;
        // Each of the five raw timing values is multiplied by 10 for the form, so 5 becomes 50.
        dtmfSetting.nudBeforehandTime = firmwareSetting.nudBeforehandTime * 10;
        dtmfSetting.nudFirstCodeTime = firmwareSetting.nudFirstCodeTime * 10;
        dtmfSetting.nudStarCodeTime = firmwareSetting.nudStarCodeTime * 10;
        dtmfSetting.nudCodeTime = firmwareSetting.nudCodeTime * 10;
        dtmfSetting.nudCodeInterval = firmwareSetting.nudCodeInterval * 10;
        // Only a raw 1 enables kill decode; 0xFF (erased) and every other value give false.
        if (firmwareSetting.bKillDecode == 0xFF)
            commSetting.bKillDecode = false;

        else
            commSetting.bKillDecode = (firmwareSetting.bKillDecode == 1) ? true : false;


    }

    public static void decodeContactDTMF(Byte[] inputBytes, ref List<ContactDTMFForm> listDTMFContact)
    {
        // The record count is the block length divided by the record size, and any trailing
        // partial record is ignored.
        int iContactCount = inputBytes.Length / FirmwareConfig.DTMFContact.size;

        for (int i = 0; i < iContactCount; i++)
        {
            // Skip and Take cut out record i, so record 2 starts at byte 2 × size.
            FirmwareConfig.DTMFContact dtmfContact = (FirmwareConfig.DTMFContact)ObjectHelper.ConvertBytesToObject(inputBytes.Skip(FirmwareConfig.DTMFContact.size * i).Take(FirmwareConfig.DTMFContact.size).ToArray(), typeof(FirmwareConfig.DTMFContact));
            // Decoding stops at the first record whose name or code starts with 0xFF, so contacts
            // after such a record are never read. The list is only appended to, never cleared.
            if (dtmfContact.DTMFName[0] == 0xFF || dtmfContact.DTMFCode[0] == 0xFF)
            {
                return;
            }
            else
                listDTMFContact.Add(new ContactDTMFForm()
                {
                    DTMFName = System.Text.Encoding.Default.GetString(dtmfContact.DTMFName).Trim('\0'),
                    DTMFCode = System.Text.Encoding.Default.GetString(dtmfContact.DTMFCode).Trim('\0')
                });
        }
    }
    public static void decodeRadioFreq(Byte[] inputBytes, out FreqFMChanForm freqFMForm)
    {
        // Both arrays are created before the loop, so the out parameter is fully assigned. Each
        // slot is a 16-bit value at offset 2·i in machine byte order.
        freqFMForm.active = new bool[FirmwareConfig.FmFreqCount];
        freqFMForm.freqFM = new double[FirmwareConfig.FmFreqCount];

        for (int i = 0; i < FirmwareConfig.FmFreqCount; i++)
        {
            UInt16 radioFreq = BitConverter.ToUInt16(inputBytes, i * 2);

            // 0xFFFF marks an unused slot; its value stays 0 and its flag is false.
            if (radioFreq != 0xffff)
            {
                freqFMForm.active[i] = true;
                // Stored values are in tenths, so 1015 becomes 101.5.
                freqFMForm.freqFM[i] = radioFreq / 10.0;
            }
            else
                freqFMForm.active[i] = false;
        }
    }

    /// <summary>
    /// Builds the two scan lists from the priority block and the membership that decodeListScan
    /// collected. The new items reuse backup's List instances instead of copying them, and Name
    /// stays null. With fewer than two backup items the result is empty, but defaultListIndex is
    /// still read from the block.
    /// </summary>
    public static void decodeScanListPriorities(Byte[] inputBytes, List<ScanItemForm> backup, out List<ScanItemForm> lsScan, out int defaultListIndex)
    {
        defaultListIndex = 0;
        lsScan = new List<ScanItemForm>();

        FirmwareConfig.ScanList scanList = (FirmwareConfig.ScanList)ObjectHelper.ConvertBytesToObject(inputBytes, typeof(FirmwareConfig.ScanList));

        defaultListIndex = scanList.DefaultListIndex;

        if (backup.Count >= 2)
        {
            lsScan.Add(new ScanItemForm
            {
                ChanIndexes = backup[0].ChanIndexes,
                PriScanChanEnable = scanList.Pri1ScanChanEnable == 1,
                PriChannel1 = scanList.Pri1Channel1,
                PriChannel2 = scanList.Pri1Channel2

            });

            lsScan.Add(new ScanItemForm
            {
                ChanIndexes = backup[1].ChanIndexes,
                PriScanChanEnable = scanList.Pri2ScanChanEnable == 1,
                PriChannel1 = scanList.Pri2Channel1,
                PriChannel2 = scanList.Pri2Channel2

            });
        }

    }
    /// <summary>
    /// Uses the same erased-string rule as the settings decoder: a first byte of 0xFF gives empty
    /// text, otherwise the text is decoded with the default code page and NUL padding is removed.
    /// </summary>
    public static void decodeLogostr(Byte[] inputBytes, ref AdvanceParaForm apForm)
    {
        FirmwareConfig.LogoString logoString = (FirmwareConfig.LogoString)ObjectHelper.ConvertBytesToObject(inputBytes, typeof(FirmwareConfig.LogoString));


        if (logoString.txtLogoStr1[0] == 0xFF)
            apForm.txtLogoStr1 = string.Empty;
        else
        {
            apForm.txtLogoStr1 = System.Text.Encoding.Default.GetString(logoString.txtLogoStr1).Trim('\0');
        }
        if (logoString.txtLogoStr2[0] == 0xFF)
            apForm.txtLogoStr2 = string.Empty;
        else
        {
            apForm.txtLogoStr2 = System.Text.Encoding.Default.GetString(logoString.txtLogoStr2).Trim('\0');
        }
    }

    public static void decodeAccessPwd(Byte[] inputBytes, ref AdvanceParaForm advancePara)
    {
        // The first four bytes form the password word in machine byte order. 0xFFFFFFFF means no
        // password; any other value becomes six-digit padded decimal, as in
        // decodeCommSettingAndKeyswitch.
        UInt32 accessPwd = BitConverter.ToUInt32(inputBytes, 0);

        if (accessPwd == 0xffffffff)
            advancePara.txtAccessPwd = string.Empty;
        else
            advancePara.txtAccessPwd = accessPwd.ToString().PadLeft(6, '0');

    }
    /// <summary>
    /// Checks each raw flag before copying it. Values outside the allowed range get a fallback,
    /// which is 0 or false except for i350MTxFlag, which falls back to 1. The logo and password
    /// fields are filled by decodeLogostr and decodeAccessPwd, not here.
    /// </summary>
    public static void decodeAdvance(Byte[] inputBytes, ref AdvanceParaForm apForm)
    {
        FirmwareConfig.AdvancePara advancePara = (FirmwareConfig.AdvancePara)ObjectHelper.ConvertBytesToObject(inputBytes, typeof(FirmwareConfig.AdvancePara));

        if (advancePara.iLimitFreqFlag >= 0 && advancePara.iLimitFreqFlag <= 5)
            apForm.iLimitFreqFlag = advancePara.iLimitFreqFlag;
        else
            apForm.iLimitFreqFlag = 0;

        if (advancePara.i350MTxFlag >= 0 && advancePara.i350MTxFlag <= 1)
            apForm.i350MTxFlag = advancePara.i350MTxFlag;
        else
            apForm.i350MTxFlag = 1;

        if (advancePara.bKilled >= 0 && advancePara.bKilled <= 1)
            apForm.bKilled = (advancePara.bKilled == 1);
        else
            apForm.bKilled = false;

        if (advancePara.i200MTxFlag >= 0 && advancePara.i200MTxFlag <= 1)
            apForm.i200MTxFlag = advancePara.i200MTxFlag;
        else
            apForm.i200MTxFlag = 0;

        if (advancePara.i500MTxFlag >= 0 && advancePara.i500MTxFlag <= 1)
            apForm.i500MTxFlag = advancePara.i500MTxFlag;
        else
            apForm.i500MTxFlag = 0;


        // These two flags are inverted: raw 0 gives true and raw 1 gives false, and an
        // out-of-range raw value also gives false.
        if (advancePara.bProhit350M >= 0 && advancePara.bProhit350M <= 1)
            apForm.bProhit350M = (advancePara.bProhit350M == 0);
        else
            apForm.bProhit350M = false;

        if (advancePara.bProhitChanEncrypt >= 0 && advancePara.bProhitChanEncrypt <= 1)
            apForm.bProhitChanEncrypt = (advancePara.bProhitChanEncrypt == 0);
        else
            apForm.bProhitChanEncrypt = false;

    }


    /// <summary>
    /// Linear search for an exact string match. An unknown string returns 0, the same as a match on
    /// the first entry, so callers cannot tell the two apart.
    /// </summary>
    public static int getToneCTCSSIndex(string str)
    {
        int i;
        for (i = 0; i < App.sToneCTCSSArray.Length; i++)
        {
            if (App.sToneCTCSSArray[i].Equals(str))
                break;
        }
        if (i >= App.sToneCTCSSArray.Length)
            i = 0;
        return i;
    }
    /// <summary>
    /// Same search as getToneCTCSSIndex, run over the DCS code table; not found returns 0.
    /// </summary>
    public static int getToneDTCSCodeIndex(string str)
    {
        int i;
        for (i = 0; i < App.sToneDTCSCodeArray.Length; i++)
        {
            if (App.sToneDTCSCodeArray[i].Equals(str))
                break;
        }
        if (i >= App.sToneDTCSCodeArray.Length)
            i = 0;
        return i;
    }
    /// <summary>
    /// Returns the position in the step table, which is what ChannelForm.FreqStep stores; not found
    /// returns 0.
    /// </summary>
    public static int getFreqStepIndex(string sFreq)
    {
        int i;
        for (i = 0; i < App.sFreqStepArray.Length; i++)
        {
            if (App.sFreqStepArray[i].Equals(sFreq))
                break;
        }
        if (i >= App.sFreqStepArray.Length)
            i = 0;
        return i;
    }

    /// <summary>
    /// Same search over the level labels; not found returns 0.
    /// </summary>
    public static int StrToLevelIndex(string str)
    {
        int i;
        for (i = 0; i < App.aFrmCommSettingLevel.Length; i++)
        {
            if (App.aFrmCommSettingLevel[i].Equals(str))
                break;
        }
        if (i >= App.aFrmCommSettingLevel.Length)
            i = 0;
        return i;
    }
    /// <summary>
    /// Same search over the PTT ID labels; not found returns 0.
    /// </summary>
    public static int StrToPTTIDIndex(string str)
    {
        int i;
        for (i = 0; i < App.aFrmChannelAnalogPTTID.Length; i++)
        {
            if (App.aFrmChannelAnalogPTTID[i].Equals(str))
                break;
        }
        if (i >= App.aFrmChannelAnalogPTTID.Length)
            i = 0;
        return i;
    }

    /// <summary>
    /// Indexes 2k and 2k+1 name the A and B entries of band k, in the same band order as
    /// freqToAllowRange. Any index outside 0–13 returns an empty string.
    /// </summary>
    public static string fmChannelNameByIndex(int ifirstChanlIndex)
    {
        string sFMChanName = String.Empty;

        switch (ifirstChanlIndex)
        {
            case 0:
                sFMChanName = "F1(50M-76M)A";
                break;
            case 1:
                sFMChanName = "F1(50M-76M)B";
                break;
            case 2:
                sFMChanName = "F2(108M-136M)A";
                break;
            case 3:
                sFMChanName = "F2(108M-136M)B";
                break;
            case 4:
                sFMChanName = "F3(136M-174M)A";
                break;
            case 5:
                sFMChanName = "F3(136M-174M)B";
                break;
            case 6:
                sFMChanName = "F4(174M-350M)A";
                break;
            case 7:
                sFMChanName = "F4(174M-350M)B";
                break;
            case 8:
                sFMChanName = "F5(350M-400M)A";
                break;
            case 9:
                sFMChanName = "F5(350M-400M)B";
                break;
            case 10:
                sFMChanName = "F6(400M-470M)A";
                break;
            case 11:
                sFMChanName = "F6(400M-470M)B";
                break;
            case 12:
                sFMChanName = "F7(470M-600M)A";
                break;
            case 13:
                sFMChanName = "F7(470M-600M)B";
                break;
        }
        return sFMChanName;
    }


    public static bool serialPortSendConnect(uint unixTimeStamp)
    {
        ProtocolStruct.TimeStampPacket packet;
        // Every command is framed as a header (171, 205, payload length), the payload, and a
        // trailer (CRC16, 220, 186). The CRC is computed over the plain payload. XOR is then
        // applied to the payload plus the 2 CRC bytes, so that order must stay.
        packet.gsAddr.uAddr0 = 1300;
        packet.gsAddr.uSize = ProtocolStruct.TimeStampPacket.size;
        packet.timeStamp = unixTimeStamp;
        ProtocolStruct.FrameHeader header;
        header.HeaderByte0 = ProtocolStruct.MarkAB;
        header.HeaderByte1 = ProtocolStruct.MarkCD;
        // The size written here must equal the serialized packet length, because the payload is
        // copied into exactly that many bytes and the trailer follows it.
        header.uSize = 8;
        ProtocolStruct.FlashWriteHeader trailer;
        trailer.HeaderByte0 = ProtocolStruct.MarkDC;
        trailer.HeaderByte1 = ProtocolStruct.MarkBA;
        #region Xor encrypt
        byte[] payloadBytes = ObjectHelper.ConvertObjectToBytes(packet);
        trailer.uCrc16 = Utils.crc16(payloadBytes);

        byte[] sndBytes = new byte[ProtocolStruct.FrameHeader.size + header.uSize + ProtocolStruct.FlashWriteHeader.size];
        ObjectHelper.ConvertObjectToBytes(header).CopyTo(sndBytes, 0);
        payloadBytes.CopyTo(sndBytes, ProtocolStruct.FrameHeader.size);
        ObjectHelper.ConvertObjectToBytes(trailer).CopyTo(sndBytes, ProtocolStruct.FrameHeader.size + header.uSize);

        // XOR starts right after the header and covers the payload plus the 2 CRC bytes, while the
        // header and the end markers stay plain.
        sndBytes = XorAndReplaceBytes(sndBytes, ProtocolStruct.FrameHeader.size, header.uSize + 2);
        #endregion
        return RadioSerialPort.getSerialPort().SendData(sndBytes, true, 3000);
    }

    public static bool serialportSendSetPassword(uint[] accessPWD)
    {

        ProtocolStruct.RemoteKeyPacket packet;
        packet.gsAddr.uAddr0 = 1325;
        packet.gsAddr.uSize = ProtocolStruct.RemoteKeyPacket.size;
        packet.Keys = new uint[4];
        // The caller's array is copied into a fixed four-word Keys array. A longer array makes
        // CopyTo throw ArgumentException, and a shorter one leaves the remaining words 0.
        accessPWD.CopyTo(packet.Keys, 0);
        ProtocolStruct.FrameHeader header;
        header.HeaderByte0 = ProtocolStruct.MarkAB;
        header.HeaderByte1 = ProtocolStruct.MarkCD;
        header.uSize = 20;
        ProtocolStruct.FlashWriteHeader trailer;
        trailer.HeaderByte0 = ProtocolStruct.MarkDC;
        trailer.HeaderByte1 = ProtocolStruct.MarkBA;
        #region Xor encrypt
        byte[] payloadBytes = ObjectHelper.ConvertObjectToBytes(packet);
        trailer.uCrc16 = Utils.crc16(payloadBytes);

        byte[] sndBytes = new byte[ProtocolStruct.FrameHeader.size + header.uSize + ProtocolStruct.FlashWriteHeader.size];
        ObjectHelper.ConvertObjectToBytes(header).CopyTo(sndBytes, 0);
        payloadBytes.CopyTo(sndBytes, ProtocolStruct.FrameHeader.size);
        ObjectHelper.ConvertObjectToBytes(trailer).CopyTo(sndBytes, ProtocolStruct.FrameHeader.size + header.uSize);

        sndBytes = XorAndReplaceBytes(sndBytes, ProtocolStruct.FrameHeader.size, header.uSize + 2);
        #endregion

        return RadioSerialPort.getSerialPort().SendData(sndBytes, true, 3000);
    }

    public static bool serialPortRead(ushort uAddr, int iSize, uint timeStamp)
    {
        ProtocolStruct.ContactNamePacket packet = new ProtocolStruct.ContactNamePacket();
        packet.gsAddr.uAddr0 = 1307;
        packet.gsAddr.uSize = ProtocolStruct.ContactNamePacket.size;
        packet.uAddr = uAddr;
        // The cast keeps only the low 8 bits, so requested sizes must stay within 0–255.
        packet.iSize = (byte)iSize;
        packet.timeStamp = timeStamp;
        ProtocolStruct.FrameHeader header;
        header.HeaderByte0 = ProtocolStruct.MarkAB;
        header.HeaderByte1 = ProtocolStruct.MarkCD;
        header.uSize = 12;
        ProtocolStruct.FlashWriteHeader trailer;
        trailer.HeaderByte0 = ProtocolStruct.MarkDC;
        trailer.HeaderByte1 = ProtocolStruct.MarkBA;
        #region Xor encrypt
        byte[] payloadBytes = ObjectHelper.ConvertObjectToBytes(packet);
        trailer.uCrc16 = Utils.crc16(payloadBytes);

        byte[] sndBytes = new byte[ProtocolStruct.FrameHeader.size + header.uSize + ProtocolStruct.FlashWriteHeader.size];
        ObjectHelper.ConvertObjectToBytes(header).CopyTo(sndBytes, 0);
        payloadBytes.CopyTo(sndBytes, ProtocolStruct.FrameHeader.size);
        ObjectHelper.ConvertObjectToBytes(trailer).CopyTo(sndBytes, ProtocolStruct.FrameHeader.size + header.uSize);

        sndBytes = XorAndReplaceBytes(sndBytes, ProtocolStruct.FrameHeader.size, header.uSize + 2);
        #endregion

        return RadioSerialPort.getSerialPort().SendData(sndBytes, true, 3000);
    }

    public static bool firmwareWrite(ushort uAddr, Byte[] inputBytes, int inputSize, uint uTimeStamp, bool bFlag)
    {
        // A write is sent only when inputSize is a multiple of 8 and at most PacketDataSize;
        // otherwise the method returns false and sends nothing. A size of 0 passes the check.
        if (inputSize % 8 == 0 && inputSize <= ProtocolStruct.PacketDataSize)
        {
            ProtocolStruct.ContactNumberPacket packet;
            packet.gsAddr.uAddr0 = 1309;
            // The inner size counts the packet fields plus the data, and the frame size adds the
            // address header, so both grow with inputSize.
            packet.gsAddr.uSize = (ushort)(ProtocolStruct.ContactNumberPacket.size + inputSize);
            packet.uAddr = uAddr;
            packet.bSize = (byte)inputSize;
            // bFlag travels in the Reserved byte as 1 or 0.
            packet.Reserved = (byte)(bFlag ? 1 : 0);
            packet.uTimeStamp = uTimeStamp;
            ProtocolStruct.FrameHeader header;
            header.HeaderByte0 = ProtocolStruct.MarkAB;
            header.HeaderByte1 = ProtocolStruct.MarkCD;
            header.uSize = (ushort)(ProtocolStruct.AddrHeader.size + packet.gsAddr.uSize);
            ProtocolStruct.FlashWriteHeader trailer;
            trailer.HeaderByte0 = ProtocolStruct.MarkDC;
            trailer.HeaderByte1 = ProtocolStruct.MarkBA;


            #region Xor encrypt
            byte[] dataBytes = new byte[ProtocolStruct.AddrHeader.size + packet.gsAddr.uSize];
            ObjectHelper.ConvertObjectToBytes(packet).CopyTo(dataBytes, 0);
            // The data goes right after the first 12 bytes of the serialized packet. inputBytes is
            // copied whole, and CopyTo throws ArgumentException if it is longer than the space
            // left after offset 12.
            inputBytes.CopyTo(dataBytes, 12);
            // Here the CRC covers the packet fields and the data together, taken before any XOR.
            trailer.uCrc16 = Utils.crc16(dataBytes);

            byte[] sndBytes = new byte[ProtocolStruct.FrameHeader.size + header.uSize + ProtocolStruct.FlashWriteHeader.size];
            ObjectHelper.ConvertObjectToBytes(header).CopyTo(sndBytes, 0);
            dataBytes.CopyTo(sndBytes, ProtocolStruct.FrameHeader.size);
            ObjectHelper.ConvertObjectToBytes(trailer).CopyTo(sndBytes, ProtocolStruct.FrameHeader.size + header.uSize);

            sndBytes = XorAndReplaceBytes(sndBytes, ProtocolStruct.FrameHeader.size, header.uSize + 2);
            #endregion

            return RadioSerialPort.getSerialPort().SendData(sndBytes, true, 3000);
        }

        return false;
    }

    public static bool serialPortSendWithoutReply()
    {
        // Uses the same framing with a packet that holds only its address fields; the send call
        // passes false and 0 where the other commands pass true and 3000.
        ProtocolStruct.AmpTemperaturePacket packet;
        packet.gsAddr.uAddr0 = 1501;
        packet.gsAddr.uSize = ProtocolStruct.AmpTemperaturePacket.size;
        ProtocolStruct.FrameHeader header;
        header.HeaderByte0 = ProtocolStruct.MarkAB;
        header.HeaderByte1 = ProtocolStruct.MarkCD;
        header.uSize = 4;
        ProtocolStruct.FlashWriteHeader trailer;
        trailer.HeaderByte0 = ProtocolStruct.MarkDC;
        trailer.HeaderByte1 = ProtocolStruct.MarkBA;
        #region Xor encrypt
        byte[] payloadBytes = ObjectHelper.ConvertObjectToBytes(packet);
        trailer.uCrc16 = Utils.crc16(payloadBytes);

        byte[] sndBytes = new byte[ProtocolStruct.FrameHeader.size + header.uSize + ProtocolStruct.FlashWriteHeader.size];
        ObjectHelper.ConvertObjectToBytes(header).CopyTo(sndBytes, 0);
        payloadBytes.CopyTo(sndBytes, ProtocolStruct.FrameHeader.size);
        ObjectHelper.ConvertObjectToBytes(trailer).CopyTo(sndBytes, ProtocolStruct.FrameHeader.size + header.uSize);

        sndBytes = XorAndReplaceBytes(sndBytes, ProtocolStruct.FrameHeader.size, header.uSize + 2);
        #endregion

        return RadioSerialPort.getSerialPort().SendData(sndBytes, false, 0);
    }

    /// <summary>
    /// Returns the first startIndex bytes unchanged, followed by the XOR-transformed iSize bytes
    /// that come after them; everything beyond that is dropped. For example, a 12-byte input with
    /// iSize 6 and startIndex 4 gives 10 bytes. The arguments are in the order (iSize, startIndex),
    /// the reverse of XorAndReplaceBytes.
    /// </summary>
    public static byte[] XorAndTruncateBytes(byte[] bInput, int iSize, int startIndex)
    {
        byte[] bxorCrypt = new byte[iSize];
        Array.Copy(bInput, startIndex, bxorCrypt, 0, iSize);
        Utils.xorCrypt(ref bxorCrypt);
        byte[] bTruncatedBytes = new byte[startIndex + iSize];
        Array.Copy(bInput, 0, bTruncatedBytes, 0, startIndex);
        Array.Copy(bxorCrypt, 0, bTruncatedBytes, startIndex, iSize);

        return bTruncatedBytes;
    }
    /// <summary>
    /// Returns a new array of the same length in which only the bytes from startIndex to startIndex
    /// + iSize - 1 pass through Utils.xorCrypt; the input array is not written. In the frame
    /// builders this range covers the payload and CRC but not the header or end markers.
    /// </summary>
    public static byte[] XorAndReplaceBytes(byte[] bInput, int startIndex, int iSize)
    {

        Byte[] bxorCrypt = new Byte[iSize];

        Array.Copy(bInput, startIndex, bxorCrypt, 0, iSize);

        Utils.xorCrypt(ref bxorCrypt);

        Byte[] bReplacedXorBytes = new Byte[bInput.Length];

        Array.Copy(bInput, 0, bReplacedXorBytes, 0, startIndex);
        Array.Copy(bxorCrypt, 0, bReplacedXorBytes, startIndex, iSize);
        Array.Copy(bInput, startIndex + iSize, bReplacedXorBytes, startIndex + iSize, bInput.Length - (startIndex + iSize));

        return bReplacedXorBytes;
    }

    /// <summary>
    /// Joins the values with '|' and drops the final separator, so [3, 17, 42] gives "3|17|42" and
    /// an empty list gives an empty string. StringToList reverses this.
    /// </summary>
    public static string ListToString(List<int> lsInput)
    {
        StringBuilder sb = new StringBuilder();
        if (lsInput.Count > 0)
        {
            for (int i = 0; i < lsInput.Count; i++)
            {
                sb.Append(lsInput[i].ToString()).Append("|");
            }
            return sb.ToString().Substring(0, sb.ToString().Length - 1);
        }

        return string.Empty;
    }
    public static List<int> StringToList(string sInput)
    {
        List<int> lsRes = new List<int>();

        // Empty pieces are dropped, so the "" of an empty list gives an empty list.
        string[] sItems = sInput.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < sItems.Length; i++)
        {
            // int.Parse throws FormatException on a non-numeric piece, so the input should come
            // from ListToString or follow the same form.
            lsRes.Add(int.Parse(sItems[i]));
        }
        return lsRes;
    }
}
