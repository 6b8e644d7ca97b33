/*
 * Drives whole-configuration transfers between the application and the radio through the
 * RadioHelper serial helpers. Both directions begin with a handshake stamped with a fresh
 * App.uUnixTimestamp and ask for a password when App.bPassword is set. They then issue one request
 * per memory block and, after each, check both the helper's return value and
 * App.isDecodedResponce, which is cleared before every request. Reads land in gRadioRead through
 * decodeCommon's address routing; writes are built from open editor forms or, when none is open,
 * from gRadioConfig. A wait form shows progress, one step per request, and is hidden before the
 * final message.
 */
using PELLALIN2;
using PELLALIN.Base;
using System;
using System.IO.Ports;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using C1.Win.C1Command;


public partial class FrmMain : Form
{
    /// <summary>
    /// Reads the whole memory map into a fresh gRadioRead. Every step must succeed in order; the first
    /// failure stops the chain and gRadioConfig is left as it was. On success, parseRadio adopts gRadioRead
    /// as gRadioConfig.
    /// </summary>
    private void OnDeviceRead()
    {
        // bRet holds the latest request's result; flagError records that some stage failed and
        // decides which message is shown at the end.
        bool bRet = false;
        bool flagError = false;

        // The timestamp is taken once and sent with the handshake and with every read request of
        // this session.
        App.uUnixTimestamp = (uint)Utils.GetUnixTimestamp(DateTime.Now);

        //发送握手
        if (!RadioHelper.serialPortSendConnect(App.uUnixTimestamp))
        {
            MessageBox.Show(this, App.rm.GetString("FrmMain_ConnectFail"), App.rm.GetString("DialogTitle_Error"),
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // A failed handshake returns before the password prompt, the wait form or any change
            // to gRadioRead.
            return;
        }
        //发起鉴权
        if (App.bPassword)
        {
            // The prompt appears only when App.bPassword is set; cancelling it returns with
            // gRadioRead and gRadioConfig untouched.
            using (FrmPasswdInput pwd = new FrmPasswdInput())
            {
                if (pwd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
        }
        //清空数据
        gRadioRead = new RadioConfig();
        // decodeCommon appends records to these lists, so they start empty on every read;
        // otherwise a second read would add after the first read's records.
        gRadioRead.listChannelMR = new List<ChannelForm>();
        gRadioRead.listChannelVFO = new List<ChannelForm>();
        // These dictionaries live on App rather than on gRadioRead and receive the scan-flag and
        // name chunks; replacing them keeps entries from an earlier read out.
        App.dictListScan = new Dictionary<int, int>();
        App.dictChannels = new Dictionary<int, string>();
        // The FM arrays are sized to FirmwareConfig.FmFreqCount before the 0x0E40 block is decoded
        // into them.
        gRadioRead.gsRadioFreq.active = new bool[FirmwareConfig.FmFreqCount];
        gRadioRead.gsRadioFreq.freqFM = new double[FirmwareConfig.FmFreqCount];
        gRadioRead.listContactDTMF = new List<ContactDTMFForm>();
        // -1 stays unless the scan block at 0x0F18 supplies a default list.
        gRadioRead.DefaultListIndex = -1;
        gRadioRead.listScan = new List<ScanItemForm>();
        // Exactly two scan lists are created, the shape decodeScanListPriorities receives and
        // deviceWrite later indexes as listScan[0] and listScan[1].
        for (int i = 0; i < 2; i++)
        {
            ScanItemForm item = new ScanItemForm();
            item.ChanIndexes = new List<int>();
            gRadioRead.listScan.Add(item);
        }
        // With bAdvance false, decodeCommon routes replies by its normal address table until the
        // advanced block is requested.
        App.bAdvance = false;
        this.Cursor = Cursors.WaitCursor;
        // The bar range is 300 steps; each request below advances it by one.
        showWaitForm(true, App.rm.GetString("FrmMain_ReadPara"), 0, 300);

        int progress = 0;
        App.isDecodedResponce = false;
        // General settings and key assignments come first, because decodeCommon replaces
        // gsCommSetting from this block and the 0x0ED0 block then updates that same value by ref.
        bRet = RadioHelper.serialPortRead(0x0E70, FirmwareConfig.GCommSetting.sizeBytes, App.uUnixTimestamp);
        // progress becomes 1 while the bar is set to 0, so the following setProgress(progress++)
        // calls pass 1, 2, 3 and so on.
        progress = 1;
        setProgress(0);
        // bRet is the helper's own result and App.isDecodedResponce is set separately, so a
        // successful send without a decoded reply still fails the stage.
        if (bRet && App.isDecodedResponce)
        {
            App.isDecodedResponce = false;
            // DTMF settings at 0x0ED0, which decodeCommon hands to the decoder that also receives
            // gsCommSetting by ref.
            bRet = RadioHelper.serialPortRead(0x0ED0, FirmwareConfig.FirmwareSetting.sizeBytes, App.uUnixTimestamp);
            setProgress(progress++);
            if (bRet && App.isDecodedResponce)
            {
                // App.ichanlIndex names the first slot covered by the chunk being requested: 0 for
                // the 128 bytes at 0x0D60, then 128 for the 79 bytes at 0x0DE0, which follow
                // directly because 0x0D60 + 128 = 0x0DE0.
                App.ichanlIndex = 0;
                App.isDecodedResponce = false;
                bRet = RadioHelper.serialPortRead(0x0D60, 128, App.uUnixTimestamp);
                setProgress(progress++);
                if (bRet && App.isDecodedResponce)
                {
                    App.ichanlIndex = 128;
                    App.isDecodedResponce = false;
                    // 0x0DE0 + 79 = 0x0E2F, the exclusive end of decodeCommon's scan-flag range.
                    bRet = RadioHelper.serialPortRead(0x0DE0, 79, App.uUnixTimestamp);
                    setProgress(progress++);
                    if (bRet && App.isDecodedResponce)
                    {
                        // 25 name chunks of PacketDataSize bytes start at 0x0F50; chunk i is
                        // requested at 0x0F50 + PacketDataSize*i, and ichanlIndex becomes
                        // i*ChannelsPerBlock, the first slot it holds.
                        int chunkCount = 25;
                        App.ichanlIndex = 0;
                        for (int i = 0; i < chunkCount; i++)
                        {
                            App.ichanlIndex = i * ProtocolStruct.ChannelsPerBlock;
                            App.isDecodedResponce = false;
                            // The address is cast to ushort, so 0x0F50 plus 24 chunk widths has to
                            // stay below 0x10000.
                            bRet = RadioHelper.serialPortRead((ushort)(0x0F50 + ProtocolStruct.PacketDataSize * i), ProtocolStruct.PacketDataSize, App.uUnixTimestamp);
                            setProgress(progress++);
                            // A failed send and a send whose reply was not decoded are treated
                            // alike: flagError is set and no later chunk is requested.
                            if (bRet)
                            {
                                if (!App.isDecodedResponce)
                                {
                                    flagError = true;
                                    break;
                                }
                            }
                            else
                            {
                                flagError = true;
                                break;
                            }
                        }
                        // Each following stage runs only if every earlier stage succeeded, so a
                        // failure anywhere skips the rest of the chain.
                        if (!flagError)
                        {
                            App.ichanlIndex = 0;
                            // One MR record per request at ChannelSettingBytes*i, in slot order;
                            // decodeCommon appends each to listChannelMR, so list position matches
                            // slot number only while this order is kept.
                            for (int i = 0; i < ProtocolStruct.ChannelCount; i++)
                            {
                                App.ichanlIndex = i;
                                App.isDecodedResponce = false;
                                // The same ushort address deviceWrite uses for slot i, so reads
                                // and writes touch the same bytes.
                                bRet = RadioHelper.serialPortRead((ushort)(FirmwareConfig.ChannelSettingBytes * i), FirmwareConfig.ChannelSettingBytes, App.uUnixTimestamp);
                                setProgress(progress++);
                                if (bRet)
                                {
                                    if (!App.isDecodedResponce)
                                    {
                                        flagError = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    flagError = true;
                                    break;
                                }
                            }
                            if (!flagError)
                            {
                                App.ichanlIndex = 0;
                                // 14 VFO records follow at 0x0C80 with the same record size and
                                // are appended to listChannelVFO in order.
                                for (int i = 0; i < 14; i++)
                                {
                                    App.ichanlIndex = i;
                                    App.isDecodedResponce = false;
                                    bRet = RadioHelper.serialPortRead((ushort)(0x0C80 + FirmwareConfig.ChannelSettingBytes * i), FirmwareConfig.ChannelSettingBytes, App.uUnixTimestamp);
                                    setProgress(progress++);
                                    if (bRet)
                                    {
                                        if (!App.isDecodedResponce)
                                        {
                                            flagError = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        flagError = true;
                                        break;
                                    }
                                }
                                if (!flagError)
                                {
                                    // chunkCount is reused for two contact chunks at 0x1C00;
                                    // ichanlIndex steps by 8, so the second chunk starts at
                                    // contact 8.
                                    chunkCount = 2;
                                    App.ichanlIndex = 0;
                                    for (int i = 0; i < chunkCount; i++)
                                    {
                                        App.ichanlIndex = i * 8;
                                        App.isDecodedResponce = false;
                                        // 0x1C00 + PacketDataSize*i matches the addresses of the
                                        // two contact writes in deviceWrite.
                                        bRet = RadioHelper.serialPortRead((ushort)(0x1C00 + ProtocolStruct.PacketDataSize * i), ProtocolStruct.PacketDataSize, App.uUnixTimestamp);
                                        setProgress(progress++);
                                        if (bRet)
                                        {
                                            if (!App.isDecodedResponce)
                                            {
                                                flagError = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            flagError = true;
                                            break;
                                        }
                                    }
                                    if (!flagError)
                                    {
                                        App.isDecodedResponce = false;
                                        // FM presets at 0x0E40, decoded into the arrays sized
                                        // above.
                                        bRet = RadioHelper.serialPortRead(0x0E40, FirmwareConfig.FreqFM.sizeBytes, App.uUnixTimestamp);
                                        setProgress(progress++);
                                        if (bRet && App.isDecodedResponce)
                                        {
                                            App.isDecodedResponce = false;
                                            // The scan block is read after the membership chunks
                                            // so decodeScanListPriorities can add to the lists they built.
                                            bRet = RadioHelper.serialPortRead(0x0F18, FirmwareConfig.ScanList.size, App.uUnixTimestamp);
                                            setProgress(progress++);
                                            if (bRet && App.isDecodedResponce)
                                            {
                                                // The advanced block is requested only after the key
                                                // sequence in FrmMain_KeyPress has set
                                                // App.showAdvancePara. App.bAdvance is raised for
                                                // just this request so decodeCommon sends the 0x0F40
                                                // reply to its advanced decoder.
                                                if (App.showAdvancePara)
                                                {
                                                    App.bAdvance = true;
                                                    App.isDecodedResponce = false;
                                                    // AdvancePara.size bytes from 0x0F40, the same
                                                    // length deviceWrite sends to that address.
                                                    bRet = RadioHelper.serialPortRead(0x0F40, FirmwareConfig.AdvancePara.size, App.uUnixTimestamp);
                                                    setProgress(progress++);
                                                    if (bRet && App.isDecodedResponce)
                                                    {
                                                        App.bAdvance = false;
                                                    }
                                                    else
                                                    {
                                                        // A failed advanced read fails the whole read, even
                                                        // though every normal block arrived.
                                                        flagError = true;
                                                    }
                                                }

                                                // bAdvance is cleared on every path out of this
                                                // stage so later replies go back to the normal
                                                // table.
                                                App.bAdvance = false;
                                            }
                                            else
                                            {
                                                flagError = true;
                                            }
                                        }
                                        else
                                        {
                                            flagError = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        flagError = true;
                    }

                }
                else
                {
                    flagError = true;
                }
            }
            else
            {
                flagError = true;
            }
        }
        else
        {
            flagError = true;
        }

        // The wait form is hidden and the cursor restored before any message box, whether the read
        // succeeded or not.
        showWaitForm(false, string.Empty, 0, 0);
        this.Cursor = Cursors.Default;

        if (!flagError)
        {
            // Intended assignment: bRet takes parseRadio's result. Success adopts gRadioRead as
            // gRadioConfig, so the refresh below reads gRadioConfig.
            if (bRet = parseRadio(gRadioRead))
            {
                UpdateChildForms(gRadioConfig);
                MessageBox.Show(this, App.rm.GetString("FrmMain_ParaReadSuccess"), App.rm.GetString("DialogTitle_Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        else
        {
            // On failure gRadioRead keeps whatever was decoded so far, while gRadioConfig and the
            // editors are left as they were.
            MessageBox.Show(this, App.rm.GetString("FrmMain_ParaReadFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

    }

    /// <summary>
    /// Writes the whole configuration in a fixed order: general and keys, MR records with names,
    /// VFO records, scan flags, FM presets, DTMF, contacts, scan block, and the advanced block when
    /// enabled. Each section comes from its open form if there is one, otherwise from gRadioConfig. The
    /// first failure stops the rest. Only a full success resets the device.
    /// </summary>
    private void deviceWrite()
    {
        // bRet holds the latest request's result; flagError decides whether the closing command
        // and the success message are sent.
        bool bRet = false;
        bool flagError = false;

        // A fresh timestamp goes with the handshake and with every write of this session.
        App.uUnixTimestamp = (uint)Utils.GetUnixTimestamp(DateTime.Now);

        //发送握手
        if (!RadioHelper.serialPortSendConnect(App.uUnixTimestamp))
        {
            MessageBox.Show(this, App.rm.GetString("FrmMain_ConnectFail"), App.rm.GetString("DialogTitle_Error"),
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // A failed handshake ends the write before the password prompt or any data is sent.
            return;
        }

        if (App.bPassword)
        {
            using (FrmPasswdInput pwd = new FrmPasswdInput())
            {
                if (pwd.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the password prompt sends nothing.
                    return;
                }
            }
        }

        this.Cursor = Cursors.WaitCursor;
        // The progress range is 500 steps, one per request.
        showWaitForm(true, App.rm.GetString("FrmMain_WritePara"), 0, 500);

        int progress = 0;
        // length is reused for the clipped byte count of each text field copied below.
        int length = 0;
        // The 0x0E70 block is built in full: reserved and side-key fields get fixed filler values
        // (0, 0xFF, 0xFFFF, 0xCD, 0xCF) before the editable settings are copied in.
        FirmwareConfig.GCommSetting cs = new FirmwareConfig.GCommSetting();
        cs.Reserved4 = 0;
        cs.Reserved5 = 0xFF;
        cs.Reserved8 = 0xFF;
        cs.Reserved16 = 0;
        cs.Side1Long = 0;
        cs.Side1Short = 0xCD;
        cs.Side2Long = 0xCD;
        cs.Reserved17 = 0;
        cs.Side2Short = 0;
        cs.ToneType = 0xCF;
        cs.DoubleFreqMode = 0xCF;
        cs.TxSideTone = 0xFFFF;
        cs.Reserved24 = 0;
        cs.Reserved25 = 0;

        // PowerOnAnimation is not edited here; all four bytes are sent as 0xFF.
        cs.PowerOnAnimation = new byte[4];
        for (int i = 0; i < cs.PowerOnAnimation.Length; i++)
        {
            cs.PowerOnAnimation[i] = 0xFF;
        }

        // Reserved35, Reserved38 and Reserved43 are filled with 0xFF as well, at 4, 6 and 4 bytes.
        cs.Reserved35 = new byte[4];
        for (int i = 0; i < cs.Reserved35.Length; i++)
        {
            cs.Reserved35[i] = 0xFF;
        }

        cs.Reserved38 = new byte[6];
        for (int i = 0; i < cs.Reserved38.Length; i++)
        {
            cs.Reserved38[i] = 0xFF;
        }

        cs.Reserved42 = 0;

        cs.Reserved43 = new byte[4];
        for (int i = 0; i < cs.Reserved43.Length; i++)
        {
            cs.Reserved43[i] = 0xFF;
        }

        // An open general-settings editor is the source, so its unsaved values are sent; otherwise
        // gRadioConfig is used. Each int is narrowed by the byte cast, so iFastCallChannel -1 goes
        // out as 0xFF.
        if (FrmCommSetting.isFrmCommSettingOpen())
        {
            cs.FastCallChannel = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iFastCallChannel;
            cs.SQLLevel = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iSQLLevel;
            cs.nudPressTime = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().inudPressTime;
            cs.VoxLevel = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iVoxLevel;
            cs.MicSensitive = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iMicSensitive;
            cs.ChanDisplayFlag = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iChanDisplayFlag;
            cs.BandDiffRxTx = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iBandDiffRxTx;
            cs.PowerSave = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iPowerSave;
            cs.DoubleWait = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iDoubleWait;
            cs.BackLight = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iBackLight;
            cs.TailToneFlag = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iTailToneFlag;
            cs.VFOFlag = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iVFOFlag;
            cs.BeepFlag = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().ibBeepFlag;
            cs.ScanRestore = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iScanRestore;
            cs.AutoKeyLock = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iAutoKeyLock;
            cs.WelcomeDisplay = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iWelcomeDisplay;
            cs.KeyTone = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iKeyTone;
            cs.Language = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iLanguage;
            cs.AlarmType = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iAlarmType;
            cs.OverTone = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iOverTone;
            cs.ToneClearFlag = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iToneClearFlag;
            // Each logo string is encoded in the system default code page into a zeroed 16-byte
            // array. Shorter text leaves trailing zeros, and CopyTo throws if the text encodes to
            // more than 16 bytes.
            cs.LogoStr1 = new byte[16];
            Encoding.Default.GetBytes(FrmCommSetting.getFrmCommSetting().getCommSetting().sLogoStr1).CopyTo(cs.LogoStr1, 0);
            cs.LogoStr2 = new byte[16];
            Encoding.Default.GetBytes(FrmCommSetting.getFrmCommSetting().getCommSetting().sLogoStr2).CopyTo(cs.LogoStr2, 0);
            cs.NOAAScanFlag = (byte)FrmCommSetting.getFrmCommSetting().getCommSetting().iNOAAScanFlag;
            

            // An empty access password is sent as 0xFFFFFFFF. Otherwise the text is parsed as a
            // decimal uint, and uint.Parse throws on non-digits or values above 4294967295.
            if (string.IsNullOrEmpty(FrmCommSetting.getFrmCommSetting().getCommSetting().sAccessPwd))
            {
                cs.AccessPwd = 0xffffffff;
            }
            else
            {
                cs.AccessPwd = uint.Parse(FrmCommSetting.getFrmCommSetting().getCommSetting().sAccessPwd);
            }
        }
        else
        {
            // Same field mapping as the editor branch, read from gRadioConfig.gsCommSetting.
            cs.FastCallChannel = (byte)gRadioConfig.gsCommSetting.iFastCallChannel;
            cs.SQLLevel = (byte)gRadioConfig.gsCommSetting.iSQLLevel;
            cs.nudPressTime = (byte)gRadioConfig.gsCommSetting.inudPressTime;
            cs.VoxLevel = (byte)gRadioConfig.gsCommSetting.iVoxLevel;
            cs.MicSensitive = (byte)gRadioConfig.gsCommSetting.iMicSensitive;
            cs.ChanDisplayFlag = (byte)gRadioConfig.gsCommSetting.iChanDisplayFlag;
            cs.BandDiffRxTx = (byte)gRadioConfig.gsCommSetting.iBandDiffRxTx;
            cs.PowerSave = (byte)gRadioConfig.gsCommSetting.iPowerSave;
            cs.DoubleWait = (byte)gRadioConfig.gsCommSetting.iDoubleWait;
            cs.BackLight = (byte)gRadioConfig.gsCommSetting.iBackLight;
            cs.TailToneFlag = (byte)gRadioConfig.gsCommSetting.iTailToneFlag;
            cs.VFOFlag = (byte)gRadioConfig.gsCommSetting.iVFOFlag;
            cs.BeepFlag = (byte)gRadioConfig.gsCommSetting.ibBeepFlag;
            cs.ScanRestore = (byte)gRadioConfig.gsCommSetting.iScanRestore;
            cs.AutoKeyLock = (byte)gRadioConfig.gsCommSetting.iAutoKeyLock;
            cs.WelcomeDisplay = (byte)gRadioConfig.gsCommSetting.iWelcomeDisplay;
            cs.KeyTone = (byte)gRadioConfig.gsCommSetting.iKeyTone;
            cs.Language = (byte)gRadioConfig.gsCommSetting.iLanguage;
            cs.AlarmType = (byte)gRadioConfig.gsCommSetting.iAlarmType;
            cs.OverTone = (byte)gRadioConfig.gsCommSetting.iOverTone;
            cs.ToneClearFlag = (byte)gRadioConfig.gsCommSetting.iToneClearFlag;
            cs.LogoStr1 = new byte[16];
            Encoding.Default.GetBytes(gRadioConfig.gsCommSetting.sLogoStr1).CopyTo(cs.LogoStr1, 0);
            cs.LogoStr2 = new byte[16];
            Encoding.Default.GetBytes(gRadioConfig.gsCommSetting.sLogoStr2).CopyTo(cs.LogoStr2, 0);
            cs.NOAAScanFlag = (byte)gRadioConfig.gsCommSetting.iNOAAScanFlag;
            // Same empty-password rule as the editor branch.
            if (string.IsNullOrEmpty(gRadioConfig.gsCommSetting.sAccessPwd))
            {
                cs.AccessPwd = 0xffffffff;
            }
            else
            {
                cs.AccessPwd = uint.Parse(gRadioConfig.gsCommSetting.sAccessPwd);
            }
        }

        // Key assignments travel in the same 0x0E70 block, taken from the open key editor or else
        // from gRadioConfig.gsKeySwitch.
        if (FrmKeyswitch.IsFrmKeySwitchOpen())
        {
            cs.Key1Short = (byte)FrmKeyswitch.GetFrmKeyswitch().GetKeySwitch().Key1Short;
            cs.Key1Long = (byte)FrmKeyswitch.GetFrmKeyswitch().GetKeySwitch().Key1Long;
            cs.Key2Short = (byte)FrmKeyswitch.GetFrmKeyswitch().GetKeySwitch().Key2Short;
            cs.Key2Long = (byte)FrmKeyswitch.GetFrmKeyswitch().GetKeySwitch().Key2Long;
        }
        else
        {
            cs.Key1Short = (byte)gRadioConfig.gsKeySwitch.Key1Short;
            cs.Key1Long = (byte)gRadioConfig.gsKeySwitch.Key1Long;
            cs.Key2Short = (byte)gRadioConfig.gsKeySwitch.Key2Short;
            cs.Key2Long = (byte)gRadioConfig.gsKeySwitch.Key2Long;
        }

        App.isDecodedResponce = false;
        // The combined block goes to 0x0E70, where OnDeviceRead reads it back. This write and the
        // advanced one pass true as the last argument; every other write passes false.
        bRet = RadioHelper.firmwareWrite(0x0E70, ObjectHelper.ConvertObjectToBytes(cs), FirmwareConfig.GCommSetting.sizeBytes, App.uUnixTimestamp, true);
        setProgress(progress++);

        // Every later step sits inside this success branch, so if the first write fails nothing
        // more is sent.
        if (bRet)
        {
            if (App.isDecodedResponce)
            {

                // MR/VFO 和地址映射
                Dictionary<int, int> addrToChans = new Dictionary<int, int>();

                // addrToChans collects one value per scan-flag position: keys 0 to ChannelCount-1
                // are MR slots, and keys from ChannelCount up hold one entry per pair of VFO
                // records, with 0xFF for empty positions. MR records come from the open MR grid if
                // isValidMRs holds, otherwise from gRadioConfig.listChannelMR.
                if (FrmChannelMRs.isValidMRs())
                {
                    for (int i = 0; i < ProtocolStruct.ChannelCount; i++)
                    {
                        // Rows are converted straight from the grid, so edits not yet stored in
                        // gRadioConfig are written.
                        ChannelForm clChanForm = FrmChannelMRs.getFrmChannelMRs().GridRowToChannel(i);
                        // Only valid channels are encoded; every other slot is erased in the else
                        // branch.
                        if (clChanForm.isChanlValid)
                        {
                            FirmwareConfig.GChannelSetting clChannelSetting = new FirmwareConfig.GChannelSetting();
                            // dfreqToUint's result is divided by 10 with integer division, which
                            // drops its last digit.
                            clChannelSetting.uFreq = RadioHelper.dfreqToUint(clChanForm.dRxFreq) / 10;
                            clChannelSetting.bRxTone = (byte)clChanForm.RxTone;
                            clChannelSetting.bTxTone = (byte)clChanForm.TxTone;
                            // Tx tone type goes in the high nibble and Rx tone type in the low
                            // nibble: Tx 1 with Rx 2 gives 0x12.
                            clChannelSetting.bTxRxToneType = (byte)((clChanForm.TxToneType << 4 & 0xF0) +
                                                                    (clChanForm.RxToneType & 0x0F));
                            // dfreqCompare's result selects the offset formula: case 1 stores Tx
                            // minus Rx and case 2 Rx minus Tx, both divided by 10, and any other
                            // result stores 0. The same result goes into the low nibble of
                            // bChanFlags.
                            byte bFreqDirection = (byte)RadioHelper.dfreqCompare(clChanForm.dRxFreq, clChanForm.dTxFreq);
                            switch (bFreqDirection)
                            {
                                case 1:
                                    clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dTxFreq) -
                                                              RadioHelper.dfreqToUint(clChanForm.dRxFreq)) / 10;
                                    break;
                                case 2:
                                    clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dRxFreq) -
                                                              RadioHelper.dfreqToUint(clChanForm.dTxFreq)) / 10;
                                    break;
                                default:
                                    clChannelSetting.uFreqDiffRxTx = 0;
                                    break;
                            }
                            // AM flag in bit 4 and the dfreqCompare result in bits 0 to 3: AM on
                            // with result 2 gives 0x10 + 0x02 = 0x12.
                            clChannelSetting.bChanFlags = (byte)((clChanForm.AMChan << 4 & 0x10) +
                                                                 (bFreqDirection & 0x0F));
                            // BusyNoTx in bit 4, TxPowerLevel in bits 2-3, BandWidth in bit 1,
                            // FreqReverse in bit 0. Example: 1, 2, 1, 0 give 0x10 + 0x08 + 0x02 =
                            // 0x1A. Each part is masked, so a power level of 4 would shift to 0x10
                            // and be masked to 0.
                            clChannelSetting.bTxFlags = (byte)((clChanForm.BusyNoTx << 4 & 0x10) +
                                                               (clChanForm.TxPowerLevel << 2 & 0x0C) +
                                                               (clChanForm.BandWidth << 1 & 0x02) +
                                                               (clChanForm.FreqReverse & 0x01));
                            // PTTId in bits 1-2 and DTMFDecode in bit 0: PTTId 3 with DTMFDecode 1
                            // gives 0x06 + 0x01 = 0x07.
                            clChannelSetting.bPTTIdTDMFflags = (byte)((clChanForm.PTTId << 1 & 0x06) +
                                                                      (clChanForm.DTMFDecode & 0x01));

                            // Frequency step and encryption are sent as their raw index values.
                            clChannelSetting.bFreqStepCount = (byte)clChanForm.FreqStep;
                            clChannelSetting.bEncyptFlag = (byte)clChanForm.Encypt;
                            App.isDecodedResponce = false;
                            // Slot i's record is written at ChannelSettingBytes*i, the address
                            // OnDeviceRead reads it from.
                            bRet = RadioHelper.firmwareWrite((ushort)(FirmwareConfig.ChannelSettingBytes * i), ObjectHelper.ConvertObjectToBytes(clChannelSetting), FirmwareConfig.ChannelSettingBytes, App.uUnixTimestamp, false);
                            setProgress(progress++);
                            // Each write is checked twice, send result first and then the decoded
                            // reply; either failure leaves the slot loop with flagError set.
                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }
                            // Names use a 16-byte slot in the system default code page: at most 16
                            // encoded bytes are copied and the rest stay 0. Example: a 20-byte
                            // name keeps its first 16 bytes, and a 5-byte name is followed by 11
                            // zeros.
                            byte[] bytes = new byte[16];
                            byte[] stringBytes = Encoding.Default.GetBytes(clChanForm.ChanName);
                            length = stringBytes.Length >= 16 ? 16 : stringBytes.Length;
                            Array.Copy(stringBytes, 0, bytes, 0, length);
                            App.isDecodedResponce = false;
                            // The name table starts at Addr0F50 (0x0F50), where OnDeviceRead
                            // reads it back.
                            bRet = RadioHelper.firmwareWrite((ushort)(ProtocolStruct.Addr0F50 + 16 * i), bytes, bytes.Length, App.uUnixTimestamp, false);
                            setProgress(progress++);
                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }


                            // The map entry is added only after both writes succeed. An early
                            // break leaves the map short, but flagError then skips the scan-flag
                            // step that reads it.
                            addrToChans.Add(i, RadioHelper.dfreqToNum(clChanForm.dRxFreq));

                        }
                        else
                        {
                            // An invalid slot is erased: its record and its 16-byte name are both
                            // written as all 0xFF, and 0xFF goes into the map, which gives 0x0F in
                            // the low nibble of that slot's flag byte.
                            byte[] bytes = new byte[FirmwareConfig.ChannelSettingBytes];
                            for (int j = 0; j < bytes.Length; j++)
                            {
                                bytes[j] = 0xFF;
                            }
                            App.isDecodedResponce = false;
                            // The erased record goes to the same address a valid record for slot i
                            // would use.
                            bRet = RadioHelper.firmwareWrite((ushort)(FirmwareConfig.ChannelSettingBytes * i), bytes, bytes.Length, App.uUnixTimestamp, false);
                            setProgress(progress++);
                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }
                            bytes = new byte[16];
                            for (int j = 0; j < bytes.Length; j++)
                            {
                                bytes[j] = 0xFF;
                            }
                            App.isDecodedResponce = false;
                            bRet = RadioHelper.firmwareWrite((ushort)(ProtocolStruct.Addr0F50 + 16 * i), bytes, bytes.Length, App.uUnixTimestamp, false);
                            setProgress(progress++);
                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }

                            addrToChans.Add(i, 0xFF);
                        }
                    }
                }
                else
                {
                    // Same encoding as the grid path, but taken from gRadioConfig's list, with iChan as
                    // the slot number.
                    int iChan = 0;
                    // Slot numbers come from list position, so the list must hold channels in slot
                    // order. Its length decides how many slots are written and how many MR keys
                    // the map gets.
                    foreach (ChannelForm clChanForm in gRadioConfig.listChannelMR)
                    {

                        // Validity is taken from the stored entry; no grid is read on this path.
                        if (clChanForm.isChanlValid)
                        {

                            FirmwareConfig.GChannelSetting clChannelSetting = new FirmwareConfig.GChannelSetting();
                            clChannelSetting.uFreq = RadioHelper.dfreqToUint(clChanForm.dRxFreq) / 10;
                            clChannelSetting.bRxTone = (byte)clChanForm.RxTone;
                            clChannelSetting.bTxTone = (byte)clChanForm.TxTone;
                            clChannelSetting.bTxRxToneType = (byte)((clChanForm.TxToneType << 4 & 0xF0) +
                                                                    (clChanForm.RxToneType & 0x0F));
                            byte bFreqDirection = (byte)RadioHelper.dfreqCompare(clChanForm.dRxFreq, clChanForm.dTxFreq);
                            switch (bFreqDirection)
                            {
                                case 1:
                                    clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dTxFreq) -
                                                              RadioHelper.dfreqToUint(clChanForm.dRxFreq)) / 10;
                                    break;
                                case 2:
                                    clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dRxFreq) -
                                                              RadioHelper.dfreqToUint(clChanForm.dTxFreq)) / 10;
                                    break;
                                default:
                                    clChannelSetting.uFreqDiffRxTx = 0;
                                    break;
                            }
                            clChannelSetting.bChanFlags = (byte)((clChanForm.AMChan << 4 & 0x10) +
                                                                 (bFreqDirection & 0x0F));
                            clChannelSetting.bTxFlags = (byte)((clChanForm.BusyNoTx << 4 & 0x10) +
                                                               (clChanForm.TxPowerLevel << 2 & 0x0C) +
                                                               (clChanForm.BandWidth << 1 & 0x02) +
                                                               (clChanForm.FreqReverse & 0x01));
                            clChannelSetting.bPTTIdTDMFflags = (byte)((clChanForm.PTTId << 1 & 0x06) +
                                                                      (clChanForm.DTMFDecode & 0x01));

                            clChannelSetting.bFreqStepCount = (byte)clChanForm.FreqStep;
                            clChannelSetting.bEncyptFlag = (byte)clChanForm.Encypt;
                            App.isDecodedResponce = false;
                            // Record address ChannelSettingBytes*iChan, as in the grid path.
                            bRet = RadioHelper.firmwareWrite((ushort)(FirmwareConfig.ChannelSettingBytes * iChan), ObjectHelper.ConvertObjectToBytes(clChannelSetting), FirmwareConfig.ChannelSettingBytes, App.uUnixTimestamp, false);
                            setProgress(progress++);
                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }
                            byte[] bytes = new byte[16];
                            byte[] stringBytes = Encoding.Default.GetBytes(clChanForm.ChanName);
                            length = stringBytes.Length >= 16 ? 16 : stringBytes.Length;
                            Array.Copy(stringBytes, 0, bytes, 0, length);
                            App.isDecodedResponce = false;
                            bRet = RadioHelper.firmwareWrite((ushort)(ProtocolStruct.Addr0F50 + 16 * iChan), bytes, bytes.Length, App.uUnixTimestamp, false);
                            setProgress(progress++);

                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }

                            // Key iChan matches the address iChan used above, keeping map keys
                            // equal to slot numbers.
                            addrToChans.Add(iChan, RadioHelper.dfreqToNum(clChanForm.dRxFreq));


                        }
                        else
                        {

                            byte[] bytes = new byte[FirmwareConfig.ChannelSettingBytes];
                            for (int j = 0; j < bytes.Length; j++)
                            {
                                bytes[j] = 0xFF;
                            }
                            App.isDecodedResponce = false;
                            bRet = RadioHelper.firmwareWrite((ushort)(FirmwareConfig.ChannelSettingBytes * iChan), bytes, bytes.Length, App.uUnixTimestamp, false);
                            setProgress(progress++);
                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }
                            bytes = new byte[16];
                            for (int j = 0; j < bytes.Length; j++)
                            {
                                bytes[j] = 0xFF;
                            }
                            App.isDecodedResponce = false;
                            bRet = RadioHelper.firmwareWrite((ushort)(ProtocolStruct.Addr0F50 + 16 * iChan), bytes, bytes.Length, App.uUnixTimestamp, false);
                            setProgress(progress++);
                            if (!bRet)
                            {
                                flagError = true;
                                break;
                            }
                            if (!App.isDecodedResponce)
                            {
                                flagError = true;
                                break;
                            }

                            addrToChans.Add(iChan, 0xFF);
                        }
                        // iChan advances for invalid entries too, so an erased slot keeps its
                        // position.
                        iChan++;
                    }
                }

                // VFO records are written only if every MR slot succeeded.
                if (!flagError)
                {
                    // VFO records come from the open VFO editor's 14 rows or else from
                    // gRadioConfig.listChannelVFO, and go to 0x0C80 + ChannelSettingBytes times
                    // the record number, matching OnDeviceRead.
                    if (FrmChannelVFOs.IsFrmChannelVFOOpen())
                    {
                        for (int i = 0; i < 14; i++)
                        {
                            // Rows 0 to 13 of the VFO grid, one per record.
                            ChannelForm clChanForm = FrmChannelVFOs.getFrmChannelVFOs().GridRowToChannel(i);
                            if (clChanForm.isChanlValid)
                            {
                                FirmwareConfig.GChannelSetting clChannelSetting = new FirmwareConfig.GChannelSetting();
                                clChannelSetting.uFreq = RadioHelper.dfreqToUint(clChanForm.dRxFreq) / 10;
                                clChannelSetting.bRxTone = (byte)clChanForm.RxTone;
                                clChannelSetting.bTxTone = (byte)clChanForm.TxTone;
                                clChannelSetting.bTxRxToneType = (byte)((clChanForm.TxToneType << 4 & 0xF0) +
                                                                        (clChanForm.RxToneType & 0x0F));
                                byte bFreqDirection = (byte)RadioHelper.dfreqCompare(clChanForm.dRxFreq, clChanForm.dTxFreq);
                                switch (bFreqDirection)
                                {
                                    case 1:
                                        clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dTxFreq) -
                                                                  RadioHelper.dfreqToUint(clChanForm.dRxFreq)) / 10;
                                        break;
                                    case 2:
                                        clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dRxFreq) -
                                                                  RadioHelper.dfreqToUint(clChanForm.dTxFreq)) / 10;
                                        break;
                                    default:
                                        clChannelSetting.uFreqDiffRxTx = 0;
                                        break;
                                }
                                clChannelSetting.bChanFlags = (byte)((clChanForm.AMChan << 4 & 0x10) +
                                                                     (bFreqDirection & 0x0F));
                                clChannelSetting.bTxFlags = (byte)((clChanForm.BusyNoTx << 4 & 0x10) +
                                                                   (clChanForm.TxPowerLevel << 2 & 0x0C) +
                                                                   (clChanForm.BandWidth << 1 & 0x02) +
                                                                   (clChanForm.FreqReverse & 0x01));
                                clChannelSetting.bPTTIdTDMFflags = (byte)((clChanForm.PTTId << 1 & 0x06) +
                                                                          (clChanForm.DTMFDecode & 0x01));

                                clChannelSetting.bFreqStepCount = (byte)clChanForm.FreqStep;
                                clChannelSetting.bEncyptFlag = (byte)clChanForm.Encypt;
                                App.isDecodedResponce = false;
                                bRet = RadioHelper.firmwareWrite((ushort)(0x0C80 + FirmwareConfig.ChannelSettingBytes * i), ObjectHelper.ConvertObjectToBytes(clChannelSetting), FirmwareConfig.ChannelSettingBytes, App.uUnixTimestamp, false);
                                setProgress(progress++);
                                if (!bRet)
                                {
                                    flagError = true;
                                    break;
                                }
                                if (!App.isDecodedResponce)
                                {
                                    flagError = true;
                                    break;
                                }
                                // Only even records add a map entry, at ChannelCount + i/2:
                                // records 0 and 1 share key ChannelCount, records 12 and 13 share
                                // ChannelCount+6, and the value comes from the even record.
                                if (i % 2 == 0)
                                {
                                    addrToChans.Add(i / 2 + ProtocolStruct.ChannelCount, RadioHelper.dfreqToNum(clChanForm.dRxFreq));
                                }

                            }
                            else
                            {
                                byte[] bytes = new byte[FirmwareConfig.ChannelSettingBytes];
                                for (int j = 0; j < bytes.Length; j++)
                                {
                                    bytes[j] = 0xFF;
                                }
                                App.isDecodedResponce = false;
                                bRet = RadioHelper.firmwareWrite((ushort)(0x0C80 + FirmwareConfig.ChannelSettingBytes * i), bytes, bytes.Length, App.uUnixTimestamp, false);
                                setProgress(progress++);
                                if (!bRet)
                                {
                                    flagError = true;
                                    break;
                                }
                                if (!App.isDecodedResponce)
                                {
                                    flagError = true;
                                    break;
                                }
                                if (i % 2 == 0)
                                {
                                    // An erased even record still adds 0xFF, so all seven VFO keys
                                    // exist whether or not the records are valid.
                                    addrToChans.Add(i / 2 + ProtocolStruct.ChannelCount, 0xFF);
                                }
                            }
                        }
                    }
                    else
                    {
                        int iChan = 0;
                        // Same encoding and pairing rule, with list position iChan as the record
                        // number.
                        foreach (ChannelForm clChanForm in gRadioConfig.listChannelVFO)
                        {

                            if (clChanForm.isChanlValid)
                            {
                                FirmwareConfig.GChannelSetting clChannelSetting = new FirmwareConfig.GChannelSetting();
                                clChannelSetting.uFreq = RadioHelper.dfreqToUint(clChanForm.dRxFreq) / 10;
                                clChannelSetting.bRxTone = (byte)clChanForm.RxTone;
                                clChannelSetting.bTxTone = (byte)clChanForm.TxTone;
                                clChannelSetting.bTxRxToneType = (byte)((clChanForm.TxToneType << 4 & 0xF0) +
                                                                        (clChanForm.RxToneType & 0x0F));
                                byte bFreqDirection = (byte)RadioHelper.dfreqCompare(clChanForm.dRxFreq, clChanForm.dTxFreq);
                                switch (bFreqDirection)
                                {
                                    case 1:
                                        clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dTxFreq) -
                                                                  RadioHelper.dfreqToUint(clChanForm.dRxFreq)) / 10;
                                        break;
                                    case 2:
                                        clChannelSetting.uFreqDiffRxTx = (RadioHelper.dfreqToUint(clChanForm.dRxFreq) -
                                                                  RadioHelper.dfreqToUint(clChanForm.dTxFreq)) / 10;
                                        break;
                                    default:
                                        clChannelSetting.uFreqDiffRxTx = 0;
                                        break;
                                }
                                clChannelSetting.bChanFlags = (byte)((clChanForm.AMChan << 4 & 0x10) +
                                                                     (bFreqDirection & 0x0F));
                                clChannelSetting.bTxFlags = (byte)((clChanForm.BusyNoTx << 4 & 0x10) +
                                                                   (clChanForm.TxPowerLevel << 2 & 0x0C) +
                                                                   (clChanForm.BandWidth << 1 & 0x02) +
                                                                   (clChanForm.FreqReverse & 0x01));
                                clChannelSetting.bPTTIdTDMFflags = (byte)((clChanForm.PTTId << 1 & 0x06) +
                                                                          (clChanForm.DTMFDecode & 0x01));

                                clChannelSetting.bFreqStepCount = (byte)clChanForm.FreqStep;
                                clChannelSetting.bEncyptFlag = (byte)clChanForm.Encypt;
                                App.isDecodedResponce = false;
                                // Record address 0x0C80 + ChannelSettingBytes*iChan, as in the
                                // grid path.
                                bRet = RadioHelper.firmwareWrite((ushort)(0x0C80 + FirmwareConfig.ChannelSettingBytes * iChan), ObjectHelper.ConvertObjectToBytes(clChannelSetting), FirmwareConfig.ChannelSettingBytes, App.uUnixTimestamp, false);
                                setProgress(progress++);
                                if (!bRet)
                                {
                                    flagError = true;
                                    break;
                                }
                                if (!App.isDecodedResponce)
                                {
                                    flagError = true;
                                    break;
                                }
                                if (iChan % 2 == 0)
                                {
                                    addrToChans.Add(iChan / 2 + ProtocolStruct.ChannelCount, RadioHelper.dfreqToNum(clChanForm.dRxFreq));
                                }

                            }
                            else
                            {
                                byte[] bytes = new byte[FirmwareConfig.ChannelSettingBytes];
                                for (int j = 0; j < bytes.Length; j++)
                                {
                                    bytes[j] = 0xFF;
                                }
                                App.isDecodedResponce = false;
                                bRet = RadioHelper.firmwareWrite((ushort)(0x0C80 + FirmwareConfig.ChannelSettingBytes * iChan), bytes, bytes.Length, App.uUnixTimestamp, false);
                                setProgress(progress++);
                                if (!bRet)
                                {
                                    flagError = true;
                                    break;
                                }
                                if (!App.isDecodedResponce)
                                {
                                    flagError = true;
                                    break;
                                }
                                if (iChan % 2 == 0)
                                {
                                    addrToChans.Add(iChan / 2 + ProtocolStruct.ChannelCount, 0xFF);
                                }
                            }
                            iChan++;
                        }
                    }

                    if (!flagError)
                    {
                        // One flag byte per map entry. The loop looks up keys 0 to Count-1, which
                        // matches the map when the MR source yields exactly ChannelCount entries,
                        // since VFO keys start at ChannelCount.
                        byte[] bytes = new byte[addrToChans.Count];
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            // Bit 7 marks membership in the first scan list and bit 6 in the
                            // second; the lists come from the open scan editor, or else from
                            // gRadioConfig, and hold the same numbers used as map keys.
                            if (FrmScanLists.FrmScanListsOpen())
                            {
                                if (FrmScanLists.GetFrmScanLists().GetRowScanItem(0).ChanIndexes.Contains(i))
                                {

                                    bytes[i] += 0x80;
                                }
                                if (FrmScanLists.GetFrmScanLists().GetRowScanItem(1).ChanIndexes.Contains(i))
                                {

                                    bytes[i] += 0x40;
                                }
                            }
                            else
                            {
                                // gRadioConfig.listScan needs at least two items here; InitRadio
                                // and OnDeviceRead both create two.
                                if (gRadioConfig.listScan[0].ChanIndexes.Contains(i))
                                {

                                    bytes[i] += 0x80;
                                }
                                if (gRadioConfig.listScan[1].ChanIndexes.Contains(i))
                                {

                                    bytes[i] += 0x40;
                                }
                            }
                            // The low nibble of the map value completes the byte. Example: a slot
                            // in the first list only, with map value 0x23, gives 0x80 + 0x03 =
                            // 0x83; an erased slot in no list gives 0x0F.
                            bytes[i] += (byte)(addrToChans[i] & 0x0F);
                        }
                        App.isDecodedResponce = false;
                        // The first 128 flag bytes go to 0x0D60, the block OnDeviceRead reads
                        // first among the scan flags.
                        bRet = RadioHelper.firmwareWrite(0x0D60, bytes.Take(128).ToArray(), 128, App.uUnixTimestamp, false);
                        setProgress(progress++);
                        // The second part is sent only after the first was acknowledged and
                        // decoded.
                        if (bRet)
                        {
                            if (App.isDecodedResponce)
                            {
                                App.isDecodedResponce = false;
                                // The remaining bytes go to 0x0DE0 with the length rounded up to
                                // whole 8-byte units: 79 remaining bytes give (79+7)/8 = 10 units,
                                // a length of 80.
                                int eightByteUnits = ((bytes.Length - 128) + 7) / 8;
                                bRet = RadioHelper.firmwareWrite(0x0DE0, bytes.Skip(128).ToArray(), eightByteUnits * 8, App.uUnixTimestamp, false);
                                setProgress(progress++);

                                if (bRet)
                                {
                                    if (App.isDecodedResponce)
                                    {
                                        // Each active preset is sent as its value times ten in a
                                        // ushort, truncated by the cast, so 87.5 becomes 875;
                                        // inactive presets are 0xFFFF. Both branches fill all
                                        // FmFreqCount entries.
                                        FirmwareConfig.FreqFM clFreqFmStruct = new FirmwareConfig.FreqFM();
                                        if (FrmRadioFreq.IsFrmRadioFreqOpen())
                                        {
                                            FreqFMChanForm clRadioFreq = FrmRadioFreq.GetFrmRadioFreq().GetRadioFreq();
                                            // The array length is FmFreqCount whatever the editor
                                            // holds, and the editor's active and freqFM arrays are
                                            // indexed up to that count.
                                            clFreqFmStruct.freq = new ushort[FirmwareConfig.FmFreqCount];
                                            for (int i = 0; i < clFreqFmStruct.freq.Length; i++)
                                            {
                                                if (clRadioFreq.active[i])
                                                {
                                                    clFreqFmStruct.freq[i] = (ushort)(clRadioFreq.freqFM[i] * 10);
                                                }
                                                else
                                                {
                                                    clFreqFmStruct.freq[i] = 0xFFFF;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            clFreqFmStruct.freq = new ushort[FirmwareConfig.FmFreqCount];
                                            for (int i = 0; i < clFreqFmStruct.freq.Length; i++)
                                            {
                                                if (gRadioConfig.gsRadioFreq.active[i])
                                                {
                                                    clFreqFmStruct.freq[i] = (ushort)(gRadioConfig.gsRadioFreq.freqFM[i]  * 10);
                                                }
                                                else
                                                {
                                                    clFreqFmStruct.freq[i] = 0xFFFF;
                                                }
                                            }
                                        }
                                        App.isDecodedResponce = false;
                                        // FM presets go to 0x0E40.
                                        bRet = RadioHelper.firmwareWrite(0x0E40, ObjectHelper.ConvertObjectToBytes(clFreqFmStruct), FirmwareConfig.FreqFM.sizeBytes, App.uUnixTimestamp, false);
                                        setProgress(progress++);
                                        if (bRet)
                                        {
                                            if (App.isDecodedResponce)
                                            {
                                                // DTMF settings for 0x0ED0; the five reserved bytes
                                                // are filled with 0xFF.
                                                FirmwareConfig.FirmwareSetting clDTMFSetting = new FirmwareConfig.FirmwareSetting();
                                                clDTMFSetting.Reserved11 = new byte[5];
                                                for (int i = 0; i < clDTMFSetting.Reserved11.Length; i++)
                                                {
                                                    clDTMFSetting.Reserved11[i] = 0xFF;
                                                }
                                                if (FrmDTMFSetting.IsDTMFSettingFormOpen())
                                                {
                                                    clDTMFSetting.SideTone = (byte)FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().iSideTone;
                                                    // Only the first character of SeparatorNo is sent,
                                                    // as its character code cast to a byte, so the
                                                    // string must not be empty.
                                                    clDTMFSetting.SeparatorNo = (byte)FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().SeparatorNo[0];
                                                    // No group code (the editor stores it as an empty
                                                    // string) is sent as 0; any other as its character.
                                                    if (string.IsNullOrEmpty(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().GroupNo))
                                                    {

                                                        clDTMFSetting.GroupNo = 0;
                                                    }
                                                    else
                                                    {
                                                        clDTMFSetting.GroupNo = (byte)FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().GroupNo[0];

                                                    }
                                                    clDTMFSetting.DecodeRsp = (byte)FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().DecodeRsp;
                                                    clDTMFSetting.nudResetTimeLen = (byte)FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().nudResetTimeLen;
                                                    // Times are stored divided by 10 to fit a byte: 300
                                                    // becomes 30, and 1000, the largest value
                                                    // ParaDTMFParse accepts, becomes 100.
                                                    clDTMFSetting.nudBeforehandTime = (byte)(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().nudBeforehandTime / 10);
                                                    clDTMFSetting.nudFirstCodeTime = (byte)(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().nudFirstCodeTime / 10);
                                                    clDTMFSetting.nudStarCodeTime = (byte)(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().nudStarCodeTime / 10);
                                                    clDTMFSetting.nudCodeTime = (byte)(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().nudCodeTime / 10);
                                                    clDTMFSetting.nudCodeInterval = (byte)(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().nudCodeInterval / 10);
                                                    // Each 8-byte code field receives at most 7 encoded
                                                    // bytes, so its last byte stays 0; the 16-byte up
                                                    // and down codes receive at most 15.
                                                    clDTMFSetting.txtLocalDTMFNo = new byte[8];
                                                    byte[] stringBytes = Encoding.Default.GetBytes(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().txtLocalDTMFNo);
                                                    length = stringBytes.Length >= 7 ? 7 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtLocalDTMFNo, 0, length);
                                                    clDTMFSetting.txtKillNo = new byte[8];
                                                    stringBytes = Encoding.Default.GetBytes(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().txtKillNo);
                                                    length = stringBytes.Length >= 7 ? 7 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtKillNo, 0, length);
                                                    clDTMFSetting.txtActiveNo = new byte[8];
                                                    stringBytes = Encoding.Default.GetBytes(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().txtActiveNo);
                                                    length = stringBytes.Length >= 7 ? 7 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtActiveNo, 0, length);
                                                    clDTMFSetting.txtUpCode = new byte[16];
                                                    stringBytes = Encoding.Default.GetBytes(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().txtUpCode);
                                                    length = stringBytes.Length >= 15 ? 15 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtUpCode, 0, length);
                                                    clDTMFSetting.txtDownCode = new byte[16];
                                                    stringBytes = Encoding.Default.GetBytes(FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting().txtDownCode);
                                                    length = stringBytes.Length >= 15 ? 15 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtDownCode, 0, length);
                                                }
                                                else
                                                {
                                                    // Same mapping as the editor branch, read from
                                                    // gRadioConfig.gsDTMFSetting.
                                                    clDTMFSetting.SideTone = (byte)gRadioConfig.gsDTMFSetting.iSideTone;
                                                    clDTMFSetting.SeparatorNo = (byte)gRadioConfig.gsDTMFSetting.SeparatorNo[0];
                                                    if (string.IsNullOrEmpty(gRadioConfig.gsDTMFSetting.GroupNo))
                                                    {
                                                        clDTMFSetting.GroupNo = 0;
                                                    }
                                                    else
                                                    {
                                                        clDTMFSetting.GroupNo = (byte)gRadioConfig.gsDTMFSetting.GroupNo[0];

                                                    }
                                                    clDTMFSetting.DecodeRsp = (byte)gRadioConfig.gsDTMFSetting.DecodeRsp;
                                                    clDTMFSetting.nudResetTimeLen = (byte)gRadioConfig.gsDTMFSetting.nudResetTimeLen;
                                                    clDTMFSetting.nudBeforehandTime = (byte)(gRadioConfig.gsDTMFSetting.nudBeforehandTime / 10);
                                                    clDTMFSetting.nudFirstCodeTime = (byte)(gRadioConfig.gsDTMFSetting.nudFirstCodeTime / 10);
                                                    clDTMFSetting.nudStarCodeTime = (byte)(gRadioConfig.gsDTMFSetting.nudStarCodeTime / 10);
                                                    clDTMFSetting.nudCodeTime = (byte)(gRadioConfig.gsDTMFSetting.nudCodeTime / 10);
                                                    clDTMFSetting.nudCodeInterval = (byte)(gRadioConfig.gsDTMFSetting.nudCodeInterval / 10);
                                                    clDTMFSetting.txtLocalDTMFNo = new byte[8];
                                                    byte[] stringBytes = Encoding.Default.GetBytes(gRadioConfig.gsDTMFSetting.txtLocalDTMFNo);
                                                    length = stringBytes.Length >= 7 ? 7 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtLocalDTMFNo, 0, length);
                                                    clDTMFSetting.txtKillNo = new byte[8];
                                                    stringBytes = Encoding.Default.GetBytes(gRadioConfig.gsDTMFSetting.txtKillNo);
                                                    length = stringBytes.Length >= 7 ? 7 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtKillNo, 0, length);
                                                    clDTMFSetting.txtActiveNo = new byte[8];
                                                    stringBytes = Encoding.Default.GetBytes(gRadioConfig.gsDTMFSetting.txtActiveNo);
                                                    length = stringBytes.Length >= 7 ? 7 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtActiveNo, 0, length);
                                                    clDTMFSetting.txtUpCode = new byte[16];
                                                    stringBytes = Encoding.Default.GetBytes(gRadioConfig.gsDTMFSetting.txtUpCode);
                                                    length = stringBytes.Length >= 15 ? 15 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtUpCode, 0, length);
                                                    clDTMFSetting.txtDownCode = new byte[16];
                                                    stringBytes = Encoding.Default.GetBytes(gRadioConfig.gsDTMFSetting.txtDownCode);
                                                    length = stringBytes.Length >= 15 ? 15 : stringBytes.Length;
                                                    Array.Copy(stringBytes, 0, clDTMFSetting.txtDownCode, 0, length);
                                                }
                                                if (FrmCommSetting.isFrmCommSettingOpen())
                                                {
                                                    // The kill-decode flag is edited with the general
                                                    // settings but stored in this DTMF block, as 1 for
                                                    // true and 0 for false.
                                                    clDTMFSetting.bKillDecode = (byte)(FrmCommSetting.getFrmCommSetting().getCommSetting().bKillDecode == true ? 1 : 0);
                                                }
                                                else
                                                {
                                                    clDTMFSetting.bKillDecode = (byte)(gRadioConfig.gsCommSetting.bKillDecode == true ? 1 : 0);
                                                }
                                                App.isDecodedResponce = false;
                                                // The DTMF block goes to 0x0ED0.
                                                bRet = RadioHelper.firmwareWrite(0x0ED0, ObjectHelper.ConvertObjectToBytes(clDTMFSetting), FirmwareConfig.FirmwareSetting.sizeBytes, App.uUnixTimestamp, false);
                                                setProgress(progress++);
                                                if (bRet)
                                                {
                                                    if (App.isDecodedResponce)
                                                    {
                                                        byte[] stringBytes;
                                                        // All DtmfContactCount entries are sent every time.
                                                        // Filled entries come first, each name and code
                                                        // clipped to DtmfNameLength and DtmfCodeLength bytes
                                                        // with zero padding. Every remaining entry has 0xFF
                                                        // as the first byte of both name and code, with
                                                        // zeros after.
                                                        FirmwareConfig.DTMFContactList clContactDTMFList = new FirmwareConfig.DTMFContactList();
                                                        clContactDTMFList.listDTDMContact = new FirmwareConfig.DTMFContact[FirmwareConfig.DtmfContactCount];
                                                        if (FrmContactDTMF.IsContactDTMFFormOpen())
                                                        {
                                                            List<ContactDTMFForm> dtmfList;
                                                            // modifyContactSaveEditData reports how many rows of
                                                            // dtmfList to send; they fill the table from index
                                                            // 0.
                                                            int numberContact = FrmContactDTMF.GetFrmContactDTMF().modifyContactSaveEditData(out dtmfList);
                                                            for (int i = 0; i < numberContact; i++)
                                                            {
                                                                clContactDTMFList.listDTDMContact[i].DTMFName = new byte[FirmwareConfig.DtmfNameLength];
                                                                stringBytes = Encoding.Default.GetBytes(dtmfList[i].DTMFName);
                                                                length = stringBytes.Length >= FirmwareConfig.DtmfNameLength ? FirmwareConfig.DtmfNameLength : stringBytes.Length;
                                                                Array.Copy(stringBytes, 0, clContactDTMFList.listDTDMContact[i].DTMFName, 0, length);
                                                                clContactDTMFList.listDTDMContact[i].DTMFCode = new byte[FirmwareConfig.DtmfCodeLength];
                                                                stringBytes = Encoding.Default.GetBytes(dtmfList[i].DTMFCode);
                                                                length = stringBytes.Length >= FirmwareConfig.DtmfCodeLength ? FirmwareConfig.DtmfCodeLength : stringBytes.Length;
                                                                Array.Copy(stringBytes, 0, clContactDTMFList.listDTDMContact[i].DTMFCode, 0, length);
                                                            }
                                                            for (int i = numberContact; i < FirmwareConfig.DtmfContactCount; i++)
                                                            {
                                                                clContactDTMFList.listDTDMContact[i].DTMFName = new byte[FirmwareConfig.DtmfNameLength];
                                                                clContactDTMFList.listDTDMContact[i].DTMFName[0] = 0xFF;
                                                                clContactDTMFList.listDTDMContact[i].DTMFCode = new byte[FirmwareConfig.DtmfCodeLength];
                                                                clContactDTMFList.listDTDMContact[i].DTMFCode[0] = 0xFF;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Without an open editor, entries come from
                                                            // gRadioConfig.listContactDTMF in list order.
                                                            for (int i = 0; i < gRadioConfig.listContactDTMF.Count; i++)
                                                            {
                                                                clContactDTMFList.listDTDMContact[i].DTMFName = new byte[FirmwareConfig.DtmfNameLength];
                                                                stringBytes = Encoding.Default.GetBytes(gRadioConfig.listContactDTMF[i].DTMFName);
                                                                length = stringBytes.Length >= FirmwareConfig.DtmfNameLength ? FirmwareConfig.DtmfNameLength : stringBytes.Length;
                                                                Array.Copy(stringBytes, 0, clContactDTMFList.listDTDMContact[i].DTMFName, 0, length);
                                                                clContactDTMFList.listDTDMContact[i].DTMFCode = new byte[FirmwareConfig.DtmfCodeLength];
                                                                stringBytes = Encoding.Default.GetBytes(gRadioConfig.listContactDTMF[i].DTMFCode);
                                                                length = stringBytes.Length >= FirmwareConfig.DtmfCodeLength ? FirmwareConfig.DtmfCodeLength : stringBytes.Length;
                                                                Array.Copy(stringBytes, 0, clContactDTMFList.listDTDMContact[i].DTMFCode, 0, length);
                                                            }
                                                            for (int i = gRadioConfig.listContactDTMF.Count; i < FirmwareConfig.DtmfContactCount; i++)
                                                            {
                                                                clContactDTMFList.listDTDMContact[i].DTMFName = new byte[FirmwareConfig.DtmfNameLength];
                                                                clContactDTMFList.listDTDMContact[i].DTMFName[0] = 0xFF;
                                                                clContactDTMFList.listDTDMContact[i].DTMFCode = new byte[FirmwareConfig.DtmfCodeLength];
                                                                clContactDTMFList.listDTDMContact[i].DTMFCode[0] = 0xFF;
                                                            }
                                                        }

                                                        // The serialized contact table is sent in two
                                                        // requests from 0x1C00, the addresses OnDeviceRead
                                                        // reads back. dataLen starts at 256, and the first
                                                        // pass sends min(256, PacketDataSize) bytes from
                                                        // offset 0.
                                                        int writeCount = 2;
                                                        int dataLen = 256;

                                                        for (int index = 0; index < writeCount; index++)
                                                        {
                                                            App.isDecodedResponce = false;
                                                            // index is 0 on the first pass and 1 on the second,
                                                            // so dataLen drops by PacketDataSize exactly once.
                                                            // The second pass then sends the smaller of that
                                                            // remainder and PacketDataSize, from offset
                                                            // PacketDataSize.
                                                            dataLen = dataLen - (ProtocolStruct.PacketDataSize * index);
                                                            int writeLen = dataLen >= ProtocolStruct.PacketDataSize ? ProtocolStruct.PacketDataSize : dataLen;
                                                            bRet = RadioHelper.firmwareWrite((ushort)(0x1C00 + ProtocolStruct.PacketDataSize * index), ObjectHelper.ConvertObjectToBytes(clContactDTMFList).Skip(ProtocolStruct.PacketDataSize * index).Take(writeLen).ToArray(), writeLen, App.uUnixTimestamp, false);
                                                            setProgress(progress++);
                                                            if (bRet)
                                                            {
                                                                if (App.isDecodedResponce)
                                                                {
                                                                    // A decoded reply moves on to the next chunk; a
                                                                    // failed send or an undecoded reply stops the loop
                                                                    // with flagError set.
                                                                    continue;
                                                                }
                                                                flagError = true;
                                                                break;
                                                            }
                                                            flagError = true;
                                                            break;
                                                        }

                                                        if (!flagError)
                                                        {
                                                            // Scan block for 0x0F18: the default list index,
                                                            // then for each of the two lists an enable byte and
                                                            // two priority channel bytes.
                                                            FirmwareConfig.ScanList clScanStruct = new FirmwareConfig.ScanList();
                                                            if (FrmScanLists.FrmScanListsOpen())
                                                            {
                                                                // The editor's index is cast to a byte, so -1 goes
                                                                // out as 0xFF, the same as in the gRadioConfig
                                                                // branch.
                                                                clScanStruct.DefaultListIndex = (byte)FrmScanLists.GetFrmScanLists().GetIndexScan();
                                                                ScanItemForm priItem = FrmScanLists.GetFrmScanLists().GetRowScanItem(0);
                                                                clScanStruct.Pri1ScanChanEnable = (byte)(priItem.PriScanChanEnable == true ? 1 : 0);
                                                                // With priority scan off in the editor, both channel
                                                                // bytes go out as 0xFF.
                                                                if (priItem.PriScanChanEnable)
                                                                {
                                                                    clScanStruct.Pri1Channel1 = (byte)priItem.PriChannel1;
                                                                    clScanStruct.Pri1Channel2 = (byte)priItem.PriChannel2;
                                                                }
                                                                else
                                                                {
                                                                    clScanStruct.Pri1Channel1 = 0xFF;
                                                                    clScanStruct.Pri1Channel2 = 0xFF;
                                                                }

                                                                priItem = FrmScanLists.GetFrmScanLists().GetRowScanItem(1);
                                                                clScanStruct.Pri2ScanChanEnable = (byte)(priItem.PriScanChanEnable == true ? 1 : 0);
                                                                if (priItem.PriScanChanEnable)
                                                                {
                                                                    clScanStruct.Pri2Channel1 = (byte)priItem.PriChannel1;
                                                                    clScanStruct.Pri2Channel2 = (byte)priItem.PriChannel2;
                                                                }
                                                                else
                                                                {
                                                                    clScanStruct.Pri2Channel1 = 0xFF;
                                                                    clScanStruct.Pri2Channel2 = 0xFF;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // From gRadioConfig, priority channels are written as
                                                                // stored, even when the scan is disabled.
                                                                // DefaultListIndex -1 is written as 0xFF.
                                                                clScanStruct.DefaultListIndex = (byte)gRadioConfig.DefaultListIndex;
                                                                clScanStruct.Pri1ScanChanEnable = (byte)(gRadioConfig.listScan[0].PriScanChanEnable == true ? 1 : 0);
                                                                clScanStruct.Pri1Channel1 = (byte)gRadioConfig.listScan[0].PriChannel1;
                                                                clScanStruct.Pri1Channel2 = (byte)gRadioConfig.listScan[0].PriChannel2;

                                                                clScanStruct.Pri2ScanChanEnable = (byte)(gRadioConfig.listScan[1].PriScanChanEnable == true ? 1 : 0);
                                                                clScanStruct.Pri2Channel1 = (byte)gRadioConfig.listScan[1].PriChannel1;
                                                                clScanStruct.Pri2Channel2 = (byte)gRadioConfig.listScan[1].PriChannel2;
                                                            }
                                                            App.isDecodedResponce = false;
                                                            // The scan block goes to 0x0F18.
                                                            bRet = RadioHelper.firmwareWrite(0x0F18, ObjectHelper.ConvertObjectToBytes(clScanStruct), FirmwareConfig.ScanList.size, App.uUnixTimestamp, false);
                                                            setProgress(progress++);
                                                            if (bRet)
                                                            {
                                                                if (App.isDecodedResponce)
                                                                {
                                                                    // The advanced block is written only while
                                                                    // App.showAdvancePara is on; otherwise a successful
                                                                    // scan write ends the chain.
                                                                    if (App.showAdvancePara)
                                                                    {
                                                                        FirmwareConfig.AdvancePara clAdvanceSettingStruct = new FirmwareConfig.AdvancePara();
                                                                        // Advanced values come from the open advanced
                                                                        // editor, or else from gRadioConfig.gsAdvance.
                                                                        if (FrmAdvancePara.IsFrmAdvanceParaOpen())
                                                                        {
                                                                            clAdvanceSettingStruct.iLimitFreqFlag = (byte)FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().iLimitFreqFlag;
                                                                            clAdvanceSettingStruct.i350MTxFlag = (byte)FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().i350MTxFlag;
                                                                            // bKilled is sent as 1 for true, while the two
                                                                            // prohibit flags are inverted, true becoming 0 and
                                                                            // false 1. bReserved is 0xFF.
                                                                            clAdvanceSettingStruct.bKilled = (byte)(FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().bKilled == true ?
                                                                                1 : 0);
                                                                            clAdvanceSettingStruct.i200MTxFlag = (byte)FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().i200MTxFlag;
                                                                            clAdvanceSettingStruct.i500MTxFlag = (byte)FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().i500MTxFlag;

                                                                            clAdvanceSettingStruct.bProhit350M = (byte)(FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().bProhit350M == true ?
                                                                                0 : 1);
                                                                            clAdvanceSettingStruct.bProhitChanEncrypt = (byte)(FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().bProhitChanEncrypt == true ?
                                                                                0 : 1);
                                                                            clAdvanceSettingStruct.bReserved = 0xFF;
                                                                        }
                                                                        else
                                                                        {
                                                                            // Same mapping, read from gRadioConfig.gsAdvance.
                                                                            clAdvanceSettingStruct.iLimitFreqFlag = (byte)gRadioConfig.gsAdvance.iLimitFreqFlag;
                                                                            clAdvanceSettingStruct.i350MTxFlag = (byte)gRadioConfig.gsAdvance.i350MTxFlag;
                                                                            clAdvanceSettingStruct.bKilled = (byte)(gRadioConfig.gsAdvance.bKilled == true ? 1 : 0);
                                                                            clAdvanceSettingStruct.i200MTxFlag = (byte)gRadioConfig.gsAdvance.i200MTxFlag;
                                                                            clAdvanceSettingStruct.i500MTxFlag = (byte)gRadioConfig.gsAdvance.i500MTxFlag;
                                                                            clAdvanceSettingStruct.bProhit350M = (byte)(gRadioConfig.gsAdvance.bProhit350M == true ? 0 :1);
                                                                            clAdvanceSettingStruct.bProhitChanEncrypt = (byte)(gRadioConfig.gsAdvance.bProhitChanEncrypt == true ? 0 : 1);
                                                                            clAdvanceSettingStruct.bReserved = 0xFF;
                                                                        }
                                                                        App.isDecodedResponce = false;
                                                                        // Last write of the chain; no progress step follows
                                                                        // it.
                                                                        bRet = RadioHelper.firmwareWrite(0x0F40, ObjectHelper.ConvertObjectToBytes(clAdvanceSettingStruct), FirmwareConfig.AdvancePara.size, App.uUnixTimestamp, true);
                                                                        // A failure here only sets flagError, since no later
                                                                        // step remains to skip.
                                                                        if (!bRet || !App.isDecodedResponce)
                                                                        {
                                                                            flagError = true;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    flagError = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                flagError = true;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        flagError = true;
                                                    }
                                                }
                                                else
                                                {
                                                    flagError = true;
                                                }
                                            }
                                            else
                                            {
                                                flagError = true;
                                            }
                                        }
                                        else
                                        {
                                            flagError = true;
                                        }
                                    }
                                    else
                                    {
                                        flagError = true;
                                    }
                                }
                                else
                                {
                                    flagError = true;
                                }
                            }
                            else
                            {
                                flagError = true;
                            }
                        }
                        else
                        {
                            flagError = true;
                        }
                    }

                }
            }
            else
            {
                flagError = true;
            }
        }
        else
        {
            flagError = true;
        }

        // The wait form is hidden and the cursor restored before any message, on every path past
        // the password prompt.
        showWaitForm(false, string.Empty, 0, 0);
        this.Cursor = Cursors.Default;
        if (!flagError)
        {
            // The closing command is sent only after every write succeeded, and no reply is
            // awaited.
            RadioHelper.serialPortSendWithoutReply();
            MessageBox.Show(this, App.rm.GetString("FrmMain_ParaWriteSuccess"), App.rm.GetString("DialogTitle_Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
            // Blocks written before the failing step stay written on the device.
            MessageBox.Show(this, App.rm.GetString("FrmMain_ParaWriteFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

    }

    private void deviceUpdate()
    {
    }

    private void deviceLog()
    {
    }
}
