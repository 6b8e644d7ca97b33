partial class FrmCommSetting
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows 窗体设计器生成的代码

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCommSetting));
		this.panel1 = new System.Windows.Forms.Panel();
		this.lblPressTime = new System.Windows.Forms.Label();
		this.nudPressTime = new System.Windows.Forms.NumericUpDown();
		this.lblPowerSave = new System.Windows.Forms.Label();
		this.cmbPowerSave = new System.Windows.Forms.ComboBox();
		this.lblBackLight = new System.Windows.Forms.Label();
		this.cmbBackLight = new System.Windows.Forms.ComboBox();
		this.lblChanDisplay = new System.Windows.Forms.Label();
		this.cmbChanDisplay = new System.Windows.Forms.ComboBox();
		this.lblTailTone = new System.Windows.Forms.Label();
		this.cmbTailTone = new System.Windows.Forms.ComboBox();
		this.lblVFOFlag = new System.Windows.Forms.Label();
		this.cmbVFOFlag = new System.Windows.Forms.ComboBox();
		this.lblVoxLevel = new System.Windows.Forms.Label();
		this.cmbVoxLevel = new System.Windows.Forms.ComboBox();
		this.lblFastCallChannel = new System.Windows.Forms.Label();
		this.cmbFastCallChannel = new System.Windows.Forms.ComboBox();
		this.lblMicSensitive = new System.Windows.Forms.Label();
		this.cmbMicSensitive = new System.Windows.Forms.ComboBox();
		this.lblDoubleWait = new System.Windows.Forms.Label();
		this.cmbDoubleWait = new System.Windows.Forms.ComboBox();
		this.lblSQLLevel = new System.Windows.Forms.Label();
		this.cmbSQLLevel = new System.Windows.Forms.ComboBox();
		this.lblBandDiffRxTx = new System.Windows.Forms.Label();
		this.cmbBandDiffRxTx = new System.Windows.Forms.ComboBox();
		this.lblKeyTone = new System.Windows.Forms.Label();
		this.cmbKeyTone = new System.Windows.Forms.ComboBox();
		this.lblLanguage = new System.Windows.Forms.Label();
		this.cmbLanguage = new System.Windows.Forms.ComboBox();
		this.lblBeep = new System.Windows.Forms.Label();
		this.cmbBeep = new System.Windows.Forms.ComboBox();
		this.lblAutoKeyLock = new System.Windows.Forms.Label();
		this.cmbAutoKeyLock = new System.Windows.Forms.ComboBox();
		this.lblScanRestore = new System.Windows.Forms.Label();
		this.cmbScanRestore = new System.Windows.Forms.ComboBox();
		this.lblWelcomeDisplay = new System.Windows.Forms.Label();
		this.cmbWelcomeDisplay = new System.Windows.Forms.ComboBox();
		this.lblAlarmType = new System.Windows.Forms.Label();
		this.cmbAlarmType = new System.Windows.Forms.ComboBox();
		this.lblOverTone = new System.Windows.Forms.Label();
		this.cmbOverTone = new System.Windows.Forms.ComboBox();
		this.lblToneClear = new System.Windows.Forms.Label();
		this.cmbToneClear = new System.Windows.Forms.ComboBox();
		this.lblNOAAScan = new System.Windows.Forms.Label();
		this.cmbNOAAScan = new System.Windows.Forms.ComboBox();
		this.lblLogoStr1 = new System.Windows.Forms.Label();
		this.txtLogoStr1 = new System.Windows.Forms.TextBox();
		this.lblLogoStr2 = new System.Windows.Forms.Label();
		this.txtLogoStr2 = new System.Windows.Forms.TextBox();
		this.lblAccessPwd = new System.Windows.Forms.Label();
		this.txtAccessPwd = new System.Windows.Forms.TextBox();
		this.chkKillDecode = new System.Windows.Forms.CheckBox();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPressTime)).BeginInit();
		this.SuspendLayout();
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.lblPressTime);
		this.panel1.Controls.Add(this.nudPressTime);
		this.panel1.Controls.Add(this.lblPowerSave);
		this.panel1.Controls.Add(this.cmbPowerSave);
		this.panel1.Controls.Add(this.lblBackLight);
		this.panel1.Controls.Add(this.cmbBackLight);
		this.panel1.Controls.Add(this.lblChanDisplay);
		this.panel1.Controls.Add(this.cmbChanDisplay);
		this.panel1.Controls.Add(this.lblTailTone);
		this.panel1.Controls.Add(this.cmbTailTone);
		this.panel1.Controls.Add(this.lblVFOFlag);
		this.panel1.Controls.Add(this.cmbVFOFlag);
		this.panel1.Controls.Add(this.lblVoxLevel);
		this.panel1.Controls.Add(this.cmbVoxLevel);
		this.panel1.Controls.Add(this.lblFastCallChannel);
		this.panel1.Controls.Add(this.cmbFastCallChannel);
		this.panel1.Controls.Add(this.lblMicSensitive);
		this.panel1.Controls.Add(this.cmbMicSensitive);
		this.panel1.Controls.Add(this.lblDoubleWait);
		this.panel1.Controls.Add(this.cmbDoubleWait);
		this.panel1.Controls.Add(this.lblSQLLevel);
		this.panel1.Controls.Add(this.cmbSQLLevel);
		this.panel1.Controls.Add(this.lblBandDiffRxTx);
		this.panel1.Controls.Add(this.cmbBandDiffRxTx);
		this.panel1.Controls.Add(this.lblKeyTone);
		this.panel1.Controls.Add(this.cmbKeyTone);
		this.panel1.Controls.Add(this.lblLanguage);
		this.panel1.Controls.Add(this.cmbLanguage);
		this.panel1.Controls.Add(this.lblBeep);
		this.panel1.Controls.Add(this.cmbBeep);
		this.panel1.Controls.Add(this.lblAutoKeyLock);
		this.panel1.Controls.Add(this.cmbAutoKeyLock);
		this.panel1.Controls.Add(this.lblScanRestore);
		this.panel1.Controls.Add(this.cmbScanRestore);
		this.panel1.Controls.Add(this.lblWelcomeDisplay);
		this.panel1.Controls.Add(this.cmbWelcomeDisplay);
		this.panel1.Controls.Add(this.lblAlarmType);
		this.panel1.Controls.Add(this.cmbAlarmType);
		this.panel1.Controls.Add(this.lblOverTone);
		this.panel1.Controls.Add(this.cmbOverTone);
		this.panel1.Controls.Add(this.lblToneClear);
		this.panel1.Controls.Add(this.cmbToneClear);
		this.panel1.Controls.Add(this.lblNOAAScan);
		this.panel1.Controls.Add(this.cmbNOAAScan);
		this.panel1.Controls.Add(this.lblLogoStr1);
		this.panel1.Controls.Add(this.txtLogoStr1);
		this.panel1.Controls.Add(this.lblLogoStr2);
		this.panel1.Controls.Add(this.txtLogoStr2);
		this.panel1.Controls.Add(this.lblAccessPwd);
		this.panel1.Controls.Add(this.txtAccessPwd);
		this.panel1.Controls.Add(this.chkKillDecode);
		resources.ApplyResources(this.panel1, "panel1");
		this.panel1.Name = "panel1";
		// 
		// lblPressTime
		// 
		resources.ApplyResources(this.lblPressTime, "lblPressTime");
		this.lblPressTime.Name = "lblPressTime";
		// 
		// nudPressTime
		// 
		this.nudPressTime.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
		resources.ApplyResources(this.nudPressTime, "nudPressTime");
		this.nudPressTime.Name = "nudPressTime";
		this.nudPressTime.ValueChanged += new System.EventHandler(this.nudPressTime_ValueChanged);
		// 
		// lblPowerSave
		// 
		resources.ApplyResources(this.lblPowerSave, "lblPowerSave");
		this.lblPowerSave.Name = "lblPowerSave";
		// 
		// cmbPowerSave
		// 
		this.cmbPowerSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbPowerSave.FormattingEnabled = true;
		resources.ApplyResources(this.cmbPowerSave, "cmbPowerSave");
		this.cmbPowerSave.Name = "cmbPowerSave";
		this.cmbPowerSave.SelectedIndexChanged += new System.EventHandler(this.cmbPowerSave_SelectedIndexChanged);
		// 
		// lblBackLight
		// 
		resources.ApplyResources(this.lblBackLight, "lblBackLight");
		this.lblBackLight.Name = "lblBackLight";
		// 
		// cmbBackLight
		// 
		this.cmbBackLight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbBackLight.FormattingEnabled = true;
		resources.ApplyResources(this.cmbBackLight, "cmbBackLight");
		this.cmbBackLight.Name = "cmbBackLight";
		this.cmbBackLight.SelectedIndexChanged += new System.EventHandler(this.cmbBackLight_SelectedIndexChanged);
		// 
		// lblChanDisplay
		// 
		resources.ApplyResources(this.lblChanDisplay, "lblChanDisplay");
		this.lblChanDisplay.Name = "lblChanDisplay";
		// 
		// cmbChanDisplay
		// 
		this.cmbChanDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbChanDisplay.FormattingEnabled = true;
		resources.ApplyResources(this.cmbChanDisplay, "cmbChanDisplay");
		this.cmbChanDisplay.Name = "cmbChanDisplay";
		this.cmbChanDisplay.SelectedIndexChanged += new System.EventHandler(this.cmbChanDisplay_SelectedIndexChanged);
		// 
		// lblTailTone
		// 
		resources.ApplyResources(this.lblTailTone, "lblTailTone");
		this.lblTailTone.Name = "lblTailTone";
		// 
		// cmbTailTone
		// 
		this.cmbTailTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbTailTone.FormattingEnabled = true;
		resources.ApplyResources(this.cmbTailTone, "cmbTailTone");
		this.cmbTailTone.Name = "cmbTailTone";
		this.cmbTailTone.SelectedIndexChanged += new System.EventHandler(this.cmbTailTone_SelectedIndexChanged);
		// 
		// lblVFOFlag
		// 
		resources.ApplyResources(this.lblVFOFlag, "lblVFOFlag");
		this.lblVFOFlag.Name = "lblVFOFlag";
		// 
		// cmbVFOFlag
		// 
		this.cmbVFOFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbVFOFlag.FormattingEnabled = true;
		resources.ApplyResources(this.cmbVFOFlag, "cmbVFOFlag");
		this.cmbVFOFlag.Name = "cmbVFOFlag";
		this.cmbVFOFlag.SelectedIndexChanged += new System.EventHandler(this.cmbVFOFlag_SelectedIndexChanged);
		// 
		// lblVoxLevel
		// 
		resources.ApplyResources(this.lblVoxLevel, "lblVoxLevel");
		this.lblVoxLevel.Name = "lblVoxLevel";
		// 
		// cmbVoxLevel
		// 
		this.cmbVoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbVoxLevel.FormattingEnabled = true;
		resources.ApplyResources(this.cmbVoxLevel, "cmbVoxLevel");
		this.cmbVoxLevel.Name = "cmbVoxLevel";
		this.cmbVoxLevel.SelectedIndexChanged += new System.EventHandler(this.cmbVoxLevel_SelectedIndexChanged);
		// 
		// lblFastCallChannel
		// 
		resources.ApplyResources(this.lblFastCallChannel, "lblFastCallChannel");
		this.lblFastCallChannel.Name = "lblFastCallChannel";
		// 
		// cmbFastCallChannel
		// 
		this.cmbFastCallChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbFastCallChannel.FormattingEnabled = true;
		resources.ApplyResources(this.cmbFastCallChannel, "cmbFastCallChannel");
		this.cmbFastCallChannel.Name = "cmbFastCallChannel";
		this.cmbFastCallChannel.SelectedIndexChanged += new System.EventHandler(this.cmbFastCallChannel_SelectedIndexChanged);
		// 
		// lblMicSensitive
		// 
		resources.ApplyResources(this.lblMicSensitive, "lblMicSensitive");
		this.lblMicSensitive.Name = "lblMicSensitive";
		// 
		// cmbMicSensitive
		// 
		this.cmbMicSensitive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbMicSensitive.FormattingEnabled = true;
		resources.ApplyResources(this.cmbMicSensitive, "cmbMicSensitive");
		this.cmbMicSensitive.Name = "cmbMicSensitive";
		this.cmbMicSensitive.SelectedIndexChanged += new System.EventHandler(this.cmbMicSensitive_SelectedIndexChanged);
		// 
		// lblDoubleWait
		// 
		resources.ApplyResources(this.lblDoubleWait, "lblDoubleWait");
		this.lblDoubleWait.Name = "lblDoubleWait";
		// 
		// cmbDoubleWait
		// 
		this.cmbDoubleWait.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbDoubleWait.FormattingEnabled = true;
		resources.ApplyResources(this.cmbDoubleWait, "cmbDoubleWait");
		this.cmbDoubleWait.Name = "cmbDoubleWait";
		this.cmbDoubleWait.SelectedIndexChanged += new System.EventHandler(this.cmbDoubleWait_SelectedIndexChanged);
		// 
		// lblSQLLevel
		// 
		resources.ApplyResources(this.lblSQLLevel, "lblSQLLevel");
		this.lblSQLLevel.Name = "lblSQLLevel";
		// 
		// cmbSQLLevel
		// 
		this.cmbSQLLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbSQLLevel.FormattingEnabled = true;
		resources.ApplyResources(this.cmbSQLLevel, "cmbSQLLevel");
		this.cmbSQLLevel.Name = "cmbSQLLevel";
		this.cmbSQLLevel.SelectedIndexChanged += new System.EventHandler(this.cmbSQLLevel_SelectedIndexChanged);
		// 
		// lblBandDiffRxTx
		// 
		resources.ApplyResources(this.lblBandDiffRxTx, "lblBandDiffRxTx");
		this.lblBandDiffRxTx.Name = "lblBandDiffRxTx";
		// 
		// cmbBandDiffRxTx
		// 
		this.cmbBandDiffRxTx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbBandDiffRxTx.FormattingEnabled = true;
		resources.ApplyResources(this.cmbBandDiffRxTx, "cmbBandDiffRxTx");
		this.cmbBandDiffRxTx.Name = "cmbBandDiffRxTx";
		this.cmbBandDiffRxTx.SelectedIndexChanged += new System.EventHandler(this.cmbBandDiffRxTx_SelectedIndexChanged);
		// 
		// lblKeyTone
		// 
		resources.ApplyResources(this.lblKeyTone, "lblKeyTone");
		this.lblKeyTone.Name = "lblKeyTone";
		// 
		// cmbKeyTone
		// 
		this.cmbKeyTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbKeyTone.FormattingEnabled = true;
		resources.ApplyResources(this.cmbKeyTone, "cmbKeyTone");
		this.cmbKeyTone.Name = "cmbKeyTone";
		this.cmbKeyTone.SelectedIndexChanged += new System.EventHandler(this.cmbKeyTone_SelectedIndexChanged);
		// 
		// lblLanguage
		// 
		resources.ApplyResources(this.lblLanguage, "lblLanguage");
		this.lblLanguage.Name = "lblLanguage";
		// 
		// cmbLanguage
		// 
		this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbLanguage.FormattingEnabled = true;
		resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
		this.cmbLanguage.Name = "cmbLanguage";
		this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
		// 
		// lblBeep
		// 
		resources.ApplyResources(this.lblBeep, "lblBeep");
		this.lblBeep.Name = "lblBeep";
		// 
		// cmbBeep
		// 
		this.cmbBeep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbBeep.FormattingEnabled = true;
		resources.ApplyResources(this.cmbBeep, "cmbBeep");
		this.cmbBeep.Name = "cmbBeep";
		this.cmbBeep.SelectedIndexChanged += new System.EventHandler(this.cmbBeep_SelectedIndexChanged);
		// 
		// lblAutoKeyLock
		// 
		resources.ApplyResources(this.lblAutoKeyLock, "lblAutoKeyLock");
		this.lblAutoKeyLock.Name = "lblAutoKeyLock";
		// 
		// cmbAutoKeyLock
		// 
		this.cmbAutoKeyLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbAutoKeyLock.FormattingEnabled = true;
		resources.ApplyResources(this.cmbAutoKeyLock, "cmbAutoKeyLock");
		this.cmbAutoKeyLock.Name = "cmbAutoKeyLock";
		this.cmbAutoKeyLock.SelectedIndexChanged += new System.EventHandler(this.cmbAutoKeyLock_SelectedIndexChanged);
		// 
		// lblScanRestore
		// 
		resources.ApplyResources(this.lblScanRestore, "lblScanRestore");
		this.lblScanRestore.Name = "lblScanRestore";
		// 
		// cmbScanRestore
		// 
		this.cmbScanRestore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbScanRestore.FormattingEnabled = true;
		resources.ApplyResources(this.cmbScanRestore, "cmbScanRestore");
		this.cmbScanRestore.Name = "cmbScanRestore";
		this.cmbScanRestore.SelectedIndexChanged += new System.EventHandler(this.cmbScanRestore_SelectedIndexChanged);
		// 
		// lblWelcomeDisplay
		// 
		resources.ApplyResources(this.lblWelcomeDisplay, "lblWelcomeDisplay");
		this.lblWelcomeDisplay.Name = "lblWelcomeDisplay";
		// 
		// cmbWelcomeDisplay
		// 
		this.cmbWelcomeDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbWelcomeDisplay.FormattingEnabled = true;
		resources.ApplyResources(this.cmbWelcomeDisplay, "cmbWelcomeDisplay");
		this.cmbWelcomeDisplay.Name = "cmbWelcomeDisplay";
		this.cmbWelcomeDisplay.SelectedIndexChanged += new System.EventHandler(this.cmbWelcomeDisplay_SelectedIndexChanged);
		// 
		// lblAlarmType
		// 
		resources.ApplyResources(this.lblAlarmType, "lblAlarmType");
		this.lblAlarmType.Name = "lblAlarmType";
		// 
		// cmbAlarmType
		// 
		this.cmbAlarmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbAlarmType.FormattingEnabled = true;
		resources.ApplyResources(this.cmbAlarmType, "cmbAlarmType");
		this.cmbAlarmType.Name = "cmbAlarmType";
		this.cmbAlarmType.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmType_SelectedIndexChanged);
		// 
		// lblOverTone
		// 
		resources.ApplyResources(this.lblOverTone, "lblOverTone");
		this.lblOverTone.Name = "lblOverTone";
		// 
		// cmbOverTone
		// 
		this.cmbOverTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbOverTone.FormattingEnabled = true;
		resources.ApplyResources(this.cmbOverTone, "cmbOverTone");
		this.cmbOverTone.Name = "cmbOverTone";
		this.cmbOverTone.SelectedIndexChanged += new System.EventHandler(this.cmbOverTone_SelectedIndexChanged);
		// 
		// lblToneClear
		// 
		resources.ApplyResources(this.lblToneClear, "lblToneClear");
		this.lblToneClear.Name = "lblToneClear";
		// 
		// cmbToneClear
		// 
		this.cmbToneClear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbToneClear.FormattingEnabled = true;
		resources.ApplyResources(this.cmbToneClear, "cmbToneClear");
		this.cmbToneClear.Name = "cmbToneClear";
		this.cmbToneClear.SelectedIndexChanged += new System.EventHandler(this.cmbToneClear_SelectedIndexChanged);
		// 
		// lblNOAAScan
		// 
		resources.ApplyResources(this.lblNOAAScan, "lblNOAAScan");
		this.lblNOAAScan.Name = "lblNOAAScan";
		// 
		// cmbNOAAScan
		// 
		this.cmbNOAAScan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbNOAAScan.FormattingEnabled = true;
		resources.ApplyResources(this.cmbNOAAScan, "cmbNOAAScan");
		this.cmbNOAAScan.Name = "cmbNOAAScan";
		this.cmbNOAAScan.SelectedIndexChanged += new System.EventHandler(this.cmbNOAAScan_SelectedIndexChanged);
		// 
		// lblLogoStr1
		// 
		resources.ApplyResources(this.lblLogoStr1, "lblLogoStr1");
		this.lblLogoStr1.Name = "lblLogoStr1";
		// 
		// txtLogoStr1
		// 
		resources.ApplyResources(this.txtLogoStr1, "txtLogoStr1");
		this.txtLogoStr1.Name = "txtLogoStr1";
		this.txtLogoStr1.Leave += new System.EventHandler(this.txtLogoStr1_Leave);
		// 
		// lblLogoStr2
		// 
		resources.ApplyResources(this.lblLogoStr2, "lblLogoStr2");
		this.lblLogoStr2.Name = "lblLogoStr2";
		// 
		// txtLogoStr2
		// 
		resources.ApplyResources(this.txtLogoStr2, "txtLogoStr2");
		this.txtLogoStr2.Name = "txtLogoStr2";
		this.txtLogoStr2.Leave += new System.EventHandler(this.txtLogoStr2_Leave);
		// 
		// lblAccessPwd
		// 
		resources.ApplyResources(this.lblAccessPwd, "lblAccessPwd");
		this.lblAccessPwd.Name = "lblAccessPwd";
		// 
		// txtAccessPwd
		// 
		resources.ApplyResources(this.txtAccessPwd, "txtAccessPwd");
		this.txtAccessPwd.Name = "txtAccessPwd";
		this.txtAccessPwd.Leave += new System.EventHandler(this.txtAccessPwd_Leave);
		// 
		// chkKillDecode
		// 
		resources.ApplyResources(this.chkKillDecode, "chkKillDecode");
		this.chkKillDecode.Name = "chkKillDecode";
		this.chkKillDecode.UseVisualStyleBackColor = true;
		this.chkKillDecode.CheckedChanged += new System.EventHandler(this.chkKillDecode_CheckedChanged);
		// 
		// FrmCommSetting
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.panel1);
		this.Name = "FrmCommSetting";
		this.ShowIcon = false;
		this.Activated += new System.EventHandler(this.FrmCommSetting_Activated);
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCommSetting_FormClosed);
		this.Load += new System.EventHandler(this.FrmCommSetting_Load);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPressTime)).EndInit();
		this.ResumeLayout(false);

	}

	#endregion

	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Label lblPressTime;
	private System.Windows.Forms.NumericUpDown nudPressTime;
	private System.Windows.Forms.Label lblPowerSave;
	private System.Windows.Forms.ComboBox cmbPowerSave;
	private System.Windows.Forms.Label lblBackLight;
	private System.Windows.Forms.ComboBox cmbBackLight;
	private System.Windows.Forms.Label lblChanDisplay;
	private System.Windows.Forms.ComboBox cmbChanDisplay;
	private System.Windows.Forms.Label lblTailTone;
	private System.Windows.Forms.ComboBox cmbTailTone;
	private System.Windows.Forms.Label lblVFOFlag;
	private System.Windows.Forms.ComboBox cmbVFOFlag;
	private System.Windows.Forms.Label lblVoxLevel;
	private System.Windows.Forms.ComboBox cmbVoxLevel;
	private System.Windows.Forms.Label lblFastCallChannel;
	private System.Windows.Forms.ComboBox cmbFastCallChannel;
	private System.Windows.Forms.Label lblMicSensitive;
	private System.Windows.Forms.ComboBox cmbMicSensitive;
	private System.Windows.Forms.Label lblDoubleWait;
	private System.Windows.Forms.ComboBox cmbDoubleWait;
	private System.Windows.Forms.Label lblSQLLevel;
	private System.Windows.Forms.ComboBox cmbSQLLevel;
	private System.Windows.Forms.Label lblBandDiffRxTx;
	private System.Windows.Forms.ComboBox cmbBandDiffRxTx;
	private System.Windows.Forms.Label lblKeyTone;
	private System.Windows.Forms.ComboBox cmbKeyTone;
	private System.Windows.Forms.Label lblLanguage;
	private System.Windows.Forms.ComboBox cmbLanguage;
	private System.Windows.Forms.Label lblBeep;
	private System.Windows.Forms.ComboBox cmbBeep;
	private System.Windows.Forms.Label lblAutoKeyLock;
	private System.Windows.Forms.ComboBox cmbAutoKeyLock;
	private System.Windows.Forms.Label lblScanRestore;
	private System.Windows.Forms.ComboBox cmbScanRestore;
	private System.Windows.Forms.Label lblWelcomeDisplay;
	private System.Windows.Forms.ComboBox cmbWelcomeDisplay;
	private System.Windows.Forms.Label lblAlarmType;
	private System.Windows.Forms.ComboBox cmbAlarmType;
	private System.Windows.Forms.Label lblOverTone;
	private System.Windows.Forms.ComboBox cmbOverTone;
	private System.Windows.Forms.Label lblToneClear;
	private System.Windows.Forms.ComboBox cmbToneClear;
	private System.Windows.Forms.Label lblNOAAScan;
	private System.Windows.Forms.ComboBox cmbNOAAScan;
	private System.Windows.Forms.Label lblLogoStr1;
	private System.Windows.Forms.TextBox txtLogoStr1;
	private System.Windows.Forms.Label lblLogoStr2;
	private System.Windows.Forms.TextBox txtLogoStr2;
	private System.Windows.Forms.Label lblAccessPwd;
	private System.Windows.Forms.TextBox txtAccessPwd;
	private System.Windows.Forms.CheckBox chkKillDecode;
}
