/*
 * Loads the program settings, prepares the UI, and moves the radio configuration between .cxf
 * files, the open editor windows and gRadioConfig. Opening a file imports it with CxfFile, passes
 * it through parseRadio, which clamps each section and adopts it as gRadioConfig, and then
 * UpdateChildForms pushes it into every open MDI child. Saving goes the other way: saveFile builds
 * a fresh RadioConfig, taking each section from its editor when that window is open and from
 * gRadioConfig otherwise, and exports it. strCurrFileName and App.sSavePath carry the current file
 * and folder between these calls.
 */
using PELLALIN;
using PELLALIN.Base;
using PELLALIN2;
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Configuration;
using System.Collections.Generic;
using System.Windows.Forms;

public partial class FrmMain : Form
{
    /// <summary>
    /// 初始化加载程序配置文件
    /// </summary>
    private void loadSettings()
    {
        // Each key is read on its own, so an absent key only skips that one setting; only a parse
        // failure ends the whole block early.
        try
        {
//保存路径
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SavePath"]))
            {
                App.sSavePath = ConfigurationManager.AppSettings["SavePath"].ToString();
            }
            else
            {
                // Without a configured folder, the open and save dialogs start in the executable's
                // folder.
                App.sSavePath = Application.StartupPath;
            }
            //保存上次使用的端口
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SerialPort"]))
            {
                // With no stored port, App.sSerialPort keeps its initial empty string.
                App.sSerialPort = ConfigurationManager.AppSettings["SerialPort"].ToString();
            }
//公司id
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CompanyID"]))
            {
                // int.Parse throws on a non-numeric value. The catch below then shows one error
                // and skips the later keys, so PrintLevel keeps whatever value it already had.
                App.iCompanyID = int.Parse(ConfigurationManager.AppSettings["CompanyID"].ToString());
            }

//打印级别
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["PrintLevel"]))
            {
                // A missing PrintLevel key gives 1, so the traffic log, kept open while the level
                // is above 0, is on by default.
                App.iPrintLevel = int.Parse(ConfigurationManager.AppSettings["PrintLevel"].ToString());
            }
            else
            {
                App.iPrintLevel = 1;
            }
        }
        catch (System.Exception)
        {
            // One message covers any failure; values already assigned before the failing key keep
            // their new contents.
            MessageBox.Show(this, App.rm.GetString("FrmMain_LoadParaFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// 初始化UI与软件标题
    /// </summary>
    private void loadUI()
    {
        // Ten level labels; the settings form maps levels 1..10 onto indexes 0..9.
        App.aFrmCommSettingLevel = new string[10];
        App.aFrmCommSettingLevel[0] = App.rm.GetString("FrmCommSetting_Level1");
        App.aFrmCommSettingLevel[1] = App.rm.GetString("FrmCommSetting_Level2");
        App.aFrmCommSettingLevel[2] = App.rm.GetString("FrmCommSetting_Level3");
        App.aFrmCommSettingLevel[3] = App.rm.GetString("FrmCommSetting_Level4");
        App.aFrmCommSettingLevel[4] = App.rm.GetString("FrmCommSetting_Level5");
        App.aFrmCommSettingLevel[5] = App.rm.GetString("FrmCommSetting_Level6");
        App.aFrmCommSettingLevel[6] = App.rm.GetString("FrmCommSetting_Level7");
        App.aFrmCommSettingLevel[7] = App.rm.GetString("FrmCommSetting_Level8");
        App.aFrmCommSettingLevel[8] = App.rm.GetString("FrmCommSetting_Level9");
        App.aFrmCommSettingLevel[9] = App.rm.GetString("FrmCommSetting_Level10");
        // The four PTT-ID labels match the valid PTTId range 0..3 used by ParaChanParse.
        App.aFrmChannelAnalogPTTID = new string[4];
        // Index order is the PTTId code: 0 none, 1 BOT, 2 EOT, 3 both.
        App.aFrmChannelAnalogPTTID[0] = App.rm.GetString("FrmChannelAnalog_PTTIDNone");
        App.aFrmChannelAnalogPTTID[1] = App.rm.GetString("FrmChannelAnalog_PTTIDBOT");
        App.aFrmChannelAnalogPTTID[2] = App.rm.GetString("FrmChannelAnalog_PTTIDEOT");
        App.aFrmChannelAnalogPTTID[3] = App.rm.GetString("FrmChannelAnalog_PTTIDBOTH");

        // FrmMain_KeyPress compares typed characters with these byte arrays one by one, so they
        // must stay single-byte ASCII.
        cheatCodeFrmMainShow = Encoding.ASCII.GetBytes("qs975gcms");
        cheatCodeFrmMainHide = Encoding.ASCII.GetBytes("rmgcms");
        
        // Device actions stay disabled until mitSettingCOM_Click sees a connected port.
        EnableUI(false);
        // Each removal looks up the node by name and assumes it exists in the designer tree.
        // Removing one that was already removed throws.
        tvwParaList.Nodes["nodRoot"].Nodes["nodAccessories"].Remove();
        tvwParaList.Nodes["nodRoot"].Nodes["nodMenu"].Remove();
        tvwParaList.Nodes["nodRoot"].Nodes["nodContact"].Remove();
        // The MR and VFO nodes stay in the tree; only their child nodes are cleared.
        tvwParaList.Nodes["nodRoot"].Nodes["nodChannelList"].Nodes["nodChannelMR"].Nodes.Clear();
        tvwParaList.Nodes["nodRoot"].Nodes["nodChannelList"].Nodes["nodChannelVFO"].Nodes.Clear();
        // These removals run on the designer tree, so loadUI can run only once per window without
        // throwing.
        tvwParaList.Nodes["nodRoot"].Nodes["nodScan"].Nodes["nodScanList1"].Remove();
        // The advanced node is removed unless this is the serial build. In that build it stays and
        // showAdvancePara is on, which makes OnDeviceRead and deviceWrite also transfer the 0x0F40
        // block.
        if (!App.flSerialVersion)
        {
            App.showAdvancePara = false;
            tvwParaList.Nodes["nodRoot"].Nodes["nodAdvance"].Remove();
        }
        else
        {
            App.showAdvancePara = true;
        }
       
        // Expanding after the removals shows the pruned tree fully open.
        tvwParaList.ExpandAll();

        // The base title comes from the string table; the serial build appends its suffix below.
        this.Text = App.rm.GetString("FrmMain_Text");
        // In the serial build, the title shows the executable's creation time as its build stamp.
        if (App.flSerialVersion)
        {
            //串口程序-根据文件创建时间得到程序版本日期
            FileInfo exeInfo = new FileInfo(Application.ExecutablePath);
            // The creation time is whatever the file system recorded for this executable, not a
            // value built into the program.
            string sBuildTime = exeInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
            this.Text = this.Text + " (MOD:Advance+NoLimitFreqEdit+FullLog+Russian "+sBuildTime+")";
        }
    }
    /// <summary>
    /// 使能可用UI
    /// </summary>
    /// <param name="bEnable"></param>
    private void EnableUI(bool bEnable)
    {
        // One flag drives the device menu items, their toolbar buttons and both password items
        // together; reboot has no toolbar button here.
        this.mitDeviceRead.Enabled = bEnable;
        this.mitDeviceWrite.Enabled = bEnable;
        this.mitDeviceUpdate.Enabled = bEnable;
        this.mitDeviceLog.Enabled = bEnable;
        this.mitDeviceReboot.Enabled = bEnable;
        this.tbnDeviceRead.Enabled = bEnable;
        this.tbnDeviceWrite.Enabled = bEnable;
        this.tbnDeviceUpdate.Enabled = bEnable;
        this.tbnDeviceLog.Enabled = bEnable;
        this.mitSettingPasswdRead.Enabled = bEnable;
        this.mitSettingPasswdWrite.Enabled = bEnable;
    }

    /// <summary>
    /// 打开配置文件
    /// </summary>
    private void fileOpen()
    {
        try
        {
            dlgOpenFile.AddExtension = false;
            // CheckFileExists makes the dialog refuse names that do not exist, so importCXF is
            // handed an existing path.
            dlgOpenFile.CheckFileExists = true;
            dlgOpenFile.CheckPathExists = true;
            dlgOpenFile.DereferenceLinks = true;
            // Filter index 0 is treated as the first filter, so *.cxf is preselected.
            dlgOpenFile.Filter = App.rm.GetString("FrmMain_ConfigFile") + "(*)|*.cxf|" + App.rm.GetString("FrmMain_File") + "(*.*)|*.*";
            // The dialog opens in the last folder stored by open or save.
            dlgOpenFile.InitialDirectory = App.sSavePath;
            dlgOpenFile.FilterIndex = 0;
            dlgOpenFile.ValidateNames = true;
            dlgOpenFile.Multiselect = false;
            if (dlgOpenFile.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(dlgOpenFile.FileName))
            {
                return;
            }
            // A new CxfFile is made for each import; nothing is kept between opens.
            CxfFile cxf = new CxfFile();
            RadioConfig radio = cxf.importCXF(dlgOpenFile.FileName);
            // importCXF may return null. Then nothing changes, not even the saved folder.
            if (radio != null)
            {
                // parseRadio replaces gRadioConfig only when every check passes; open child forms are
                // then refreshed from it, and only then does the file become the target of a
                // later plain Save.
                if (parseRadio(radio))
                {
                    strCurrFileName = dlgOpenFile.FileName;
                    tllCurrSaveFileName.Text = App.rm.GetString("FrmMain_CurrentFile") + strCurrFileName;
                    UpdateChildForms(gRadioConfig);
                }
                // The folder is remembered even when parseRadio rejected the content.
                AppSettingHelper.UpdateAppSetting("SavePath", Path.GetDirectoryName(dlgOpenFile.FileName));
                // The folder is written to the config file and to App.sSavePath together, so both
                // the next dialog and the next run start there.
                App.sSavePath = Path.GetDirectoryName(dlgOpenFile.FileName);
            }
        }
        catch (System.Exception ex)
        {
            // Any exception from import, parse or refresh lands here with its message; if it came
            // from UpdateChildForms, gRadioConfig has already been replaced.
            MessageBox.Show(this, App.rm.GetString("FrmMain_ReadParaFail") + ex.Message, App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// 保存配置文件
    /// </summary>
    /// <param name="fileName"></param>
    private void saveFile(string fileName)
    {
        // An empty name writes nothing and shows no message.
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }
        try
        {
            // The new RadioConfig is filled section by section; an open editor's current contents
            // win, so edits not yet stored back in gRadioConfig still reach the file.
            RadioConfig radio = new RadioConfig();
            // Each section follows the same rule: read from the window if it is open, else reuse
            // the gRadioConfig section.
            if (FrmKeyswitch.IsFrmKeySwitchOpen())
            {
                radio.gsKeySwitch = FrmKeyswitch.GetFrmKeyswitch().GetKeySwitch();
            }
            else
            {
                radio.gsKeySwitch = gRadioConfig.gsKeySwitch;
            }
            if (FrmCommSetting.isFrmCommSettingOpen())
            {
                radio.gsCommSetting = FrmCommSetting.getFrmCommSetting().getCommSetting();
            }
            else
            {
                radio.gsCommSetting = gRadioConfig.gsCommSetting;
            }
            radio.listChannelMR = new List<ChannelForm>();
            // For MR channels the check is isValidMRs rather than a plain open test.
            if (FrmChannelMRs.isValidMRs())
            {
                // The MR grid always gives exactly 200 rows, one per slot.
                for (int i = 0; i < ProtocolStruct.ChannelCount; i++)
                {
                    ChannelForm ch = FrmChannelMRs.getFrmChannelMRs().GridRowToChannel(i);
                    radio.listChannelMR.Add(ch);
                }
            }
            else
            {
                // Closed editors share references with gRadioConfig rather than copies. The export only
                // reads them.
                radio.listChannelMR = gRadioConfig.listChannelMR;
            }
            radio.listChannelVFO = new List<ChannelForm>();
            if (FrmChannelVFOs.IsFrmChannelVFOOpen())
            {
                // The VFO grid always gives exactly 14 rows.
                for (int i = 0; i < 14; i++)
                {
                    ChannelForm ch = FrmChannelVFOs.getFrmChannelVFOs().GridRowToChannel(i);
                    radio.listChannelVFO.Add(ch);
                }
            }
            else
            {
                radio.listChannelVFO = gRadioConfig.listChannelVFO;
            }
            if (FrmRadioFreq.IsFrmRadioFreqOpen())
            {
                radio.gsRadioFreq = FrmRadioFreq.GetFrmRadioFreq().GetRadioFreq();
            }
            else
            {
                radio.gsRadioFreq = gRadioConfig.gsRadioFreq;
            }
            if (FrmDTMFSetting.IsDTMFSettingFormOpen())
            {
                radio.gsDTMFSetting = FrmDTMFSetting.GetFrmDTMFSetting().GetDTMFSetting();
            }
            else
            {
                radio.gsDTMFSetting = gRadioConfig.gsDTMFSetting;
            }
            if (FrmContactDTMF.IsContactDTMFFormOpen())
            {
                radio.listContactDTMF = FrmContactDTMF.GetFrmContactDTMF().GetContactDTMF();
            }
            else
            {
                radio.listContactDTMF = gRadioConfig.listContactDTMF;
            }
            radio.listScan = new List<ScanItemForm>();
            if (FrmScanLists.FrmScanListsOpen())
            {
                // Exactly two scan lists are taken from the open form.
                for (int i = 0; i < 2; i++)
                {
                    ScanItemForm item = FrmScanLists.GetFrmScanLists().GetRowScanItem(i);
                    radio.listScan.Add(item);
                }
                // The default scan list index is taken from the same open window as the two lists,
                // so they stay consistent.
                radio.DefaultListIndex = FrmScanLists.GetFrmScanLists().GetIndexScan();
            }
            else
            {
                radio.listScan = gRadioConfig.listScan;
                radio.DefaultListIndex = gRadioConfig.DefaultListIndex;
            }
            // The advanced block is saved whatever showAdvancePara says; when its window is closed
            // the block comes from gRadioConfig.
            if (FrmAdvancePara.IsFrmAdvanceParaOpen())
            {
                radio.gsAdvance = FrmAdvancePara.GetFrmAdvancePara().GetAdvanceParaStruct();
            }
            else
            {
                radio.gsAdvance = gRadioConfig.gsAdvance;
            }
            CxfFile cxf = new CxfFile();
            // If export throws, the stored folder below is not updated.
            cxf.exportCXF(radio, fileName);
            AppSettingHelper.UpdateAppSetting("SavePath", Path.GetDirectoryName(fileName));
            App.sSavePath = Path.GetDirectoryName(fileName);
        }
        catch (System.Exception ex)
        {
            // Failures are reported with the exception text; strCurrFileName is left as it was.
            MessageBox.Show(this, App.rm.GetString("FrmMain_SaveParaFail") + ex.Message, App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// 配置文件另存为
    /// </summary>
    private void saveFileAs()
    {
        try
        {
            // CheckFileExists is off so a new name can be typed; overwriting an existing file is
            // left to the dialog's defaults.
            dlgSaveFile.AddExtension = true;
            dlgSaveFile.CheckFileExists = false;
            dlgSaveFile.CheckPathExists = true;
            dlgSaveFile.DereferenceLinks = true;
            dlgSaveFile.Filter = App.rm.GetString("FrmMain_ConfigFile") + "(*)|*.cxf|" + App.rm.GetString("FrmMain_File") + "(*.*)|*.*";
            dlgSaveFile.InitialDirectory = App.sSavePath;
            dlgSaveFile.FilterIndex = 0;
            dlgSaveFile.ValidateNames = true;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            dlgSaveFile.RestoreDirectory = true;
            // A cancelled dialog or an empty name changes nothing, and any exception here is
            // silently dropped.
            if (dlgSaveFile.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(dlgSaveFile.FileName))
            {
                // The current file name is set before saving, so it stays the Save target even
                // when the export below fails and reports an error.
                strCurrFileName = dlgSaveFile.FileName;
                tllCurrSaveFileName.Text = App.rm.GetString("FrmMain_CurrentFile") + strCurrFileName;
                saveFile(strCurrFileName);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// 根据单一设备返回的版本信息更新可用版本
    /// </summary>
    /// <param name="strSoftVer"></param>
    /// <param name="strHardVer"></param>
    private void baseInfoSetVersion(string strSoftVer, string strHardVer)
    {
        // Called on the UI thread through BeginInvoke from decodePassword; each call replaces
        // gsBaseInfo with a new record rather than editing the old one.
        gsBaseInfo = new BaseInfoForm();
        gsBaseInfo.strSoftVer = strSoftVer;
        gsBaseInfo.strReverved = string.Empty;
        gsBaseInfo.strHardVer = strHardVer;
    }

    /// <summary>
    /// 解析配置参数对象
    /// </summary>
    /// <param name="radio"></param>
    /// <returns></returns>
    private bool parseRadio(RadioConfig radio)
    {
        
        // Checks run in order common, keys, MR channels, VFO channels, DTMF; each one clamps radio
        // in place, and the first failure returns before gRadioConfig is touched. Scan lists,
        // broadcast frequencies, contacts and advanced data pass through unchecked.
        if (!ParaCommParse(ref radio.gsCommSetting))
        {
            MessageBox.Show(this, App.rm.GetString("FrmMain_ParaCommParseFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        if (!ParaKeyParse(ref radio.gsKeySwitch))
        {
            MessageBox.Show(this, App.rm.GetString("FrmMain_ParaKeyParseFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        // Only channels marked valid are clamped; unprogrammed slots keep their default fields
        // untouched.
        for (int i = 0; i < radio.listChannelMR.Count; i++)
        {
            if (radio.listChannelMR[i].isChanlValid)
            {
                // The struct is copied out, clamped and written back, because a list element
                // cannot be passed by ref.
                ChannelForm ch = radio.listChannelMR[i];
                if (!ParaChanParse(ref ch))
                {
                    MessageBox.Show(this, App.rm.GetString("FrmMain_ParaMRChanParseFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                radio.listChannelMR[i] = ch;
            }
        }
        // VFO slots get the same per-channel clamping as MR slots.
        for (int i = 0; i < radio.listChannelVFO.Count; i++)
        {
            if (radio.listChannelVFO[i].isChanlValid)
            {
                ChannelForm ch = radio.listChannelVFO[i];
                if (!ParaChanParse(ref ch))
                {
                    MessageBox.Show(this, App.rm.GetString("FrmMain_ParaVFOChanParseFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                radio.listChannelVFO[i] = ch;
            }
        }
        // DTMF is checked last, after both channel lists have already been written back into
        // radio.
        if (!ParaDTMFParse(ref radio.gsDTMFSetting))
        {
            MessageBox.Show(this, App.rm.GetString("FrmMain_ParaDTMFParseFail"), App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        // Adoption is by reference; the caller's object becomes gRadioConfig.
        gRadioConfig = radio;
        return true;
    }

    /// <summary>
    /// 设置活动窗口显示配置数据
    /// </summary>
    /// <param name="form"></param>
    /// <param name="radio"></param>
    private void SetActiveChildForm(Form form, RadioConfig radio)
    {
        // Dispatches by window type; each branch reaches the window through its singleton getter,
        // which returns the same live instance as form while it is open. The base info window
        // reads gsBaseInfo, not radio.
        if (form is FrmBaseInfo)
        {
            FrmBaseInfo.getFrmBaseInfo().FrmUISetVersions(gsBaseInfo);
        }
        else if (form is FrmCommSetting)
        {
            FrmCommSetting.getFrmCommSetting().SetCommSettings(radio.gsCommSetting);
        }
        else if (form is FrmChannelMRs)
        {
            // Replaces the whole MR grid, discarding unsaved edits in that window.
            FrmChannelMRs.getFrmChannelMRs().SetChannelsMR(radio.listChannelMR);
        }
        else if (form is FrmChannelVFOs)
        {
            FrmChannelVFOs.getFrmChannelVFOs().SetChannelsVFO(radio.listChannelVFO);
        }
        else if (form is FrmKeyswitch)
        {
            FrmKeyswitch.GetFrmKeyswitch().SetKeySwitch(radio.gsKeySwitch);
        }
        else if (form is FrmRadioFreq)
        {
            FrmRadioFreq.GetFrmRadioFreq().SetRadioFreqGrid(radio.gsRadioFreq);
        }
        else if (form is FrmDTMFSetting)
        {
            FrmDTMFSetting.GetFrmDTMFSetting().SetDTMFSetting(radio.gsDTMFSetting);
        }
        else if (form is FrmContactDTMF)
        {
            FrmContactDTMF.GetFrmContactDTMF().SetContactDTMF(radio.listContactDTMF);
        }
        else if (form is FrmScanLists)
        {
            // The default index is set before the lists are loaded.
            FrmScanLists.GetFrmScanLists().SetIndexScan(radio.DefaultListIndex);
            FrmScanLists.GetFrmScanLists().SetListScan(radio.listScan);
        }
        else if (form is FrmAdvancePara)
        {
            FrmAdvancePara.GetFrmAdvancePara().SetAdvanceParamUI(radio.gsAdvance);
        }
    }

    /// <summary>
    /// 配置数据改变通知更新
    /// </summary>
    /// <param name="clRadio"></param>
    private void UpdateChildForms(RadioConfig clRadio)
    {
        // Inactive children are refreshed first and the active child last, so the window in front
        // gets the final refresh.
        foreach (Form frm in this.MdiChildren)
        {
            if (frm != this.ActiveMdiChild)
            {
                SetActiveChildForm(frm, clRadio);
            }
        }
        if (this.ActiveMdiChild != null)
        {
            SetActiveChildForm(ActiveMdiChild, clRadio);
        }
        if (FrmCommSetting.isFrmCommSettingOpen())
        {
            // The fast-call combo box is refilled only when the general settings window is the
            // active child.
            if ((this.ActiveMdiChild != null) && (this.ActiveMdiChild == FrmCommSetting.getFrmCommSetting()))
            {
                FrmCommSetting.getFrmCommSetting().UpdateFastCallChannelComboBox(clRadio.gsCommSetting.iFastCallChannel);
            }
        }
        if (FrmScanLists.FrmScanListsOpen())
        {
            // The scan lists' channel choices are refreshed only when that window is the active
            // child.
            if ((this.ActiveMdiChild != null) && (this.ActiveMdiChild == FrmScanLists.GetFrmScanLists()))
            {
                FrmScanLists.GetFrmScanLists().UpdateChannels();
            }
        }
    }
   
}
