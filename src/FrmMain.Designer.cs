using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

using C1.Win.C1Command;
using PELLALIN;
using PELLALIN.Base;


public partial class FrmMain : Form
{
    #region UI成员

    private StatusStrip statusStrip1;
    private ToolStripStatusLabel tllCurrSaveFileName;
    private ToolStripStatusLabel tllSwVer;
    private ToolStripStatusLabel tllBootVer;
    private ToolStripStatusLabel tllFPSwVer;
    private ToolStrip tolMain;
    private ToolStripButton tbnFileOpen;
    private ToolStripButton tbnFileSave;
    private ToolStripButton tbnFileSaveAs;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton tbnDeviceRead;
    private ToolStripButton tbnDeviceWrite;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton tbnDeviceUpdate;
    private ToolStripButton tbnDeviceLog;
    private MenuStrip mnuMain;
    private ToolStripMenuItem mitFile;
    private ToolStripMenuItem mitFileOpen;
    private ToolStripMenuItem mitFileClose;
    private ToolStripMenuItem mitFileSave;
    private ToolStripMenuItem mitSaveAs;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem mitFileExit;
    private ToolStripMenuItem mitDevice;
    private ToolStripMenuItem mitDeviceRead;
    private ToolStripMenuItem mitDeviceWrite;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem mitDeviceUpdate;
    private ToolStripMenuItem mitDeviceLog;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem mitDeviceReboot;
    private ToolStripMenuItem mitSetting;
    private ToolStripMenuItem mitSettingCOM;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem mitSettingPasswdRead;
    private ToolStripMenuItem mitSettingPasswdWrite;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripMenuItem mitSettingLanguage;
    private ToolStripMenuItem mitWindow;
    private ToolStripMenuItem mitWindowCascade;
    private ToolStripMenuItem mitWindowTile;
    private ToolStripMenuItem mitHelp;
    private ToolStripMenuItem mitHelpAbout;



    OpenFileDialog dlgOpenFile;
    SaveFileDialog dlgSaveFile;
    private System.ComponentModel.IContainer components = null;
    private string strCurrFileName = string.Empty;

    private C1CommandDock c1CommandDock1;
    private C1CommandDock c1CommandDock2;
    private C1DockingTab c1DockingTab2;
    private C1DockingTabPage c1DockingTabPage2;
    private TreeView tvwParaList;

    private C1DockingTab c1DockingTab3;
    private C1DockingTabPage c1DockingTabPage3;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
        System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodBaseInfo"));
        System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodKeyswitch"));
        System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodCommSetting"));
        System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodChannelMR"));
        System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodChannelVFO"));
        System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodChannelList"), new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5});
        System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodScanList1"));
        System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodScan"), new System.Windows.Forms.TreeNode[] {
            treeNode7});
        System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodDTMFSetting"));
        System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodContactDTMF"));
        System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodRadioFreq"));
        System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodAccessories"));
        System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodMenu"));
        System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodContact"));
        System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodAdvance"));
        System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode(resources.GetString("tvwParaList.Nodes.nodRoot"), new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode6,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15});
        this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.tllCurrSaveFileName = new System.Windows.Forms.ToolStripStatusLabel();
        this.tllSwVer = new System.Windows.Forms.ToolStripStatusLabel();
        this.tllBootVer = new System.Windows.Forms.ToolStripStatusLabel();
        this.tllFPSwVer = new System.Windows.Forms.ToolStripStatusLabel();
        this.tolMain = new System.Windows.Forms.ToolStrip();
        this.tbnFileOpen = new System.Windows.Forms.ToolStripButton();
        this.tbnFileSave = new System.Windows.Forms.ToolStripButton();
        this.tbnFileSaveAs = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.tbnDeviceRead = new System.Windows.Forms.ToolStripButton();
        this.tbnDeviceWrite = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.tbnDeviceUpdate = new System.Windows.Forms.ToolStripButton();
        this.tbnDeviceLog = new System.Windows.Forms.ToolStripButton();
        this.mnuMain = new System.Windows.Forms.MenuStrip();
        this.mitFile = new System.Windows.Forms.ToolStripMenuItem();
        this.mitFileOpen = new System.Windows.Forms.ToolStripMenuItem();
        this.mitFileClose = new System.Windows.Forms.ToolStripMenuItem();
        this.mitFileSave = new System.Windows.Forms.ToolStripMenuItem();
        this.mitSaveAs = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.mitFileExit = new System.Windows.Forms.ToolStripMenuItem();
        this.mitDevice = new System.Windows.Forms.ToolStripMenuItem();
        this.mitDeviceRead = new System.Windows.Forms.ToolStripMenuItem();
        this.mitDeviceWrite = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.mitDeviceUpdate = new System.Windows.Forms.ToolStripMenuItem();
        this.mitDeviceLog = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.mitDeviceReboot = new System.Windows.Forms.ToolStripMenuItem();
        this.mitSetting = new System.Windows.Forms.ToolStripMenuItem();
        this.mitSettingCOM = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.mitSettingPasswdRead = new System.Windows.Forms.ToolStripMenuItem();
        this.mitSettingPasswdWrite = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.mitSettingLanguage = new System.Windows.Forms.ToolStripMenuItem();
        this.mitWindow = new System.Windows.Forms.ToolStripMenuItem();
        this.mitWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
        this.mitWindowTile = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.mitWindowClear = new System.Windows.Forms.ToolStripMenuItem();
        this.mitHelp = new System.Windows.Forms.ToolStripMenuItem();
        this.mitHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
        this.mitHelpDoc = new System.Windows.Forms.ToolStripMenuItem();
        this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
        this.c1CommandDock1 = new C1.Win.C1Command.C1CommandDock();
        this.c1DockingTab3 = new C1.Win.C1Command.C1DockingTab();
        this.c1DockingTabPage3 = new C1.Win.C1Command.C1DockingTabPage();
        this.c1CommandDock2 = new C1.Win.C1Command.C1CommandDock();
        this.c1DockingTab2 = new C1.Win.C1Command.C1DockingTab();
        this.c1DockingTabPage2 = new C1.Win.C1Command.C1DockingTabPage();
        this.tvwParaList = new System.Windows.Forms.TreeView();
        this.statusStrip1.SuspendLayout();
        this.tolMain.SuspendLayout();
        this.mnuMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).BeginInit();
        this.c1CommandDock1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab3)).BeginInit();
        this.c1DockingTab3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock2)).BeginInit();
        this.c1CommandDock2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab2)).BeginInit();
        this.c1DockingTab2.SuspendLayout();
        this.c1DockingTabPage2.SuspendLayout();
        this.SuspendLayout();
        // 
        // dlgOpenFile
        // 
        resources.ApplyResources(this.dlgOpenFile, "openFileDialog_0");
        // 
        // statusStrip1
        // 
        resources.ApplyResources(this.statusStrip1, "statusStrip1");
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tllCurrSaveFileName,
            this.tllSwVer,
            this.tllBootVer,
            this.tllFPSwVer});
        this.statusStrip1.Name = "statusStrip1";
        // 
        // tllCurrSaveFileName
        // 
        resources.ApplyResources(this.tllCurrSaveFileName, "tllCurrSaveFileName");
        this.tllCurrSaveFileName.Name = "tllCurrSaveFileName";
        // 
        // tllSwVer
        // 
        resources.ApplyResources(this.tllSwVer, "tllSwVer");
        this.tllSwVer.Name = "tllSwVer";
        // 
        // tllBootVer
        // 
        resources.ApplyResources(this.tllBootVer, "tllBootVer");
        this.tllBootVer.Name = "tllBootVer";
        // 
        // tllFPSwVer
        // 
        resources.ApplyResources(this.tllFPSwVer, "tllFPSwVer");
        this.tllFPSwVer.Name = "tllFPSwVer";
        // 
        // tolMain
        // 
        resources.ApplyResources(this.tolMain, "tolMain");
        this.tolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbnFileOpen,
            this.tbnFileSave,
            this.tbnFileSaveAs,
            this.toolStripSeparator3,
            this.tbnDeviceRead,
            this.tbnDeviceWrite,
            this.toolStripSeparator4,
            this.tbnDeviceUpdate,
            this.tbnDeviceLog});
        this.tolMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
        this.tolMain.Name = "tolMain";
        this.tolMain.ShowItemToolTips = false;
        // 
        // tbnFileOpen
        // 
        resources.ApplyResources(this.tbnFileOpen, "tbnFileOpen");
        this.tbnFileOpen.Name = "tbnFileOpen";
        this.tbnFileOpen.Click += new System.EventHandler(this.tbnFileOpen_Click);
        // 
        // tbnFileSave
        // 
        resources.ApplyResources(this.tbnFileSave, "tbnFileSave");
        this.tbnFileSave.Name = "tbnFileSave";
        this.tbnFileSave.Click += new System.EventHandler(this.tbnFileSave_Click);
        // 
        // tbnFileSaveAs
        // 
        resources.ApplyResources(this.tbnFileSaveAs, "tbnFileSaveAs");
        this.tbnFileSaveAs.Name = "tbnFileSaveAs";
        this.tbnFileSaveAs.Click += new System.EventHandler(this.tbnFileSaveAs_Click);
        // 
        // toolStripSeparator3
        // 
        resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        // 
        // tbnDeviceRead
        // 
        resources.ApplyResources(this.tbnDeviceRead, "tbnDeviceRead");
        this.tbnDeviceRead.Name = "tbnDeviceRead";
        this.tbnDeviceRead.Click += new System.EventHandler(this.tbnDeviceRead_Click);
        // 
        // tbnDeviceWrite
        // 
        resources.ApplyResources(this.tbnDeviceWrite, "tbnDeviceWrite");
        this.tbnDeviceWrite.Name = "tbnDeviceWrite";
        this.tbnDeviceWrite.Click += new System.EventHandler(this.tbnDeviceWrite_Click);
        // 
        // toolStripSeparator4
        // 
        resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        // 
        // tbnDeviceUpdate
        // 
        resources.ApplyResources(this.tbnDeviceUpdate, "tbnDeviceUpdate");
        this.tbnDeviceUpdate.Name = "tbnDeviceUpdate";
        this.tbnDeviceUpdate.Click += new System.EventHandler(this.tbnDeviceUpdate_Click);
        // 
        // tbnDeviceLog
        // 
        resources.ApplyResources(this.tbnDeviceLog, "tbnDeviceLog");
        this.tbnDeviceLog.Name = "tbnDeviceLog";
        this.tbnDeviceLog.Click += new System.EventHandler(this.tbnDeviceLog_Click);
        // 
        // mnuMain
        // 
        resources.ApplyResources(this.mnuMain, "mnuMain");
        this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitFile,
            this.mitDevice,
            this.mitSetting,
            this.mitWindow,
            this.mitHelp});
        this.mnuMain.Name = "mnuMain";
        this.mnuMain.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(this.mnuMain_ItemAdded);
        // 
        // mitFile
        // 
        resources.ApplyResources(this.mitFile, "mitFile");
        this.mitFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitFileOpen,
            this.mitFileClose,
            this.mitFileSave,
            this.mitSaveAs,
            this.toolStripSeparator1,
            this.mitFileExit});
        this.mitFile.Name = "mitFile";
        // 
        // mitFileOpen
        // 
        resources.ApplyResources(this.mitFileOpen, "mitFileOpen");
        this.mitFileOpen.Name = "mitFileOpen";
        this.mitFileOpen.Click += new System.EventHandler(this.mitFileOpen_Click);
        // 
        // mitFileClose
        // 
        resources.ApplyResources(this.mitFileClose, "mitFileClose");
        this.mitFileClose.Name = "mitFileClose";
        this.mitFileClose.Click += new System.EventHandler(this.mitFileClose_Click);
        // 
        // mitFileSave
        // 
        resources.ApplyResources(this.mitFileSave, "mitFileSave");
        this.mitFileSave.Name = "mitFileSave";
        this.mitFileSave.Click += new System.EventHandler(this.mitFileSave_Click);
        // 
        // mitSaveAs
        // 
        resources.ApplyResources(this.mitSaveAs, "mitSaveAs");
        this.mitSaveAs.Name = "mitSaveAs";
        this.mitSaveAs.Click += new System.EventHandler(this.mitSaveAs_Click);
        // 
        // toolStripSeparator1
        // 
        resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        // 
        // mitFileExit
        // 
        resources.ApplyResources(this.mitFileExit, "mitFileExit");
        this.mitFileExit.Name = "mitFileExit";
        this.mitFileExit.Click += new System.EventHandler(this.mitFileExit_Click);
        // 
        // mitDevice
        // 
        resources.ApplyResources(this.mitDevice, "mitDevice");
        this.mitDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitDeviceRead,
            this.mitDeviceWrite,
            this.toolStripSeparator2,
            this.mitDeviceUpdate,
            this.mitDeviceLog,
            this.toolStripSeparator5,
            this.mitDeviceReboot});
        this.mitDevice.Name = "mitDevice";
        // 
        // mitDeviceRead
        // 
        resources.ApplyResources(this.mitDeviceRead, "mitDeviceRead");
        this.mitDeviceRead.Name = "mitDeviceRead";
        this.mitDeviceRead.Click += new System.EventHandler(this.mitDeviceRead_Click);
        // 
        // mitDeviceWrite
        // 
        resources.ApplyResources(this.mitDeviceWrite, "mitDeviceWrite");
        this.mitDeviceWrite.Name = "mitDeviceWrite";
        this.mitDeviceWrite.Click += new System.EventHandler(this.mitDeviceWrite_Click);
        // 
        // toolStripSeparator2
        // 
        resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        // 
        // mitDeviceUpdate
        // 
        resources.ApplyResources(this.mitDeviceUpdate, "mitDeviceUpdate");
        this.mitDeviceUpdate.Name = "mitDeviceUpdate";
        this.mitDeviceUpdate.Click += new System.EventHandler(this.mitDeviceUpdate_Click);
        // 
        // mitDeviceLog
        // 
        resources.ApplyResources(this.mitDeviceLog, "mitDeviceLog");
        this.mitDeviceLog.Name = "mitDeviceLog";
        this.mitDeviceLog.Click += new System.EventHandler(this.mitDeviceLog_Click);
        // 
        // toolStripSeparator5
        // 
        resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        // 
        // mitDeviceReboot
        // 
        resources.ApplyResources(this.mitDeviceReboot, "mitDeviceReboot");
        this.mitDeviceReboot.Name = "mitDeviceReboot";
        this.mitDeviceReboot.Click += new System.EventHandler(this.mitDeviceReboot_Click);
        // 
        // mitSetting
        // 
        resources.ApplyResources(this.mitSetting, "mitSetting");
        this.mitSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitSettingCOM,
            this.toolStripSeparator6,
            this.mitSettingPasswdRead,
            this.mitSettingPasswdWrite,
            this.toolStripSeparator7,
            this.mitSettingLanguage});
        this.mitSetting.Name = "mitSetting";
        // 
        // mitSettingCOM
        // 
        resources.ApplyResources(this.mitSettingCOM, "mitSettingCOM");
        this.mitSettingCOM.Name = "mitSettingCOM";
        this.mitSettingCOM.Click += new System.EventHandler(this.mitSettingCOM_Click);
        // 
        // toolStripSeparator6
        // 
        resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        // 
        // mitSettingPasswdRead
        // 
        resources.ApplyResources(this.mitSettingPasswdRead, "mitSettingPasswdRead");
        this.mitSettingPasswdRead.Name = "mitSettingPasswdRead";
        this.mitSettingPasswdRead.Click += new System.EventHandler(this.mitSettingPasswdRead_Click);
        // 
        // mitSettingPasswdWrite
        // 
        resources.ApplyResources(this.mitSettingPasswdWrite, "mitSettingPasswdWrite");
        this.mitSettingPasswdWrite.Name = "mitSettingPasswdWrite";
        this.mitSettingPasswdWrite.Click += new System.EventHandler(this.mitSettingPasswdWrite_Click);
        // 
        // toolStripSeparator7
        // 
        resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        // 
        // mitSettingLanguage
        // 
        resources.ApplyResources(this.mitSettingLanguage, "mitSettingLanguage");
        this.mitSettingLanguage.Name = "mitSettingLanguage";
        this.mitSettingLanguage.Click += new System.EventHandler(this.mitSettingLanguage_Click);
        // 
        // mitWindow
        // 
        resources.ApplyResources(this.mitWindow, "mitWindow");
        this.mitWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitWindowCascade,
            this.mitWindowTile,
            this.toolStripSeparator8,
            this.mitWindowClear});
        this.mitWindow.Name = "mitWindow";
        // 
        // mitWindowCascade
        // 
        resources.ApplyResources(this.mitWindowCascade, "mitWindowCascade");
        this.mitWindowCascade.Name = "mitWindowCascade";
        this.mitWindowCascade.Click += new System.EventHandler(this.mitWindowCascade_Click);
        // 
        // mitWindowTile
        // 
        resources.ApplyResources(this.mitWindowTile, "mitWindowTile");
        this.mitWindowTile.Name = "mitWindowTile";
        this.mitWindowTile.Click += new System.EventHandler(this.mitWindowTile_Click);
        // 
        // toolStripSeparator8
        // 
        resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        // 
        // mitWindowClear
        // 
        resources.ApplyResources(this.mitWindowClear, "mitWindowClear");
        this.mitWindowClear.Name = "mitWindowClear";
        this.mitWindowClear.Click += new System.EventHandler(this.mitWindowClear_Click);
        // 
        // mitHelp
        // 
        resources.ApplyResources(this.mitHelp, "mitHelp");
        this.mitHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitHelpAbout,
            this.mitHelpDoc});
        this.mitHelp.Name = "mitHelp";
        // 
        // mitHelpAbout
        // 
        resources.ApplyResources(this.mitHelpAbout, "mitHelpAbout");
        this.mitHelpAbout.Name = "mitHelpAbout";
        this.mitHelpAbout.Click += new System.EventHandler(this.mitHelpAbout_Click);
        // 
        // mitHelpDoc
        // 
        resources.ApplyResources(this.mitHelpDoc, "mitHelpDoc");
        this.mitHelpDoc.Name = "mitHelpDoc";
        this.mitHelpDoc.Click += new System.EventHandler(this.mitHelpDoc_Click);
        // 
        // dlgSaveFile
        // 
        resources.ApplyResources(this.dlgSaveFile, "saveFileDialog_0");
        // 
        // c1CommandDock1
        // 
        resources.ApplyResources(this.c1CommandDock1, "c1CommandDock1");
        this.c1CommandDock1.AutoDockLeft = false;
        this.c1CommandDock1.AutoDockRight = false;
        this.c1CommandDock1.Controls.Add(this.c1DockingTab3);
        this.c1CommandDock1.Id = 1;
        this.c1CommandDock1.Name = "c1CommandDock1";
        // 
        // c1DockingTab3
        // 
        resources.ApplyResources(this.c1DockingTab3, "c1DockingTab3");
        this.c1DockingTab3.Alignment = System.Windows.Forms.TabAlignment.Bottom;
        this.c1DockingTab3.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.c1DockingTab3.CanAutoHide = true;
        this.c1DockingTab3.CanCloseTabs = true;
        this.c1DockingTab3.CanMoveTabs = true;
        this.c1DockingTab3.Controls.Add(this.c1DockingTabPage3);
        this.c1DockingTab3.Name = "c1DockingTab3";
        this.c1DockingTab3.ShowCaption = true;
        this.c1DockingTab3.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Fit;
        this.c1DockingTab3.UIStrings.Content = ((string[])(resources.GetObject("c1DockingTab3.UIStrings.Content")));
        this.c1DockingTab3.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2003Silver;
        // 
        // c1DockingTabPage3
        // 
        resources.ApplyResources(this.c1DockingTabPage3, "c1DockingTabPage3");
        this.c1DockingTabPage3.Name = "c1DockingTabPage3";
        // 
        // c1CommandDock2
        // 
        resources.ApplyResources(this.c1CommandDock2, "c1CommandDock2");
        this.c1CommandDock2.AutoDockBottom = false;
        this.c1CommandDock2.AutoDockTop = false;
        this.c1CommandDock2.Controls.Add(this.c1DockingTab2);
        this.c1CommandDock2.Id = 3;
        this.c1CommandDock2.Name = "c1CommandDock2";
        // 
        // c1DockingTab2
        // 
        resources.ApplyResources(this.c1DockingTab2, "c1DockingTab2");
        this.c1DockingTab2.Alignment = System.Windows.Forms.TabAlignment.Bottom;
        this.c1DockingTab2.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.c1DockingTab2.CanAutoHide = true;
        this.c1DockingTab2.CanMoveTabs = true;
        this.c1DockingTab2.Controls.Add(this.c1DockingTabPage2);
        this.c1DockingTab2.Name = "c1DockingTab2";
        this.c1DockingTab2.ShowCaption = true;
        this.c1DockingTab2.ShowTabs = false;
        this.c1DockingTab2.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Fit;
        this.c1DockingTab2.UIStrings.Content = ((string[])(resources.GetObject("c1DockingTab2.UIStrings.Content")));
        this.c1DockingTab2.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2003Silver;
        // 
        // c1DockingTabPage2
        // 
        resources.ApplyResources(this.c1DockingTabPage2, "c1DockingTabPage2");
        this.c1DockingTabPage2.Controls.Add(this.tvwParaList);
        this.c1DockingTabPage2.Name = "c1DockingTabPage2";
        // 
        // tvwParaList
        // 
        resources.ApplyResources(this.tvwParaList, "tvwParaList");
        this.tvwParaList.ItemHeight = 20;
        this.tvwParaList.Name = "tvwParaList";
        treeNode1.Name = "nodBaseInfo";
        treeNode2.Name = "nodKeyswitch";
        treeNode3.Name = "nodCommSetting";
        treeNode4.Name = "nodChannelMR";
        treeNode5.Name = "nodChannelVFO";
        treeNode6.Name = "nodChannelList";
        treeNode7.Name = "nodScanList1";
        treeNode8.Name = "nodScan";
        treeNode9.Name = "nodDTMFSetting";
        treeNode10.Name = "nodContactDTMF";
        treeNode11.Name = "nodRadioFreq";
        treeNode12.Name = "nodAccessories";
        treeNode13.Name = "nodMenu";
        treeNode14.Name = "nodContact";
        treeNode15.Name = "nodAdvance";
        treeNode16.Name = "nodRoot";
        this.tvwParaList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode16});
        this.tvwParaList.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvwParaList_AfterLabelEdit);
        this.tvwParaList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwParaList_AfterSelect);
        this.tvwParaList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwParaList_NodeMouseClick);
        // 
        // FrmMain
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.c1CommandDock2);
        this.Controls.Add(this.c1CommandDock1);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.tolMain);
        this.Controls.Add(this.mnuMain);
        this.IsMdiContainer = true;
        this.KeyPreview = true;
        this.MainMenuStrip = this.mnuMain;
        this.Name = "FrmMain";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
        this.Load += new System.EventHandler(this.FrmMain_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmMain_KeyPress);
        this.Resize += new System.EventHandler(this.FrmMain_Resize);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.tolMain.ResumeLayout(false);
        this.tolMain.PerformLayout();
        this.mnuMain.ResumeLayout(false);
        this.mnuMain.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).EndInit();
        this.c1CommandDock1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab3)).EndInit();
        this.c1DockingTab3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock2)).EndInit();
        this.c1CommandDock2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab2)).EndInit();
        this.c1DockingTab2.ResumeLayout(false);
        this.c1DockingTabPage2.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// frmWaitTip and gRadioConfig are created here, before Load, so the wait form and defaults exist
    /// before any handler can run.
    /// </summary>
    public FrmMain()
    {
        InitializeComponent();
        frmWaitTip = new FrmWaitTip();

        this.InitRadio();
    }

    private FrmWaitTip frmWaitTip;

    private byte[] cheatCodeFrmMainShow;
    private int cheatFrmMainShowCurrIndex;
    private byte[] cheatCodeFrmMainHide;
    private int cheatFrmMainHideCurrIndex;

    private BaseInfoForm gsBaseInfo;
    /// <summary>
    /// gRadioConfig is the working configuration that editors, files and writes use. gRadioRead is only the
    /// target of a device read and becomes gRadioConfig through parseRadio.
    /// </summary>
    private RadioConfig gRadioConfig; //配置数据
    private RadioConfig gRadioRead; //配置数据
    private System.Windows.Forms.ToolStripMenuItem mitHelpDoc;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem mitWindowClear;
}
