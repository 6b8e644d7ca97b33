/*
 * Saves a RadioConfig to an XML settings file and rebuilds a RadioConfig from such a file.
 * exportCXF writes one DevicePara root with its sections in a fixed order: KeyPress, Comm, DTMF,
 * Contacts, Channels_MR, Channels_VFO, FMFreqs, ScanLists, and Advance when App.showAdvancePara is
 * set. importCXF finds the same element names again by XPath. Channels, FM frequencies and scan
 * lists carry a 0-based index attribute, so export can skip empty slots and import can put each
 * entry back in its fixed-size slot. The DocVersion attribute written by export lets import skip
 * fields that older files lack.
 */
using PELLALIN.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Linq;

/// <summary>
/// Holds no fields; each method builds its own XmlDocument, so one instance can run any number of
/// exports and imports.
/// </summary>
public class CxfFile
{
    /// <summary>
    /// Builds the whole document in memory and writes it to spath with one Save at the end, so no
    /// file is written if a getter throws earlier. Returns true once Save completes; a Save failure
    /// comes out as an exception rather than as false. Every section is written even when its list
    /// is empty, which gives an empty element that import reads as zero entries.
    /// </summary>
    public bool exportCXF(RadioConfig radio, string spath)
    {
        //精简配置
        XmlDocument doc = new XmlDocument();

        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
        // The document is still empty here, so root is null, and InsertBefore with a null
        // reference node appends the declaration as the first child. DevicePara, appended next,
        // then becomes the document element.
        XmlElement root = doc.DocumentElement;
        //设置根结点前插入
        doc.InsertBefore(xmldecl, root);

        //添加文件打开属性
        XmlAttribute attribute10 = doc.CreateAttribute("DocVersion");
        // Import gates Language on a version above 4, the Prohit fields above 3, Advance above 2
        // and AccessPwd above 1. Any new element that older files lack needs a new value here and
        // a matching gate in importCXF.
        attribute10.InnerText = "5";//配置文件版本号,v1.0max=1,v1.1--2(新增访问密码),v1.2--3(新增advance),v1.3--4,v1.4--5(新增language)

        //写入结点本值
        XmlElement Device = doc.CreateElement("DevicePara");
        Device.Attributes.Append(attribute10);
        // Sections are appended to Device in a fixed order, but import finds each one by its XPath
        // path, not by position, so reading does not depend on this order.
        doc.AppendChild(Device);

        // Key values are written with the default ToString and read back with int.Parse, so these
        // fields must stay integers for the round trip to work.
        XmlElement KeyPress = doc.CreateElement("KeyPress");

        XmlElement xe1 = doc.CreateElement("Key1ShortPress");
        xe1.InnerText = radio.gsKeySwitch.Key1Short.ToString();
        KeyPress.AppendChild(xe1);

        XmlElement xe2 = doc.CreateElement("Key1LongPress");
        xe2.InnerText = radio.gsKeySwitch.Key1Long.ToString();
        KeyPress.AppendChild(xe2);

        XmlElement xe3 = doc.CreateElement("Key2ShortPress");
        xe3.InnerText = radio.gsKeySwitch.Key2Short.ToString();
        KeyPress.AppendChild(xe3);

        XmlElement xe4 = doc.CreateElement("Key2LongPress");
        xe4.InnerText = radio.gsKeySwitch.Key2Long.ToString();
        KeyPress.AppendChild(xe4);

        Device.AppendChild(KeyPress);

        //通信参数
        XmlElement Comm = doc.CreateElement("Comm");

        XmlElement xe11 = doc.CreateElement("MaxTalkTime");
        // Element names do not always match field names: inudPressTime is stored as MaxTalkTime.
        // Import maps by element name, so renaming an element here needs the same change in
        // importCXF.
        xe11.InnerText = radio.gsCommSetting.inudPressTime.ToString();
        Comm.AppendChild(xe11);

        XmlElement xe12 = doc.CreateElement("BackLight");
        xe12.InnerText = radio.gsCommSetting.iBackLight.ToString();
        Comm.AppendChild(xe12);

        XmlElement xe13 = doc.CreateElement("ChanDisplayFlag");
        xe13.InnerText = radio.gsCommSetting.iChanDisplayFlag.ToString();
        Comm.AppendChild(xe13);

        XmlElement xe14 = doc.CreateElement("PowerSave");
        xe14.InnerText = radio.gsCommSetting.iPowerSave.ToString();
        Comm.AppendChild(xe14);

        XmlElement xe15 = doc.CreateElement("TailToneFlag");
        xe15.InnerText = radio.gsCommSetting.iTailToneFlag.ToString();
        Comm.AppendChild(xe15);

        XmlElement xe16 = doc.CreateElement("VFOFlag");
        xe16.InnerText = radio.gsCommSetting.iVFOFlag.ToString();
        Comm.AppendChild(xe16);

        XmlElement xe17 = doc.CreateElement("VoxLevel");
        xe17.InnerText = radio.gsCommSetting.iVoxLevel.ToString();
        Comm.AppendChild(xe17);


        XmlElement xe18 = doc.CreateElement("FastCallChannel");
        xe18.InnerText = radio.gsCommSetting.iFastCallChannel.ToString();
        Comm.AppendChild(xe18);

        XmlElement xe19 = doc.CreateElement("MicSensitiveLevel");
        xe19.InnerText = radio.gsCommSetting.iMicSensitive.ToString();
        Comm.AppendChild(xe19);

        XmlElement xe20 = doc.CreateElement("DoubleWaitFlag");
        xe20.InnerText = radio.gsCommSetting.iDoubleWait.ToString();
        Comm.AppendChild(xe20);

        XmlElement xe21 = doc.CreateElement("SQLLevel");
        xe21.InnerText = radio.gsCommSetting.iSQLLevel.ToString();
        Comm.AppendChild(xe21);

        XmlElement xe22 = doc.CreateElement("BandDiffRxTx");
        xe22.InnerText = radio.gsCommSetting.iBandDiffRxTx.ToString();
        Comm.AppendChild(xe22);

        XmlElement xe23 = doc.CreateElement("KeyToneFlag");
        xe23.InnerText = radio.gsCommSetting.iKeyTone.ToString();
        Comm.AppendChild(xe23);

        // Language is always written, but import reads it only when DocVersion is above 4, so
        // files written with a lower version keep the RadioConfig default.
        XmlElement xe24 = doc.CreateElement("Language");
        xe24.InnerText = radio.gsCommSetting.iLanguage.ToString();
        Comm.AppendChild(xe24);

        XmlElement xe25 = doc.CreateElement("BeepFlag");
        xe25.InnerText = radio.gsCommSetting.ibBeepFlag.ToString();
        Comm.AppendChild(xe25);

        XmlElement xe26 = doc.CreateElement("AutoKeyLock");
        xe26.InnerText = radio.gsCommSetting.iAutoKeyLock.ToString();
        Comm.AppendChild(xe26);

        XmlElement xe27 = doc.CreateElement("ScanRestore");
        xe27.InnerText = radio.gsCommSetting.iScanRestore.ToString();
        Comm.AppendChild(xe27);

        XmlElement xe28 = doc.CreateElement("WelcomeDisplay");
        xe28.InnerText = radio.gsCommSetting.iWelcomeDisplay.ToString();
        Comm.AppendChild(xe28);

        XmlElement xe29 = doc.CreateElement("AlarmType");
        xe29.InnerText = radio.gsCommSetting.iAlarmType.ToString();
        Comm.AppendChild(xe29);

        XmlElement xe30 = doc.CreateElement("OverTone");
        xe30.InnerText = radio.gsCommSetting.iOverTone.ToString();
        Comm.AppendChild(xe30);

        XmlElement xe31 = doc.CreateElement("ToneClearFlag");
        xe31.InnerText = radio.gsCommSetting.iToneClearFlag.ToString();
        Comm.AppendChild(xe31);

        XmlElement xe32 = doc.CreateElement("LogoStr1");
        // Logo strings are written as they are, while import trims the text, so leading or
        // trailing spaces are lost on a round trip.
        xe32.InnerText = radio.gsCommSetting.sLogoStr1;
        Comm.AppendChild(xe32);

        XmlElement xe33 = doc.CreateElement("LogoStr2");
        xe33.InnerText = radio.gsCommSetting.sLogoStr2;
        Comm.AppendChild(xe33);

        XmlElement xe34 = doc.CreateElement("AllowKill");
        // bKillDecode is a bool, so it is stored as True or False, text that bool.Parse accepts on
        // import.
        xe34.InnerText = radio.gsCommSetting.bKillDecode.ToString();
        Comm.AppendChild(xe34);

        XmlElement xe35 = doc.CreateElement("NOAAScanFlag");
        xe35.InnerText = radio.gsCommSetting.iNOAAScanFlag.ToString();
        Comm.AppendChild(xe35);

        XmlElement xe36 = doc.CreateElement("AccessPwd");
        // The password is stored only in its encrypted form. importCXF passes the text to
        // DecryptWithDES with a key string, and that key must stay the same as the one used here
        // for stored values to decrypt.
        xe36.InnerText = Utils.EncryptWithDES(radio.gsCommSetting.sAccessPwd, "CHANGEME");
        Comm.AppendChild(xe36);

        Device.AppendChild(Comm);

        //DTMF
        XmlElement DTMF = doc.CreateElement("DTMF");

        // The number fields in this section are strings and go through as raw text in both
        // directions; only the timing and flag fields further down are parsed as integers on
        // import.
        XmlElement xe51 = doc.CreateElement("LocalNo");
        xe51.InnerText = radio.gsDTMFSetting.txtLocalDTMFNo;
        DTMF.AppendChild(xe51);

        XmlElement xe52 = doc.CreateElement("KillNo");
        xe52.InnerText = radio.gsDTMFSetting.txtKillNo;
        DTMF.AppendChild(xe52);

        XmlElement xe53 = doc.CreateElement("ActiveNo");
        xe53.InnerText = radio.gsDTMFSetting.txtActiveNo;
        DTMF.AppendChild(xe53);

        XmlElement xe5 = doc.CreateElement("SeparatorNo");
        xe5.InnerText = radio.gsDTMFSetting.SeparatorNo;
        DTMF.AppendChild(xe5);

        XmlElement xe56 = doc.CreateElement("GroupNo");
        xe56.InnerText = radio.gsDTMFSetting.GroupNo;
        DTMF.AppendChild(xe56);

        XmlElement xe54 = doc.CreateElement("ResetTimeLen");
        xe54.InnerText = radio.gsDTMFSetting.nudResetTimeLen.ToString();
        DTMF.AppendChild(xe54);

        XmlElement xe55 = doc.CreateElement("DecodeRsp");
        xe55.InnerText = radio.gsDTMFSetting.DecodeRsp.ToString();
        DTMF.AppendChild(xe55);

        XmlElement xe57 = doc.CreateElement("UpCode");
        xe57.InnerText = radio.gsDTMFSetting.txtUpCode;
        DTMF.AppendChild(xe57);

        XmlElement xe58 = doc.CreateElement("DownCode");
        xe58.InnerText = radio.gsDTMFSetting.txtDownCode;
        DTMF.AppendChild(xe58);

        XmlElement xe59 = doc.CreateElement("SideTone");
        xe59.InnerText = radio.gsDTMFSetting.iSideTone.ToString();
        DTMF.AppendChild(xe59);

        XmlElement xe40 = doc.CreateElement("BeforehandTime");
        xe40.InnerText = radio.gsDTMFSetting.nudBeforehandTime.ToString();
        DTMF.AppendChild(xe40);

        XmlElement xe41 = doc.CreateElement("FirstCodeTime");
        xe41.InnerText = radio.gsDTMFSetting.nudFirstCodeTime.ToString();
        DTMF.AppendChild(xe41);

        XmlElement xe42 = doc.CreateElement("StarCodeTime");
        xe42.InnerText = radio.gsDTMFSetting.nudStarCodeTime.ToString();
        DTMF.AppendChild(xe42);

        XmlElement xe43 = doc.CreateElement("CodeTime");
        xe43.InnerText = radio.gsDTMFSetting.nudCodeTime.ToString();
        DTMF.AppendChild(xe43);


        XmlElement xe44 = doc.CreateElement("CodeInterval");
        xe44.InnerText = radio.gsDTMFSetting.nudCodeInterval.ToString();
        DTMF.AppendChild(xe44);

        Device.AppendChild(DTMF);

        //联系人
        XmlElement Contacts = doc.CreateElement("Contacts");

        XmlElement xe61;
        XmlElement xe62;
        XmlElement xe63;
        // Writes one Contact element per list entry in list order; import rebuilds the list in
        // document order, so the order of the entries is kept.
        foreach (var item in radio.listContactDTMF)
        {
            xe61 = doc.CreateElement("Contact");

            xe62 = doc.CreateElement("DTMFName");
            xe62.InnerText = item.DTMFName;
            xe61.AppendChild(xe62);

            xe63 = doc.CreateElement("DTMFCode");
            xe63.InnerText = item.DTMFCode;
            xe61.AppendChild(xe63);

            Contacts.AppendChild(xe61);
        }

        Device.AppendChild(Contacts);

        //模拟-数字-人工信道共200个
        XmlElement Channels_MR = doc.CreateElement("Channels_MR");
        // chanIndex counts every list position, valid or not, so it records where each channel sat
        // in listChannelMR. Example: slots 0 and 2 valid and slot 1 invalid give two Channel
        // elements with chanIndex 0 and 2. Import puts them back at positions 0 and 2 and leaves 1
        // invalid.
        int chanIndex = 0;
        foreach (ChannelForm item in radio.listChannelMR)
        {
            // Invalid slots produce no element; import recreates them as blank ChannelForm
            // instances with isChanlValid false.
            if (item.isChanlValid)
            {
                XmlElement Channel = doc.CreateElement("Channel");
                Channel.SetAttribute("Name", item.ChanName);
                Channel.SetAttribute("chanIndex", chanIndex.ToString()); //0-based

                XmlElement xe71 = doc.CreateElement("BandWidth");
                xe71.InnerText = item.BandWidth.ToString();
                Channel.AppendChild(xe71);

                XmlElement xe72 = doc.CreateElement("TxFreq");
                // Frequencies use the invariant culture, so the decimal separator is always a
                // period. For example, 438.5 is written as 438.5 even under a locale that uses a
                // comma, and import parses with the same culture.
                xe72.InnerText = item.dTxFreq.ToString(CultureInfo.InvariantCulture);
                Channel.AppendChild(xe72);

                XmlElement xe73 = doc.CreateElement("RxFreq");
                xe73.InnerText = item.dRxFreq.ToString(CultureInfo.InvariantCulture);
                Channel.AppendChild(xe73);

                XmlElement xe74 = doc.CreateElement("TxPowerLevel");
                xe74.InnerText = item.TxPowerLevel.ToString();
                Channel.AppendChild(xe74);


                // The XML names AnaTxCTCFlag and AnaTxCTCIndex differ from the fields TxToneType
                // and TxTone; the pairing here must match the one in importCXF.
                XmlElement xe75 = doc.CreateElement("AnaTxCTCFlag");
                xe75.InnerText = item.TxToneType.ToString();
                Channel.AppendChild(xe75);

                XmlElement xe76 = doc.CreateElement("AnaRxCTCFlag");
                xe76.InnerText = item.RxToneType.ToString();
                Channel.AppendChild(xe76);

                XmlElement xe77 = doc.CreateElement("AnaTxCTCIndex");
                xe77.InnerText = item.TxTone.ToString();
                Channel.AppendChild(xe77);

                XmlElement xe78 = doc.CreateElement("AnaRxCTCIndex");
                xe78.InnerText = item.RxTone.ToString();
                Channel.AppendChild(xe78);

                XmlElement xe79 = doc.CreateElement("FreqStep");
                xe79.InnerText = item.FreqStep.ToString();
                Channel.AppendChild(xe79);

                XmlElement xe7a = doc.CreateElement("FreqReverseFlag");
                xe7a.InnerText = item.FreqReverse.ToString();
                Channel.AppendChild(xe7a);


                XmlElement xe7b = doc.CreateElement("EncryptFlag");
                xe7b.InnerText = item.Encypt.ToString();
                Channel.AppendChild(xe7b);

                XmlElement xe7c = doc.CreateElement("BusyNoTx");
                xe7c.InnerText = item.BusyNoTx.ToString();
                Channel.AppendChild(xe7c);

                XmlElement xe7d = doc.CreateElement("PTTIdFlag");
                xe7d.InnerText = item.PTTId.ToString();
                Channel.AppendChild(xe7d);

                XmlElement xe7e = doc.CreateElement("DTMFDecode");
                xe7e.InnerText = item.DTMFDecode.ToString();
                Channel.AppendChild(xe7e);

                XmlElement xe7f = doc.CreateElement("AMChanFlag");
                xe7f.InnerText = item.AMChan.ToString();
                Channel.AppendChild(xe7f);

                Channels_MR.AppendChild(Channel);
            }
            // The increment sits outside the validity check so that skipped slots still advance
            // the index.
            chanIndex++;
        }

        Device.AppendChild(Channels_MR);

        //模拟-数字-VFO
        XmlElement Channels_VFO = doc.CreateElement("Channels_VFO");
        // The VFO list is numbered the same way from zero, but import accepts only indexes 0 to
        // 13, so any entry past position 13 is dropped when the file is read back.
        chanIndex = 0;
        foreach (ChannelForm item in radio.listChannelVFO)
        {
            if (item.isChanlValid)
            {
                XmlElement Channel = doc.CreateElement("Channel");
                Channel.SetAttribute("Name", item.ChanName);
                Channel.SetAttribute("chanIndex", chanIndex.ToString()); //0-based

                XmlElement xe71 = doc.CreateElement("BandWidth");
                xe71.InnerText = item.BandWidth.ToString();
                Channel.AppendChild(xe71);

                XmlElement xe72 = doc.CreateElement("TxFreq");
                xe72.InnerText = item.dTxFreq.ToString(CultureInfo.InvariantCulture);
                Channel.AppendChild(xe72);

                XmlElement xe73 = doc.CreateElement("RxFreq");
                xe73.InnerText = item.dRxFreq.ToString(CultureInfo.InvariantCulture);
                Channel.AppendChild(xe73);

                XmlElement xe74 = doc.CreateElement("TxPowerLevel");
                xe74.InnerText = item.TxPowerLevel.ToString();
                Channel.AppendChild(xe74);

                XmlElement xe75 = doc.CreateElement("AnaTxCTCFlag");
                xe75.InnerText = item.TxToneType.ToString();
                Channel.AppendChild(xe75);

                XmlElement xe76 = doc.CreateElement("AnaRxCTCFlag");
                xe76.InnerText = item.RxToneType.ToString();
                Channel.AppendChild(xe76);

                XmlElement xe77 = doc.CreateElement("AnaTxCTCIndex");
                xe77.InnerText = item.TxTone.ToString();
                Channel.AppendChild(xe77);

                XmlElement xe78 = doc.CreateElement("AnaRxCTCIndex");
                xe78.InnerText = item.RxTone.ToString();
                Channel.AppendChild(xe78);

                XmlElement xe79 = doc.CreateElement("FreqStep");
                xe79.InnerText = item.FreqStep.ToString();
                Channel.AppendChild(xe79);

                XmlElement xe7a = doc.CreateElement("FreqReverseFlag");
                xe7a.InnerText = item.FreqReverse.ToString();
                Channel.AppendChild(xe7a);


                XmlElement xe7b = doc.CreateElement("EncryptFlag");
                xe7b.InnerText = item.Encypt.ToString();
                Channel.AppendChild(xe7b);

                XmlElement xe7c = doc.CreateElement("BusyNoTx");
                xe7c.InnerText = item.BusyNoTx.ToString();
                Channel.AppendChild(xe7c);

                XmlElement xe7d = doc.CreateElement("PTTIdFlag");
                xe7d.InnerText = item.PTTId.ToString();
                Channel.AppendChild(xe7d);

                XmlElement xe7e = doc.CreateElement("DTMFDecode");
                xe7e.InnerText = item.DTMFDecode.ToString();
                Channel.AppendChild(xe7e);

                XmlElement xe7f = doc.CreateElement("AMChanFlag");
                xe7f.InnerText = item.AMChan.ToString();
                Channel.AppendChild(xe7f);

                Channels_VFO.AppendChild(Channel);
            }
            chanIndex++;
        }

        Device.AppendChild(Channels_VFO);

        // fm
        XmlElement FMFreqs = doc.CreateElement("FMFreqs");

        // Loops over freqFM and reads active with the same i, so active must be at least as long
        // as freqFM. Only active entries are written, each tagged with its position: active only
        // at 0 and 3 gives two FMFreq elements with freqIndex 0 and 3.
        for (int i = 0; i < radio.gsRadioFreq.freqFM.Length; i++)
        {
            if (radio.gsRadioFreq.active[i])
            {
                XmlElement FMFreq = doc.CreateElement("FMFreq");
                FMFreq.SetAttribute("freqIndex", i.ToString()); //0-based
                FMFreq.InnerText = radio.gsRadioFreq.freqFM[i].ToString(CultureInfo.InvariantCulture);
                FMFreqs.AppendChild(FMFreq);
            }
        }

        Device.AppendChild(FMFreqs);

        //scan
        XmlElement ScanLists = doc.CreateElement("ScanLists");

        // Written once, ahead of the lists. Import reads this element without a count check, so
        // every file must carry it.
        XmlElement xe = doc.CreateElement("DefaultListIndex");
        xe.InnerText = radio.DefaultListIndex.ToString();
        ScanLists.AppendChild(xe);

        // chanIndex is reused here as the scan list position. Every list is written with no
        // validity filter, but import keeps only positions 0 and 1.
        chanIndex = 0;
        foreach (ScanItemForm item in radio.listScan)
        {
            XmlElement ScanList = doc.CreateElement("ScanList");
            ScanList.SetAttribute("Name", item.Name);
            ScanList.SetAttribute("listIndex", chanIndex.ToString()); //0-based

            xe1 = doc.CreateElement("PriChannelScanEnable");
            xe1.InnerText = item.PriScanChanEnable.ToString();
            ScanList.AppendChild(xe1);

            xe2 = doc.CreateElement("PriChannelIndex1");
            xe2.InnerText = item.PriChannel1.ToString();
            ScanList.AppendChild(xe2);

            xe3 = doc.CreateElement("PriChannelIndex2");
            xe3.InnerText = item.PriChannel2.ToString();
            ScanList.AppendChild(xe3);

            xe4 = doc.CreateElement("ChanIndexes");
            // The channel indexes are flattened to one string by RadioHelper.ListToString and
            // parsed back by RadioHelper.StringToList; import skips the parse when the text is
            // empty.
            xe4.InnerText = RadioHelper.ListToString(item.ChanIndexes);
            ScanList.AppendChild(xe4);

            ScanLists.AppendChild(ScanList);
            chanIndex++;
        }

        Device.AppendChild(ScanLists);

        // This section depends on a global flag rather than on radio. Import also checks the flag,
        // so a file written without it leaves gsAdvance at its defaults when read back.
        if (App.showAdvancePara)
        {
            XmlElement Advance = doc.CreateElement("Advance");

            XmlElement xea1 = doc.CreateElement("Tx200MFlag");
            xea1.InnerText = radio.gsAdvance.i200MTxFlag.ToString();
            Advance.AppendChild(xea1);

            XmlElement xea2 = doc.CreateElement("Tx350MFlag");
            xea2.InnerText = radio.gsAdvance.i350MTxFlag.ToString();
            Advance.AppendChild(xea2);

            XmlElement xea3 = doc.CreateElement("Tx500MFlag");
            xea3.InnerText = radio.gsAdvance.i500MTxFlag.ToString();
            Advance.AppendChild(xea3);

            XmlElement xea4 = doc.CreateElement("LimitFreqFlag");
            xea4.InnerText = radio.gsAdvance.iLimitFreqFlag.ToString();
            Advance.AppendChild(xea4);

            XmlElement xea5 = doc.CreateElement("Killed");
            xea5.InnerText = radio.gsAdvance.bKilled.ToString();
            Advance.AppendChild(xea5);

            XmlElement xea6 = doc.CreateElement("Prohit350M");
            xea6.InnerText = radio.gsAdvance.bProhit350M.ToString();
            Advance.AppendChild(xea6);

            XmlElement xea7 = doc.CreateElement("ProhitChanEncrypt");
            xea7.InnerText = radio.gsAdvance.bProhitChanEncrypt.ToString();
            Advance.AppendChild(xea7);


            Device.AppendChild(Advance);
        }

        // Save writes with the UTF-8 encoding named in the declaration and replaces any existing
        // file at spath.
        doc.Save(spath);
        return true;
    }
    /// <summary>
    /// Starts from a new RadioConfig and overwrites only what the file supplies. A section whose
    /// element is missing, checked by Count, keeps the constructor defaults. Inside a section that
    /// is present, each child read must exist: an absent child gives null and the InnerText access
    /// throws. Malformed numbers throw from int.Parse or double.Parse, and nothing is caught here,
    /// so the caller sees the exception.
    /// </summary>
    public RadioConfig importCXF(string spath)
    {
        RadioConfig radio = new RadioConfig();

        XmlDocument doc = new XmlDocument();
        // With XmlResolver set to null, Load does not fetch external resources such as a DTD or
        // external entities that the file refers to.
        doc.XmlResolver = null;
        doc.Load(spath);

        // A file with no attribute on DevicePara counts as version 1, so every version-gated field
        // is skipped.
        int docVerType = 1;
        XmlNodeList nodes = doc.SelectNodes("/DevicePara");
        // Matches only a root named DevicePara. Any other root name leaves docVerType at 1 and
        // every later section query empty.
        if (nodes.Count > 0)
        {
            // Checks only that some attribute exists; when attributes are present, one of them
            // must be DocVersion, or the indexer returns null and the read throws.
            if (nodes[0].Attributes.Count > 0)
            {
                docVerType = int.Parse(nodes[0].Attributes["DocVersion"].InnerText);
            }
        }

        //按键设置
        nodes = doc.SelectNodes("/DevicePara/KeyPress");
        // Each section follows the same pattern: if the section element exists, every listed child
        // is read from the first match; otherwise its fields keep their defaults.
        if (nodes.Count > 0)
        {
            radio.gsKeySwitch.Key1Short = int.Parse(nodes[0]["Key1ShortPress"].InnerText);
            radio.gsKeySwitch.Key1Long = int.Parse(nodes[0]["Key1LongPress"].InnerText);
            radio.gsKeySwitch.Key2Short = int.Parse(nodes[0]["Key2ShortPress"].InnerText);
            radio.gsKeySwitch.Key2Long = int.Parse(nodes[0]["Key2LongPress"].InnerText);
        }
        //通信参数
        nodes = doc.SelectNodes("/DevicePara/Comm");
        if (nodes.Count > 0)
        {
            radio.gsCommSetting.inudPressTime = int.Parse(nodes[0]["MaxTalkTime"].InnerText);
            radio.gsCommSetting.iPowerSave = int.Parse(nodes[0]["PowerSave"].InnerText);
            radio.gsCommSetting.iBackLight = int.Parse(nodes[0]["BackLight"].InnerText);
            radio.gsCommSetting.iChanDisplayFlag = int.Parse(nodes[0]["ChanDisplayFlag"].InnerText);
            radio.gsCommSetting.iTailToneFlag = int.Parse(nodes[0]["TailToneFlag"].InnerText);
            radio.gsCommSetting.iVFOFlag = int.Parse(nodes[0]["VFOFlag"].InnerText);
            radio.gsCommSetting.iVoxLevel = int.Parse(nodes[0]["VoxLevel"].InnerText);

            radio.gsCommSetting.iFastCallChannel = int.Parse(nodes[0]["FastCallChannel"].InnerText);
            radio.gsCommSetting.iMicSensitive = int.Parse(nodes[0]["MicSensitiveLevel"].InnerText);
            radio.gsCommSetting.iDoubleWait = int.Parse(nodes[0]["DoubleWaitFlag"].InnerText);
            radio.gsCommSetting.iSQLLevel = int.Parse(nodes[0]["SQLLevel"].InnerText);
            radio.gsCommSetting.iBandDiffRxTx = int.Parse(nodes[0]["BandDiffRxTx"].InnerText);
            radio.gsCommSetting.iKeyTone = int.Parse(nodes[0]["KeyToneFlag"].InnerText);

            // Language exists only from DocVersion 5, so older files leave iLanguage at its
            // default.
            if(docVerType>4)
                radio.gsCommSetting.iLanguage = int.Parse(nodes[0]["Language"].InnerText);

            radio.gsCommSetting.ibBeepFlag = int.Parse(nodes[0]["BeepFlag"].InnerText);
            radio.gsCommSetting.iAutoKeyLock = int.Parse(nodes[0]["AutoKeyLock"].InnerText);
            radio.gsCommSetting.iScanRestore = int.Parse(nodes[0]["ScanRestore"].InnerText);
            radio.gsCommSetting.iWelcomeDisplay = int.Parse(nodes[0]["WelcomeDisplay"].InnerText);
            radio.gsCommSetting.iAlarmType = int.Parse(nodes[0]["AlarmType"].InnerText);
            radio.gsCommSetting.iOverTone = int.Parse(nodes[0]["OverTone"].InnerText);
            radio.gsCommSetting.iToneClearFlag = int.Parse(nodes[0]["ToneClearFlag"].InnerText);
            radio.gsCommSetting.sLogoStr1 = nodes[0]["LogoStr1"].InnerText.Trim();
            radio.gsCommSetting.sLogoStr2 = nodes[0]["LogoStr2"].InnerText.Trim();
            // AllowKill must hold True or False text. bool.Parse ignores case but throws on
            // anything else, such as 0 or 1.
            radio.gsCommSetting.bKillDecode = bool.Parse(nodes[0]["AllowKill"].InnerText);
            radio.gsCommSetting.iNOAAScanFlag = int.Parse(nodes[0]["NOAAScanFlag"].InnerText);

            // AccessPwd exists from DocVersion 2 on; version 1 files get an empty password rather
            // than the default. The trimmed text goes to DecryptWithDES with the same key string
            // that exportCXF uses.
            if (docVerType > 1)
                radio.gsCommSetting.sAccessPwd = Utils.DecryptWithDES(nodes[0]["AccessPwd"].InnerText.Trim(), "CHANGEME");
            else
                radio.gsCommSetting.sAccessPwd = string.Empty;

        }
        //DTMF
        nodes = doc.SelectNodes("/DevicePara/DTMF");
        if (nodes.Count > 0)
        {
            radio.gsDTMFSetting.txtLocalDTMFNo = nodes[0]["LocalNo"].InnerText;
            radio.gsDTMFSetting.txtKillNo = nodes[0]["KillNo"].InnerText;
            radio.gsDTMFSetting.txtActiveNo = nodes[0]["ActiveNo"].InnerText;
            radio.gsDTMFSetting.SeparatorNo = nodes[0]["SeparatorNo"].InnerText;
            radio.gsDTMFSetting.GroupNo = nodes[0]["GroupNo"].InnerText;
            radio.gsDTMFSetting.nudResetTimeLen = int.Parse(nodes[0]["ResetTimeLen"].InnerText);
            radio.gsDTMFSetting.DecodeRsp = int.Parse(nodes[0]["DecodeRsp"].InnerText);
            radio.gsDTMFSetting.txtUpCode = nodes[0]["UpCode"].InnerText;
            radio.gsDTMFSetting.txtDownCode = nodes[0]["DownCode"].InnerText;
            radio.gsDTMFSetting.iSideTone = int.Parse(nodes[0]["SideTone"].InnerText);
            radio.gsDTMFSetting.nudBeforehandTime = int.Parse(nodes[0]["BeforehandTime"].InnerText);
            radio.gsDTMFSetting.nudFirstCodeTime = int.Parse(nodes[0]["FirstCodeTime"].InnerText);
            radio.gsDTMFSetting.nudStarCodeTime = int.Parse(nodes[0]["StarCodeTime"].InnerText);
            radio.gsDTMFSetting.nudCodeTime = int.Parse(nodes[0]["CodeTime"].InnerText);
            radio.gsDTMFSetting.nudCodeInterval = int.Parse(nodes[0]["CodeInterval"].InnerText);

        }

        //联系人
        nodes = doc.SelectNodes("/DevicePara/Contacts/Contact");
        // The list is replaced rather than appended to, so a file with no Contact elements gives
        // an empty list.
        radio.listContactDTMF = new List<ContactDTMFForm>();
        for (int i = 0; i < nodes.Count; i++)
        {
            radio.listContactDTMF.Add(new ContactDTMFForm()
            {
                DTMFName = nodes[i]["DTMFName"].InnerText,
                DTMFCode = nodes[i]["DTMFCode"].InnerText,
                
            });
        }


        //MR-200
        ChannelForm[] arrChannel = new ChannelForm[ProtocolStruct.ChannelCount];
        // Fills every slot with an invalid channel so that positions missing from the file still
        // exist in the list. The result always has ProtocolStruct.ChannelCount entries, however
        // many Channel elements the file holds.
        for (int i = 0; i < ProtocolStruct.ChannelCount; i++)
        {
            arrChannel[i] = new ChannelForm();
            arrChannel[i].isChanlValid = false;
        }
        nodes = doc.SelectNodes("/DevicePara/Channels_MR/Channel");
        foreach (XmlNode node in nodes)
        {
            // Indexes out of range are skipped without error. A repeated index overwrites the same
            // slot, so the last element with that index wins.
            int chanIndex = int.Parse(node.Attributes["chanIndex"].InnerText);
            if (chanIndex >= 0 && chanIndex < ProtocolStruct.ChannelCount)
            {
                arrChannel[chanIndex].isChanlValid = true;
                // The name is taken from the attribute's Value as it is, without trimming.
                arrChannel[chanIndex].ChanName = node.Attributes["Name"].Value;

                arrChannel[chanIndex].BandWidth = int.Parse(node["BandWidth"].InnerText);
                arrChannel[chanIndex].dTxFreq = double.Parse(node["TxFreq"].InnerText, CultureInfo.InvariantCulture);
                arrChannel[chanIndex].dRxFreq = double.Parse(node["RxFreq"].InnerText, CultureInfo.InvariantCulture);
                arrChannel[chanIndex].TxPowerLevel = int.Parse(node["TxPowerLevel"].InnerText);

                arrChannel[chanIndex].TxToneType = int.Parse(node["AnaTxCTCFlag"].InnerText);
                arrChannel[chanIndex].RxToneType = int.Parse(node["AnaRxCTCFlag"].InnerText);
                arrChannel[chanIndex].TxTone = int.Parse(node["AnaTxCTCIndex"].InnerText);
                arrChannel[chanIndex].RxTone = int.Parse(node["AnaRxCTCIndex"].InnerText);
                arrChannel[chanIndex].FreqStep = int.Parse(node["FreqStep"].InnerText);
                arrChannel[chanIndex].FreqReverse = int.Parse(node["FreqReverseFlag"].InnerText);

                arrChannel[chanIndex].Encypt = int.Parse(node["EncryptFlag"].InnerText);
                arrChannel[chanIndex].BusyNoTx = int.Parse(node["BusyNoTx"].InnerText);
                arrChannel[chanIndex].PTTId = int.Parse(node["PTTIdFlag"].InnerText);

                arrChannel[chanIndex].DTMFDecode = int.Parse(node["DTMFDecode"].InnerText);
                arrChannel[chanIndex].AMChan = int.Parse(node["AMChanFlag"].InnerText);
            }
        }
        // The list length is set by the array size above, not by the number of channels in the
        // file.
        radio.listChannelMR = arrChannel.ToList();

        //vfo
        arrChannel = new ChannelForm[14];
        // The VFO list has a fixed 14 slots, filled with invalid placeholders just like the MR
        // list; file indexes of 14 and above are ignored.
        for (int i = 0; i < 14; i++)
        {
            arrChannel[i] = new ChannelForm();
            arrChannel[i].isChanlValid = false;
        }
        nodes = doc.SelectNodes("/DevicePara/Channels_VFO/Channel");
        foreach (XmlNode node in nodes)
        {
            int chanIndex = int.Parse(node.Attributes["chanIndex"].InnerText);
            if (chanIndex >= 0 && chanIndex < 14)
            {
                arrChannel[chanIndex].isChanlValid = true;
                arrChannel[chanIndex].ChanName = node.Attributes["Name"].Value;

                arrChannel[chanIndex].BandWidth = int.Parse(node["BandWidth"].InnerText);
                arrChannel[chanIndex].dTxFreq = double.Parse(node["TxFreq"].InnerText, CultureInfo.InvariantCulture);
                arrChannel[chanIndex].dRxFreq = double.Parse(node["RxFreq"].InnerText, CultureInfo.InvariantCulture);
                arrChannel[chanIndex].TxPowerLevel = int.Parse(node["TxPowerLevel"].InnerText);

                arrChannel[chanIndex].TxToneType = int.Parse(node["AnaTxCTCFlag"].InnerText);
                arrChannel[chanIndex].RxToneType = int.Parse(node["AnaRxCTCFlag"].InnerText);
                arrChannel[chanIndex].TxTone = int.Parse(node["AnaTxCTCIndex"].InnerText);
                arrChannel[chanIndex].RxTone = int.Parse(node["AnaRxCTCIndex"].InnerText);
                arrChannel[chanIndex].FreqStep = int.Parse(node["FreqStep"].InnerText);
                arrChannel[chanIndex].FreqReverse = int.Parse(node["FreqReverseFlag"].InnerText);

                arrChannel[chanIndex].Encypt = int.Parse(node["EncryptFlag"].InnerText);
                arrChannel[chanIndex].BusyNoTx = int.Parse(node["BusyNoTx"].InnerText);
                arrChannel[chanIndex].PTTId = int.Parse(node["PTTIdFlag"].InnerText);

                arrChannel[chanIndex].DTMFDecode = int.Parse(node["DTMFDecode"].InnerText);
                arrChannel[chanIndex].AMChan = int.Parse(node["AMChanFlag"].InnerText);
            }
        }
        radio.listChannelVFO = arrChannel.ToList();

        //fm
        radio.gsRadioFreq.active = new bool[FirmwareConfig.FmFreqCount];
        // Both arrays are sized by FirmwareConfig.FmFreqCount, not by the file, so they always
        // have equal length, which the export loop relies on. Positions missing from the file stay
        // false and 0.0.
        radio.gsRadioFreq.freqFM = new double[FirmwareConfig.FmFreqCount];
        nodes = doc.SelectNodes("/DevicePara/FMFreqs/FMFreq");
        foreach (XmlNode node in nodes)
        {
            // A freqIndex outside 0 to FmFreqCount minus 1 is ignored; the text is parsed with the
            // invariant culture to match the export.
            int freqIndex = int.Parse(node.Attributes["freqIndex"].InnerText);
            if (freqIndex >= 0 && freqIndex < FirmwareConfig.FmFreqCount)
            {
                radio.gsRadioFreq.active[freqIndex] = true;
                radio.gsRadioFreq.freqFM[freqIndex] = double.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }
        }

        //scan
        nodes = doc.SelectNodes("/DevicePara/ScanLists/DefaultListIndex");
        // Read without a Count check, so a file without a DefaultListIndex element makes the
        // import throw here.
        radio.DefaultListIndex = int.Parse(nodes[0].InnerText);
        // Exactly two scan list slots are built, whatever the file contains; listIndex values
        // other than 0 and 1 are dropped by the range check below.
        ScanItemForm[] arrListScan = new ScanItemForm[2];
        for (int i = 0; i < 2; i++)
        {
            arrListScan[i].ChanIndexes = new List<int>();
        }
        nodes = doc.SelectNodes("/DevicePara/ScanLists/ScanList");
        foreach (XmlNode node in nodes)
        {
            int listIndex = int.Parse(node.Attributes["listIndex"].InnerText);
            if (listIndex >= 0 && listIndex < 2)
            {
                arrListScan[listIndex].Name = node.Attributes["Name"].Value;
                // PriChannelScanEnable must be True or False text, matching what export writes for
                // this bool.
                arrListScan[listIndex].PriScanChanEnable = bool.Parse(node["PriChannelScanEnable"].InnerText);
                arrListScan[listIndex].PriChannel1 = int.Parse(node["PriChannelIndex1"].InnerText);
                arrListScan[listIndex].PriChannel2 = int.Parse(node["PriChannelIndex2"].InnerText);
                // With empty text, the slot keeps the empty list made above instead of calling
                // StringToList.
                if (!string.IsNullOrEmpty(node["ChanIndexes"].InnerText))
                {
                    arrListScan[listIndex].ChanIndexes = RadioHelper.StringToList(node["ChanIndexes"].InnerText);
                }
            }
        }
        radio.listScan = arrListScan.ToList();

        //Advance Setting
        if (App.showAdvancePara && docVerType > 2)
        {
            // Advance is read only when the global flag is set and the file version is 3 or later.
            // Otherwise gsAdvance keeps the RadioConfig defaults, even if the file has the
            // section.
            nodes = doc.SelectNodes("/DevicePara/Advance");
            if (nodes.Count > 0)
            {
                radio.gsAdvance.i200MTxFlag = int.Parse(nodes[0]["Tx200MFlag"].InnerText);
                radio.gsAdvance.i350MTxFlag = int.Parse(nodes[0]["Tx350MFlag"].InnerText);
                radio.gsAdvance.i500MTxFlag = int.Parse(nodes[0]["Tx500MFlag"].InnerText);
                radio.gsAdvance.iLimitFreqFlag = int.Parse(nodes[0]["LimitFreqFlag"].InnerText);
                radio.gsAdvance.bKilled = bool.Parse(nodes[0]["Killed"].InnerText);
                // The two Prohit fields exist only in files of version 4 or later; older files
                // leave them at their defaults.
                if (docVerType > 3)
                {
                    radio.gsAdvance.bProhit350M = bool.Parse(nodes[0]["Prohit350M"].InnerText);
                    radio.gsAdvance.bProhitChanEncrypt = bool.Parse(nodes[0]["ProhitChanEncrypt"].InnerText);
                }

            }
        }

        // The returned config always has ChannelCount MR slots, 14 VFO slots, FmFreqCount FM
        // entries and two scan lists, whatever the file held.
        return radio;
    }
}
