/*
 * Holds the main form's shared helpers: the wait and progress display, MDI hosting for editor
 * forms, setters that replace parts of gRadioConfig, the default configuration built at startup,
 * and getters that prefer an open editor's values over gRadioConfig. deviceWrite and these getters
 * follow the same rule: an open editor's current state first, gRadioConfig otherwise. The
 * advanced-parameter tree node is added and found by its name, nodAdvance.
 */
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
    /// Matches baseInfoSetVersion's signature so decodePassword can queue it through BeginInvoke
    /// with the software and hardware version strings.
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
            // The wait form is shown, given its message and progress range, then brought in front
            // of other windows.
            frmWaitTip.Show();
            frmWaitTip.InitTask(strMsg, iPos, iRange);
            frmWaitTip.BringToFront();
        }
        else
        {
            frmWaitTip.Hide();
            // Hiding also reinitialises the form, so the callers' empty message and zero range
            // clear the previous task's text and bar.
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

    private void mdiShow(Form frm)
    {
        // MdiParent is set before Show so the editor opens inside this window; it is maximized and
        // focused once shown.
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
        gRadioConfig.gsKeySwitch = gsKeySwitch;
    }

    /// <summary>
    /// 设置通用对象
    /// </summary>
    /// <param name="gsCommSetting"></param>
    public void setCommSetting(CommSettingForm gsCommSetting)
    {
        gRadioConfig.gsCommSetting = gsCommSetting;
    }

    /// <summary>
    /// 设置MR数据
    /// </summary>
    /// <param name="listMR"></param>
    public void setMR(List<ChannelForm> listMR)
    {
        // The list reference itself is stored, so gRadioConfig and the caller then share one list;
        // setContactDTMF copies instead.
        gRadioConfig.listChannelMR = listMR;
    }

    /// <summary>
    /// 设置VFO数据
    /// </summary>
    /// <param name="listVFO"></param>
    public void setVFO(List<ChannelForm> listVFO)
    {
        gRadioConfig.listChannelVFO = listVFO;
    }

    /// <summary>
    /// 设置FM对象
    /// </summary>
    /// <param name="gsFM"></param>
    public void setRadioFreq(FreqFMChanForm gsFM)
    {
        gRadioConfig.gsRadioFreq = gsFM;
    }

    public void setDTMFSetting(DTMFSettingForm gsDTMFSetting)
    {
        gRadioConfig.gsDTMFSetting = gsDTMFSetting;
    }

    /// <summary>
    /// This setter copies the entries into the existing list instead of replacing the reference, so
    /// gRadioConfig keeps its own list and later changes to listDTMF do not reach it.
    /// </summary>
    public void setContactDTMF(List<ContactDTMFForm> listDTMF)
    {
        gRadioConfig.listContactDTMF.Clear();
        gRadioConfig.listContactDTMF.AddRange(listDTMF);
    }

    /// <summary>
    /// defaultListIndex is the default scan list. -1 means none; it is written to the device as a
    /// byte.
    /// </summary>
    public void setScanList(List<ScanItemForm> listScan, int defaultListIndex)
    {
        // listScan is stored by reference, as in setMR; deviceWrite expects it to hold at least
        // two items.
        gRadioConfig.listScan = listScan;
        gRadioConfig.DefaultListIndex = defaultListIndex;
    }
    public void setAdvance(AdvanceParaForm gsAdvance)
    {
        gRadioConfig.gsAdvance = gsAdvance;
    }    

    private void InitRadio()
    {
        // Apart from iLanguage (0 here, 1 in ParaCommParse), the general-setting values equal
        // ParaCommParse's fallbacks, and the key and DTMF values equal those of ParaKeyParse and
        // ParaDTMFParse.
        gRadioConfig = new RadioConfig();

        gRadioConfig.gsCommSetting.inudPressTime = 2;
        gRadioConfig.gsCommSetting.iPowerSave = 4;
        gRadioConfig.gsCommSetting.iBackLight = 5;
        gRadioConfig.gsCommSetting.iChanDisplayFlag = 0;
        gRadioConfig.gsCommSetting.iTailToneFlag = 1;
        gRadioConfig.gsCommSetting.iVFOFlag = 1;
        gRadioConfig.gsCommSetting.iVoxLevel = 5;
        gRadioConfig.gsCommSetting.iFastCallChannel = -1;
        gRadioConfig.gsCommSetting.iMicSensitive = 2;
        gRadioConfig.gsCommSetting.iDoubleWait = 1;
        gRadioConfig.gsCommSetting.iSQLLevel = 4;
        gRadioConfig.gsCommSetting.iBandDiffRxTx = 0;
        gRadioConfig.gsCommSetting.iKeyTone = 1;
        gRadioConfig.gsCommSetting.ibBeepFlag = 1;
        gRadioConfig.gsCommSetting.iAutoKeyLock = 0;
        gRadioConfig.gsCommSetting.iScanRestore = 1;
        gRadioConfig.gsCommSetting.iWelcomeDisplay = 1;
        gRadioConfig.gsCommSetting.iAlarmType = 1;
        gRadioConfig.gsCommSetting.iOverTone = 0;
        gRadioConfig.gsCommSetting.iToneClearFlag = 0;
        gRadioConfig.gsCommSetting.bKillDecode = false;
        gRadioConfig.gsCommSetting.iNOAAScanFlag = 1;
        gRadioConfig.gsCommSetting.sAccessPwd = string.Empty;
        gRadioConfig.gsCommSetting.sLogoStr1 = string.Empty;
        gRadioConfig.gsCommSetting.sLogoStr2 = string.Empty;
        gRadioConfig.gsCommSetting.iLanguage = 0;

        gRadioConfig.gsKeySwitch.Key1Short = 3;
        gRadioConfig.gsKeySwitch.Key1Long = 8;
        gRadioConfig.gsKeySwitch.Key2Short = 1;
        gRadioConfig.gsKeySwitch.Key2Long = 6;

        // ChannelCount empty MR entries and 14 VFO entries, so deviceWrite's list path covers
        // every slot and builds the map size its scan-flag loop expects.
        gRadioConfig.listChannelMR = new List<ChannelForm>();
        for (int ic = 0; ic < ProtocolStruct.ChannelCount; ic++)
        {
            gRadioConfig.listChannelMR.Add(new ChannelForm());
        }

        gRadioConfig.listChannelVFO = new List<ChannelForm>();
        for (int ic = 0; ic < 14; ic++)
        {
            gRadioConfig.listChannelVFO.Add(new ChannelForm());
        }

        // Both FM arrays get FmFreqCount entries, all inactive and 0.0, because deviceWrite
        // indexes both up to that count.
        gRadioConfig.gsRadioFreq.active = new bool[FirmwareConfig.FmFreqCount];
        gRadioConfig.gsRadioFreq.freqFM = new double[FirmwareConfig.FmFreqCount];

        gRadioConfig.gsDTMFSetting.txtLocalDTMFNo = "123";
        gRadioConfig.gsDTMFSetting.txtKillNo = "ABCD9";
        gRadioConfig.gsDTMFSetting.txtActiveNo = "9DCBA";
        gRadioConfig.gsDTMFSetting.SeparatorNo = "*";
        gRadioConfig.gsDTMFSetting.GroupNo = "#";
        gRadioConfig.gsDTMFSetting.nudResetTimeLen = 5;
        gRadioConfig.gsDTMFSetting.DecodeRsp = 0;
        gRadioConfig.gsDTMFSetting.txtUpCode = "12345";
        gRadioConfig.gsDTMFSetting.txtDownCode = "54321";
        gRadioConfig.gsDTMFSetting.iSideTone = 1;
        gRadioConfig.gsDTMFSetting.nudBeforehandTime = 300;
        gRadioConfig.gsDTMFSetting.nudFirstCodeTime = 100;
        gRadioConfig.gsDTMFSetting.nudStarCodeTime = 100;
        gRadioConfig.gsDTMFSetting.nudCodeTime = 100;
        gRadioConfig.gsDTMFSetting.nudCodeInterval = 100;

        gRadioConfig.listContactDTMF = new List<ContactDTMFForm>();

        gRadioConfig.DefaultListIndex = -1;

        // Two empty scan lists, since deviceWrite reads listScan[0] and listScan[1].
        gRadioConfig.listScan = new List<ScanItemForm>();
        for (int ic = 0; ic < 2; ic++)
        {
            ScanItemForm item = new ScanItemForm();
            item.ChanIndexes = new List<int>();
            gRadioConfig.listScan.Add(item);
        }
        gRadioConfig.gsAdvance.txtLogoStr1 = string.Empty;
        gRadioConfig.gsAdvance.txtLogoStr2 = string.Empty;
        gRadioConfig.gsAdvance.txtAccessPwd = string.Empty;
        gRadioConfig.gsAdvance.i200MTxFlag = 0;
        gRadioConfig.gsAdvance.i350MTxFlag = 1;
        gRadioConfig.gsAdvance.i500MTxFlag = 0;
        gRadioConfig.gsAdvance.iLimitFreqFlag = 0;
        gRadioConfig.gsAdvance.bKilled = false;
        gRadioConfig.gsAdvance.bProhit350M = false;
        gRadioConfig.gsAdvance.bProhitChanEncrypt = false;
    }

    /// <summary>
    /// Returns MR slot index to name for valid channels only. An open MR grid takes priority over
    /// gRadioConfig, so unsaved grid edits are included.
    /// </summary>
    public Dictionary<int, string> GetValidChannels()
    {
        Dictionary<int, string> dictValid = new Dictionary<int, string>();
        if (FrmChannelMRs.isValidMRs())
        {
            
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
            // i follows list position and also advances for invalid entries, so the keys are slot
            // numbers and not counts of valid channels.
            int i =0;
            foreach (ChannelForm channel in gRadioConfig.listChannelMR)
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
    public bool GetProhibit350M()
    {
        if (FrmAdvancePara.IsFrmAdvanceParaOpen())
        {
            return FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().bProhit350M;
        }
        else
        {
            return gRadioConfig.gsAdvance.bProhit350M;
        }

    }
    /// <summary>
    /// 获取 信道加密属性 具体选项
    /// </summary>
    public bool GetProhibitChanEncrypt()
    {
        if (FrmAdvancePara.IsFrmAdvanceParaOpen())
        {
            return FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct().bProhitChanEncrypt;
        }
        else
        {
            return gRadioConfig.gsAdvance.bProhitChanEncrypt;
        }
    }

    private void FrmMain_KeyDown(object sender, KeyEventArgs e)
    {
    
    }

    private void addnodAdvance()
    {

        // The node text comes from resources in the current UI culture; its name nodAdvance is
        // what hasnodAdvance and the hide sequence look it up by.
        TreeNode nodAdvance = new TreeNode(App.rm.GetString("FrmMain_NodeAdvance"));
        nodAdvance.Name = "nodAdvance";
        tvwParaList.Nodes["nodRoot"].Nodes.Add(nodAdvance);
    }

    private bool hasnodAdvance()
    {
        // Only the root's direct children are checked.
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
