/*
 * Handles the main window's menu, toolbar, tree and keyboard events and passes each on to the
 * form's worker methods. Save and device-write actions first move focus to the menu strip or
 * toolbar with App.IsFocused raised, and go ahead only if App.bInputInvalid is still false
 * afterwards. Clicking a node in the parameter tree opens or activates the matching
 * single-instance editor inside this MDI window. Two key-sequence matchers add or remove the
 * advanced-parameter node and set App.showAdvancePara, which widens device reads and writes to the
 * advanced block.
 */
using PELLALIN.Base;
using PELLALIN2;
using C1.Win.C1Command;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;


public partial class FrmMain : Form
{
    #region 菜单栏菜单
    #region mitFile

    private void mitFileOpen_Click(object sender, EventArgs e)
    {
        //文件-》打开
        this.fileOpen();
    }

    private void mitFileClose_Click(object sender, EventArgs e)
    {
        
    }

    private void mitFileSave_Click(object sender, EventArgs e)
    {
        //文件-》保存
        App.bInputInvalid = false;
        // Moving focus to the menu strip makes the focused editor control lose focus, so a handler
        // that runs on that change can set App.bInputInvalid before the check below. App.IsFocused
        // is true only during this focus change.
        App.IsFocused = true;
        mnuMain.Focus();
        App.IsFocused = false;
        if (!App.bInputInvalid)
        {
            // A known file name is saved in place; otherwise the user is asked for a name.
            if (!string.IsNullOrEmpty(strCurrFileName))
            {
                saveFile(strCurrFileName);
            }
            else
            {
                saveFileAs();
            }
        }
    }

    private void mitSaveAs_Click(object sender, EventArgs e)
    {
        //文件-》另存为
        App.bInputInvalid = false;
        App.IsFocused = true;
        mnuMain.Focus();
        App.IsFocused = false;
        if (!App.bInputInvalid)
        {
            saveFileAs();
        }
    }

    /// <summary>
    /// Application.Exit also raises FrmMain_FormClosing, so the port and the log are closed on this
    /// path too.
    /// </summary>
    private void mitFileExit_Click(object sender, EventArgs e)
    {
        //文件-》退出
        System.Windows.Forms.Application.Exit();
    }
    #endregion

    #region  mitDevice
    /// <summary>
    /// 读取设备
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mitDeviceRead_Click(object sender, EventArgs e)
    {
        // Unlike writing, reading starts without the focus check.
        this.OnDeviceRead();
    }

    /// <summary>
    /// 写入设备
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mitDeviceWrite_Click(object sender, EventArgs e)
    {
        // Same focus check as saving, so a value the editor flags as invalid stops the write
        // before anything is sent.
        App.bInputInvalid = false;
        App.IsFocused = true;
        mnuMain.Focus();
        App.IsFocused = false;
        if (!App.bInputInvalid)
        {
            this.deviceWrite();
        }
    }

    private void mitDeviceUpdate_Click(object sender, EventArgs e)
    {
        this.deviceUpdate();
    }

    private void mitDeviceLog_Click(object sender, EventArgs e)
    {
        this.deviceLog();
    }

    private void mitDeviceReboot_Click(object sender, EventArgs e)
    {
        
    }

    #endregion

    #region mitSetting
    private void mitSettingCOM_Click(object sender, EventArgs e)
    {
        FrmConnectionCOM dlg = new FrmConnectionCOM();
        dlg.ShowDialog();
        // The menu check mark and EnableUI follow App.isSerialPortConnected after the dialog
        // closes: 1 enables, 0 disables, and any other value leaves both as they were.
        if (App.isSerialPortConnected == 1)
        {
            mitSettingCOM.Checked = true;
            EnableUI(true);
        }
        else if (App.isSerialPortConnected == 0)
        {
            mitSettingCOM.Checked = false;
            EnableUI(false);
        }
    }

    private void mitSettingPasswdRead_Click(object sender, EventArgs e)
    {
        // The handshake is sent with a fresh timestamp before the password dialog opens; if it
        // fails, the connect error is shown and the dialog is not opened.
        App.uUnixTimestamp = (uint)Utils.GetUnixTimestamp(DateTime.Now);
        //发送握手
        if (!RadioHelper.serialPortSendConnect(App.uUnixTimestamp))
        {
            MessageBox.Show(this, App.rm.GetString("FrmMain_ConnectFail"), App.rm.GetString("DialogTitle_Error"),
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        FrmPasswdSet dlg = new FrmPasswdSet(0);
        dlg.ShowDialog();
        
    }

    private void mitSettingPasswdWrite_Click(object sender, EventArgs e)
    {
        
        
    }

    private void mitSettingLanguage_Click(object sender, EventArgs e)
    {
        // The dialog writes its choice into App.ilang, so the culture is changed only when the
        // value differs from the one saved here. 0 selects zh-CHS and 1 selects en. Only the
        // current thread's UI culture is set, which affects resources looked up from then on.
        int iLangBefore = App.ilang;
        FrmLanguageSelect dlg = new FrmLanguageSelect(App.ilang);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            if (App.ilang != iLangBefore)  //语言切换
            {
                if (App.ilang == 0)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
                }
                else if (App.ilang == 1)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                }
            }
        }
    }

    #endregion


    #region window
    private void mitWindowCascade_Click(object sender, EventArgs e)
    {
        // Arranges the open editors inside the MDI area, cascaded here and tiled horizontally
        // below.
        this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
    }

    private void mitWindowTile_Click(object sender, EventArgs e)
    {
        this.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
    }

    private void mitWindowClear_Click(object sender, EventArgs e)
    {
        // Closes every MDI child editor; once closed, deviceWrite and the getters read
        // gRadioConfig instead of those editors.
        foreach (Form form in this.MdiChildren)
        {
            form.Close();
        }
    }
    #endregion


    #region help

    private void mitHelpAbout_Click(object sender, EventArgs e)
    {
        //关于提示
        FrmAbout dlg = new FrmAbout();
        dlg.ShowDialog();

    }

    private void mitHelpDoc_Click(object sender, EventArgs e)
    {
        FrmDoc dlg = new FrmDoc();
        dlg.ShowDialog();
    }

    #endregion




    #endregion



    #region 控件
    private void tvwParaList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        // Node names starting with nodChnl (at least 8 characters) or nodScanList (at least 12)
        // carry an index in Tag, which must parse as an integer or int.Parse throws.
        if ((e.Node.Name.Length >= 8) && e.Node.Name.Substring(0, 7).Equals("nodChnl"))
        {
            if (e.Node.Tag != null)
            {
                int iIndex = int.Parse(e.Node.Tag.ToString());

            }
        }
        else if ((e.Node.Name.Length >= 12) && e.Node.Name.Substring(0, 11).Equals("nodScanList"))
        {
            if (e.Node.Tag != null)
            {
                int iIndex = int.Parse(e.Node.Tag.ToString());
            }
        }
        else
        {
            // Each editor is a single instance. If it is already open it is only activated, so
            // unsaved edits are kept. Otherwise it opens and is filled from gRadioConfig.
            switch (e.Node.Name)
            {
                case "nodBaseInfo":
                    // The base-info view has no open check: every click shows it again and resets
                    // its version fields from gsBaseInfo.
                    this.mdiShow(FrmBaseInfo.getFrmBaseInfo());
                    FrmBaseInfo.getFrmBaseInfo().FrmUISetVersions(this.gsBaseInfo);
                    break;
                case "nodKeyswitch":
                    if (FrmKeyswitch.IsFrmKeySwitchOpen())
                    {
                        FrmKeyswitch.GetFrmKeyswitch().Activate();
                    }
                    else
                    {
                        mdiShow(FrmKeyswitch.GetFrmKeyswitch());
                        FrmKeyswitch.GetFrmKeyswitch().SetKeySwitch(gRadioConfig.gsKeySwitch);
                    }
                    break;
                case "nodCommSetting":
                    if (FrmCommSetting.isFrmCommSettingOpen())
                    {
                        FrmCommSetting.getFrmCommSetting().Activate();
                    }
                    else
                    {
                        mdiShow(FrmCommSetting.getFrmCommSetting());
                        FrmCommSetting.getFrmCommSetting().SetCommSettings(gRadioConfig.gsCommSetting);
                    }
                    break;
                case "nodDTMFSetting":
                    if (FrmDTMFSetting.IsDTMFSettingFormOpen())
                    {
                        FrmDTMFSetting.GetFrmDTMFSetting().Activate();
                    }
                    else
                    {
                        mdiShow(FrmDTMFSetting.GetFrmDTMFSetting());
                        FrmDTMFSetting.GetFrmDTMFSetting().SetDTMFSetting(gRadioConfig.gsDTMFSetting);
                    }
                    break;
                case "nodContactDTMF":
                    if (FrmContactDTMF.IsContactDTMFFormOpen())
                    {
                        FrmContactDTMF.GetFrmContactDTMF().Activate();
                    }
                    else
                    {
                        mdiShow(FrmContactDTMF.GetFrmContactDTMF());
                        FrmContactDTMF.GetFrmContactDTMF().SetContactDTMF(gRadioConfig.listContactDTMF);
                    }
                    break;

                // The MR editor uses isValidMRs as its open test, the same test deviceWrite and
                // GetValidChannels use to prefer the grid over gRadioConfig.
                case "nodChannelMR":
                    if (FrmChannelMRs.isValidMRs())
                    {
                        FrmChannelMRs.getFrmChannelMRs().Activate();
                    }
                    else
                    {
                        mdiShow(FrmChannelMRs.getFrmChannelMRs());
                        FrmChannelMRs.getFrmChannelMRs().SetChannelsMR(gRadioConfig.listChannelMR);
                    }
                    break;
                case "nodChannelVFO":
                    if (FrmChannelVFOs.IsFrmChannelVFOOpen())
                    {
                        FrmChannelVFOs.getFrmChannelVFOs().Activate();
                    }
                    else
                    {
                        mdiShow(FrmChannelVFOs.getFrmChannelVFOs());
                        FrmChannelVFOs.getFrmChannelVFOs().SetChannelsVFO(gRadioConfig.listChannelVFO);
                    }
                    break;
                case "nodScan":
                    if (FrmScanLists.FrmScanListsOpen())
                    {
                        FrmScanLists.GetFrmScanLists().Activate();
                    }
                    else
                    {
                        mdiShow(FrmScanLists.GetFrmScanLists());
                        FrmScanLists.GetFrmScanLists().SetIndexScan(gRadioConfig.DefaultListIndex);
                        FrmScanLists.GetFrmScanLists().SetListScan(gRadioConfig.listScan);
                    }
                    break;
                case "nodRadioFreq":
                    if (FrmRadioFreq.IsFrmRadioFreqOpen())
                    {
                        FrmRadioFreq.GetFrmRadioFreq().Activate();
                    }
                    else
                    {
                        mdiShow(FrmRadioFreq.GetFrmRadioFreq());
                        FrmRadioFreq.GetFrmRadioFreq().SetRadioFreqGrid(gRadioConfig.gsRadioFreq);
                    }
                    break;
                case "nodAdvance":
                    if (FrmAdvancePara.IsFrmAdvanceParaOpen())
                    {
                        FrmAdvancePara.GetFrmAdvancePara().Activate();
                    }
                    else
                    {
                        mdiShow(FrmAdvancePara.GetFrmAdvancePara());
                        FrmAdvancePara.GetFrmAdvancePara().SetAdvanceParamUI(gRadioConfig.gsAdvance);
                    }
                    break;
                default:
                    break;
            }
        }
        // A right click does not change a TreeView's selection by itself, so the clicked node is
        // selected here.
        if (e.Button == MouseButtons.Right)
        {
            tvwParaList.SelectedNode = e.Node;
        }

    }


    private void tvwParaList_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        
    }
    #endregion

    #region 窗口
    private void FrmMain_Load(object sender, EventArgs e)
    {
        // The log opens first, so the later steps run with App.logWriter set if opening succeeded;
        // the form is then handed to the serial-port singleton.
        CreateLog();
        this.loadSettings();
        this.loadUI();
        RadioSerialPort.getSerialPort().SetForm(this);
    }

    private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Closing the main window ends the whole application, not just this form.
        System.Windows.Forms.Application.Exit();
    }

    private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The port helper is told to close (ClosePort with 1) only while connected, and before the
        // log closes.
        if (App.isSerialPortConnected == 1)
        {
            RadioSerialPort.getSerialPort().ClosePort(1);
        }
        CloseLog();
    }

    private void FrmMain_Resize(object sender, EventArgs e)
    {
    }
    #endregion

    #region 快捷工具栏响应
    private void tbnFileOpen_Click(object sender, EventArgs e)
    {
        this.fileOpen();
    }

    private void tbnFileSave_Click(object sender, EventArgs e)
    {
        // Same focus check as the menu save, with the toolbar as the focus target.
        App.bInputInvalid = false;
        App.IsFocused = true;
        tolMain.Focus();
        App.IsFocused = false;
        if (!App.bInputInvalid)
        {
            if (!string.IsNullOrEmpty(strCurrFileName))
            {
                saveFile(strCurrFileName);
            }
            else
            {
                saveFileAs();
            }
        }
    }

    private void tbnFileSaveAs_Click(object sender, EventArgs e)
    {
        App.bInputInvalid = false;
        App.IsFocused = true;
        tolMain.Focus();
        App.IsFocused = false;
        if (!App.bInputInvalid)
        {
            saveFileAs();
        }
    }

    private void tbnDeviceRead_Click(object sender, EventArgs e)
    {
        this.OnDeviceRead();
    }

    private void tbnDeviceWrite_Click(object sender, EventArgs e)
    {
        App.bInputInvalid = false;
        App.IsFocused = true;
        tolMain.Focus();
        App.IsFocused = false;
        if (!App.bInputInvalid)
        {
            this.deviceWrite();
        }
    }

    private void tbnDeviceUpdate_Click(object sender, EventArgs e)
    {
        this.deviceUpdate();
    }

    private void tbnDeviceLog_Click(object sender, EventArgs e)
    {
        this.deviceLog();
    }

    #endregion


    private void mnuMain_ItemAdded(object sender, ToolStripItemEventArgs e)
    {
// 监测时有XShow菜单，隐藏此菜单。ToolStripMenuItem长度为0
        if (string.IsNullOrEmpty(e.Item.Text))
        {
            e.Item.Visible = false;
        }
    }

    /// <summary>
    /// 检测按键序列可以显示或者释放设定界面
    /// 完成按键序列检测
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FrmMain_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Both key sequences are ignored entirely while App.flSerialVersion is set.
        if (App.flSerialVersion)
        {
            return;
        }
        // KeyPreview is on, so keystrokes reach this handler even while a child control has focus.
        // Each matcher keeps the position of the next expected character: a matching key advances
        // it, and any other key sends it back to 0. Example: with a sequence of length 5, the
        // fifth consecutive match completes it and resets the position.
        if (e.KeyChar == cheatCodeFrmMainShow[cheatFrmMainShowCurrIndex])
        {
            cheatFrmMainShowCurrIndex++;

            if (cheatFrmMainShowCurrIndex == cheatCodeFrmMainShow.Length)
            {
                cheatFrmMainShowCurrIndex = 0;

                // The node is added only if absent, so repeating the sequence does not create a
                // second nodAdvance.
                if (!hasnodAdvance())
                {
                    addnodAdvance();
                }
                App.showAdvancePara = true;
            }
        }
        else
        {
            cheatFrmMainShowCurrIndex = 0;
        }

        
        // The hide matcher checks the same keystroke independently of the show matcher.
        if (e.KeyChar == cheatCodeFrmMainHide[cheatFrmMainHideCurrIndex])
        {
            cheatFrmMainHideCurrIndex++;

            if (cheatFrmMainHideCurrIndex == cheatCodeFrmMainHide.Length)
            {
                cheatFrmMainHideCurrIndex = 0;

                if (hasnodAdvance())
                {
                    // Removing the node, closing its editor and clearing the flag together stop
                    // the advanced block from being edited, read or written.
                    tvwParaList.Nodes["nodRoot"].Nodes["nodAdvance"].Remove();
                }
                if (FrmAdvancePara.IsFrmAdvanceParaOpen())
                {
                    FrmAdvancePara.GetFrmAdvancePara().Close();
                }
                App.showAdvancePara = false;
            }
        }
        else
        {
            cheatFrmMainHideCurrIndex = 0;
        }

    }

    private void tvwParaList_AfterSelect(object sender, TreeViewEventArgs e)
    {

    }
}
