using System;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Command;
using PELLALIN.Base;



public partial class FrmMain : Form
{
    /// <summary>
    /// Lets the serial-side decoder hand version strings to the UI thread through BeginInvoke.
    /// </summary>
    private delegate void DelInvokeUI(string softVer, string hardVer);
    /// <summary>
    /// 显示或者隐藏执行等待提示窗口
    /// </summary>
    /// <param name="bVisible">0 - 隐藏 1 - 显示</param>
    /// <param name="strMsg">显示等待字符</param>
    /// <param name="iPos">进度条当前进度</param>
    /// <param name="iRange">进度条总长度</param>
    public void showWaitForm(bool bVisible, string strMsg, int iPos, int iRange)
    {
        if (bVisible)
        {
            // Show comes before the text update and BringToFront so the form already exists on
            // screen when its label and bar are set.
            frmWaitTip.Show();
            frmWaitTip.InitTask(strMsg, iPos, iRange);
            frmWaitTip.BringToFront();
        }
        else
        {
            frmWaitTip.Hide();
            frmWaitTip.InitTask(strMsg, iPos, iRange);    
        }
        
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    /// <param name="index">当前进度值</param>
    public void setProgress(int index)
    {
        frmWaitTip.setProgressBar(index);
    }

    /// <summary>
    /// Makes a child form an MDI child of this window and opens it maximized. MdiParent must be set
    /// before Show, or the form opens as a separate top-level window.
    /// </summary>
    private void mdiShow(Form frm)
    {
        frm.MdiParent = this;
        frm.Show();
        frm.WindowState = FormWindowState.Maximized;
        frm.Focus();
    }

    /// <summary>
    /// 设置按键对象
    /// </summary>
    /// <param name="gsKeySwitch"></param>
    public void setKeySwitch(KeySwitchForm gsKeySwitch)
    {
        gRadio0.gsKeySwitch = gsKeySwitch;
    }

    /// <summary>
    /// 设置通用对象
    /// </summary>
    /// <param name="gsCommSetting"></param>
    public void setCommSetting(CommSettingForm gsCommSetting)
    {
        gRadio0.gsCommSetting = gsCommSetting;
    }

    /// <summary>
    /// 设置MR数据
    /// </summary>
    /// <param name="listMR"></param>
    public void setMR(List<ChannelForm> listMR)
    {
        gRadio0.listChannelMR = listMR;
    }

    /// <summary>
    /// 设置VFO数据
    /// </summary>
    /// <param name="listVFO"></param>
    public void setVFO(List<ChannelForm> listVFO)
    {
        gRadio0.listChannelVFO = listVFO;
    }

    /// <summary>
    /// 设置FM对象
    /// </summary>
    /// <param name="gsFM"></param>
    public void setRadioFreq(FreqFMChanForm gsFM)
    {
        gRadio0.gsRadioFreq = gsFM;
    }

    public void setDTMFSetting(DTMFSettingForm gsDTMFSetting)
    {
        gRadio0.gsDTMFSetting = gsDTMFSetting;
    }

    /// <summary>
    /// This setter copies the entries into the existing list instead of replacing the reference, so
    /// gRadio0 keeps its own list and later changes to listDTMF do not reach it.
    /// </summary>
    public void setContactDTMF(List<ContactDTMFForm> listDTMF)
    {
        gRadio0.listContactDTMF.Clear();
        gRadio0.listContactDTMF.AddRange(listDTMF);
    }

    /// <summary>
    /// defaultListIndex is the default scan list. -1 means none; it is written to the device as a
    /// byte.
    /// </summary>
    public void setScanList(List<ScanItemForm> listScan, int defaultListIndex)
    {
        gRadio0.listScan = listScan;
        gRadio0.DefaultListIndex = defaultListIndex;
    }
    public void setAdvance(AdvanceParaForm gsAdvance)
    {
        gRadio0.gsAdvance = gsAdvance;
    }    

    /// <summary>
    /// Builds the default configuration used before any file is opened or any device read. Each
    /// value here matches the fallback ParaCommParse, ParaKeyParse and ParaDTMFParse use for an
    /// out-of-range field, except iLanguage, whose fallback there is 1.
    /// </summary>
    private void InitRadio()
    {
        gRadio0 = new RadioConfig();

        gRadio0.gsCommSetting.inudPressTime = 2;
        gRadio0.gsCommSetting.iPowerSave = 4;
        gRadio0.gsCommSetting.iBackLight = 5;
        gRadio0.gsCommSetting.iChanDisplayFlag = 0;
        gRadio0.gsCommSetting.iTailToneFlag = 1;
        gRadio0.gsCommSetting.iVFOFlag = 1;
        gRadio0.gsCommSetting.iVoxLevel = 5;
        // -1 marks "no fast-call channel". ParaCommParse maps anything outside 0..199 back to -1.
        gRadio0.gsCommSetting.iFastCallChannel = -1;
        gRadio0.gsCommSetting.iMicSensitive = 2;
        gRadio0.gsCommSetting.iDoubleWait = 1;
        gRadio0.gsCommSetting.iSQLLevel = 4;
        gRadio0.gsCommSetting.iBandDiffRxTx = 0;
        gRadio0.gsCommSetting.iKeyTone = 1;
        gRadio0.gsCommSetting.ibBeepFlag = 1;
        gRadio0.gsCommSetting.iAutoKeyLock = 0;
        gRadio0.gsCommSetting.iScanRestore = 1;
        gRadio0.gsCommSetting.iWelcomeDisplay = 1;
        gRadio0.gsCommSetting.iAlarmType = 1;
        gRadio0.gsCommSetting.iOverTone = 0;
        gRadio0.gsCommSetting.iToneClearFlag = 0;
        gRadio0.gsCommSetting.bKillDecode = false;
        gRadio0.gsCommSetting.iNOAAScanFlag = 1;
        // An empty password is written to the device as 0xFFFFFFFF by deviceWrite.
        gRadio0.gsCommSetting.sAccessPwd = string.Empty;
        gRadio0.gsCommSetting.sLogoStr1 = string.Empty;
        gRadio0.gsCommSetting.sLogoStr2 = string.Empty;
        gRadio0.gsCommSetting.iLanguage = 0;

        gRadio0.gsKeySwitch.Key1Short = 3;
        gRadio0.gsKeySwitch.Key1Long = 8;
        gRadio0.gsKeySwitch.Key2Short = 1;
        gRadio0.gsKeySwitch.Key2Long = 6;

        // 200 MR slots match the 16-byte records from 0x0000 to 0x0C80 (200 * 16 = 3200 = 0x0C80).
        gRadio0.listChannelMR = new List<ChannelForm>();
        for (int ic = 0; ic < ProtocolStruct.ChannelCount; ic++)
        {
            gRadio0.listChannelMR.Add(new ChannelForm());
        }

        // 14 VFO slots match the 16-byte records from 0x0C80 to 0x0D60 (14 * 16 = 224 = 0xE0).
        gRadio0.listChannelVFO = new List<ChannelForm>();
        for (int ic = 0; ic < 14; ic++)
        {
            gRadio0.listChannelVFO.Add(new ChannelForm());
        }

        // 20 FM presets match the 40-byte block at 0x0E40, one ushort per preset.
        gRadio0.gsRadioFreq.active = new bool[FirmwareConfig.FmFreqCount];
        gRadio0.gsRadioFreq.freqFM = new double[FirmwareConfig.FmFreqCount];

        gRadio0.gsDTMFSetting.txtLocalDTMFNo = "123";
        gRadio0.gsDTMFSetting.txtKillNo = "ABCD9";
        gRadio0.gsDTMFSetting.txtActiveNo = "9DCBA";
        gRadio0.gsDTMFSetting.SeparatorNo = "*";
        gRadio0.gsDTMFSetting.GroupNo = "#";
        gRadio0.gsDTMFSetting.nudResetTimeLen = 5;
        gRadio0.gsDTMFSetting.DecodeRsp = 0;
        gRadio0.gsDTMFSetting.txtUpCode = "12345";
        gRadio0.gsDTMFSetting.txtDownCode = "54321";
        gRadio0.gsDTMFSetting.iSideTone = 1;
        // DTMF times are in milliseconds here and are divided by 10 when written, so 300 is sent
        // as 30.
        gRadio0.gsDTMFSetting.nudBeforehandTime = 300;
        gRadio0.gsDTMFSetting.nudFirstCodeTime = 100;
        gRadio0.gsDTMFSetting.nudStarCodeTime = 100;
        gRadio0.gsDTMFSetting.nudCodeTime = 100;
        gRadio0.gsDTMFSetting.nudCodeInterval = 100;

        gRadio0.listContactDTMF = new List<ContactDTMFForm>();

        // -1 means no default scan list.
        gRadio0.DefaultListIndex = -1;

        // Exactly two scan lists. deviceWrite indexes listScan[0] and listScan[1] without a count
        // check, so this list must never be shorter.
        gRadio0.listScan = new List<ScanItemForm>();
        for (int ic = 0; ic < 2; ic++)
        {
            ScanItemForm item = new ScanItemForm();
            // ChanIndexes must be non-null because deviceWrite calls Contains on it for every
            // channel.
            item.ChanIndexes = new List<int>();
            gRadio0.listScan.Add(item);
        }
        gRadio0.gsAdvance.txtLogoStr1 = string.Empty;
        gRadio0.gsAdvance.txtLogoStr2 = string.Empty;
        gRadio0.gsAdvance.txtAccessPwd = string.Empty;
        gRadio0.gsAdvance.i200MTxFlag = 0;
        gRadio0.gsAdvance.i350MTxFlag = 1;
        gRadio0.gsAdvance.i500MTxFlag = 0;
        gRadio0.gsAdvance.iLimitFreqFlag = 0;
        gRadio0.gsAdvance.bKilled = false;
        gRadio0.gsAdvance.bProhit350M = false;
        gRadio0.gsAdvance.bProhitChanEncrypt = false;
    }

    /// <summary>
    /// Returns MR slot index to name for valid channels only. An open MR grid takes priority over
    /// gRadio0, so unsaved grid edits are included.
    /// </summary>
    public Dictionary<int, string> GetValidChannels()
    {
        Dictionary<int, string> dictValid = new Dictionary<int, string>();
        if (FrmChannelMRs.isValidMRs())
        {
            
            // The grid is read as exactly 200 rows, the same count as the MR memory area.
            for (int i = 0; i < ProtocolStruct.ChannelCount; i++)
            {
                ChannelForm channel = FrmChannelMRs.getFrmChannelMRs().GridRowToChannel(i);
                if (channel.isChanlValid)
                {
                    dictValid.Add(i, channel.ChanName);
                }
            }
            return dictValid;
        }
        else
        {
            // Index by position so keys stay equal to MR slot numbers even when invalid slots are
            // skipped.
            int i =0;
            foreach (ChannelForm channel in gRadio0.listChannelMR)
            {
                if (channel.isChanlValid)
                {
                    dictValid.Add(i, channel.ChanName);
                }
                ++i;
            }
            return dictValid;

        }
    }
    /// <summary>
    /// 获取 350M禁发属性
    /// </summary>
    public bool GetEnHit350M()
    {
        if (FrmAdvancePara.IsFrmAdvanceParaOpen())
        {
            return FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().bProhit350M;
        }
        else
        {
            return gRadio0.gsAdvance.bProhit350M;
        }

    }
    /// <summary>
    /// 获取 信道加密属性 具体选项
    /// </summary>
    public bool GetEnChanEncrypt()
    {
        if (FrmAdvancePara.IsFrmAdvanceParaOpen())
        {
            return FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().bProhitChanEncrypt;
        }
        else
        {
            return gRadio0.gsAdvance.bProhitChanEncrypt;
        }
    }

    private void FrmMain_KeyDown(object sender, KeyEventArgs e)
    {
    
    }

    /// <summary>
    /// Adds the advanced-parameters node under the root. The name "nodAdvance" must match the
    /// tree-click switch and the removals in loadUI and FrmMain_KeyPress.
    /// </summary>
    private void addnodAdvance()
    {

        TreeNode nodAdvance = new TreeNode(App.rm.GetString("FrmMain_NodeAdvance"));
        nodAdvance.Name = "nodAdvance";
        tvwParaList.Nodes["nodRoot"].Nodes.Add(nodAdvance);
    }

    /// <summary>
    /// Looks up the node by Name, not by text, because the text is localized.
    /// </summary>
    private bool hasnodAdvance()
    {
        foreach (TreeNode nodechild in tvwParaList.Nodes["nodRoot"].Nodes)
        {
            if (nodechild.Name.Equals("nodAdvance"))
            {
                return true;
            }
        }
        return false;
    }
}
