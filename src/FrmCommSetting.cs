/*
 * Edits the radio's general settings in a single shared MDI child window. getFrmCommSetting
 * returns that window, and the caller passes a CommSettingForm to SetCommSettings, which copies
 * each field into its control. The change and leave handlers then write every edit back into that
 * same object, and FormClosed hands it to FrmMain. Load clears and refills each list, and clearing
 * fires the change handlers, so SetCommSettings belongs after Load. The fast-call list comes from
 * the parent's valid channels and is rebuilt on every activation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// General settings editor. Each control handler writes its edit into commSetting, which is handed
/// to the MDI parent FrmMain when the form closes.
/// </summary>
public partial class FrmCommSetting : Form
{
    /// <summary>
    /// The one shared window. A disposed instance counts as closed, and getFrmCommSetting replaces
    /// it.
    /// </summary>
    private static FrmCommSetting instance;
    /// <summary>
    /// The object being edited. It stays null until SetCommSettings runs, and the handlers write
    /// into it in place rather than into a copy.
    /// </summary>
    private CommSettingForm commSetting;
    /// <summary>
    /// The fast-call value of each item of cmbFastCallChannel: -1 for none, then the MR slots.
    /// </summary>
    private List<int> listFastCallChannel = new List<int>();

    /// <summary>
    /// Window state is set to Normal only on a newly created window; an existing one is returned as
    /// it is.
    /// </summary>
    public static FrmCommSetting getFrmCommSetting()
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new FrmCommSetting();
            instance.WindowState = FormWindowState.Normal;
        }
        return instance;
    }

    /// <summary>
    /// True from creation until disposal, whether or not the window is currently shown.
    /// </summary>
    public static bool isFrmCommSettingOpen()
    {
        return instance != null && !instance.IsDisposed;
    }

    /// <summary>
    /// Private, so getFrmCommSetting is the only way to obtain the form.
    /// </summary>
    private FrmCommSetting()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Returns the object the handlers edit. Text boxes commit only on Leave, so text still being
    /// typed is not yet in it.
    /// </summary>
    public CommSettingForm getCommSetting()
    {
        return commSetting;
    }

    /// <summary>
    /// Item order is the stored value: the selected index of each list is the field's value, over
    /// exactly the range FrmMain.ParaCommParse accepts.
    /// </summary>
    private void FrmCommSetting_Load(object sender, EventArgs e)
    {
        string sOff = App.rm.GetString("FrmCommSetting_Off");
        string sOn = App.rm.GetString("FrmCommSetting_On");
        // These are format strings filled through string.Format with one number. For example, i =
        // 3 below gives the 15-second entry at index 3.
        string sSeconds = App.rm.GetString("FrmCommSetting_Seconds");
        string sMilliseconds = App.rm.GetString("FrmCommSetting_Milliseconds");

        // 0 off, 1..4 every 5 s.
        this.cmbPowerSave.Items.Clear();
        this.cmbPowerSave.Items.Add(sOff);
        // Index i holds i*5 seconds, so index 1 is 5 s and index 4 is 20 s.
        for (int i = 1; i <= 4; i++)
        {
            this.cmbPowerSave.Items.Add(string.Format(sSeconds, i * 5));
        }

        // 0 off, 1..4 lit for that time after a key press, 5 always on.
        this.cmbBackLight.Items.Clear();
        this.cmbBackLight.Items.Add(sOff);
        for (int i = 1; i <= 4; i++)
        {
            this.cmbBackLight.Items.Add(string.Format(sSeconds, i * 5));
        }
        // Added after the four timed entries, so always-on lands at index 5.
        this.cmbBackLight.Items.Add(App.rm.GetString("FrmCommSetting_AlwaysOn"));

        this.cmbChanDisplay.Items.Clear();
        this.cmbChanDisplay.Items.Add(App.rm.GetString("FrmCommSetting_Frequency"));
        this.cmbChanDisplay.Items.Add(App.rm.GetString("FrmCommSetting_ChannelName"));
        // Index 0 shows the frequency, 1 the channel name and 2 the tone.
        this.cmbChanDisplay.Items.Add("CTCSS/DCS");

        this.cmbTailTone.Items.Clear();
        this.cmbTailTone.Items.Add(sOff);
        this.cmbTailTone.Items.Add(sOn);

        this.cmbVFOFlag.Items.Clear();
        this.cmbVFOFlag.Items.Add("MR");
        this.cmbVFOFlag.Items.Add("VFO");

        // Levels 0..9 are the ten level labels; the microphone takes the first five (0..4).
        this.cmbVoxLevel.Items.Clear();
        this.cmbVoxLevel.Items.AddRange(App.aFrmCommSettingLevel);
        this.cmbSQLLevel.Items.Clear();
        this.cmbSQLLevel.Items.AddRange(App.aFrmCommSettingLevel);
        this.cmbMicSensitive.Items.Clear();
        for (int i = 0; i < 5; i++)
        {
            // App.aFrmCommSettingLevel needs at least five entries here. Load has no catch, so a
            // shorter array would throw.
            this.cmbMicSensitive.Items.Add(App.aFrmCommSettingLevel[i]);
        }

        this.cmbDoubleWait.Items.Clear();
        this.cmbDoubleWait.Items.Add(sOff);
        // Index 1 is 5 s and index 2 is 10 s.
        this.cmbDoubleWait.Items.Add(string.Format(sSeconds, 5));
        this.cmbDoubleWait.Items.Add(string.Format(sSeconds, 10));

        this.cmbBandDiffRxTx.Items.Clear();
        this.cmbBandDiffRxTx.Items.Add(sOff);
        this.cmbBandDiffRxTx.Items.Add("RX");
        this.cmbBandDiffRxTx.Items.Add("TX");

        this.cmbKeyTone.Items.Clear();
        this.cmbKeyTone.Items.Add(sOff);
        this.cmbKeyTone.Items.Add(App.rm.GetString("FrmCommSetting_Key"));
        this.cmbKeyTone.Items.Add(App.rm.GetString("FrmCommSetting_Menu"));

        this.cmbLanguage.Items.Clear();
        this.cmbLanguage.Items.Add(App.rm.GetString("FrmCommSetting_English"));
        this.cmbLanguage.Items.Add(App.rm.GetString("FrmCommSetting_Chinese"));

        this.cmbBeep.Items.Clear();
        this.cmbBeep.Items.Add(App.rm.GetString("FrmCommSetting_Mute"));
        this.cmbBeep.Items.Add(App.rm.GetString("FrmCommSetting_Beep"));

        this.cmbAutoKeyLock.Items.Clear();
        this.cmbAutoKeyLock.Items.Add(sOff);
        this.cmbAutoKeyLock.Items.Add(sOn);

        this.cmbScanRestore.Items.Clear();
        this.cmbScanRestore.Items.Add(App.rm.GetString("FrmCommSetting_Resume"));
        // Index 0 resumes, and indexes 1 and 2 wait 5 s and 10 s.
        this.cmbScanRestore.Items.Add(string.Format(sSeconds, 5));
        this.cmbScanRestore.Items.Add(string.Format(sSeconds, 10));

        this.cmbWelcomeDisplay.Items.Clear();
        this.cmbWelcomeDisplay.Items.Add(sOff);
        this.cmbWelcomeDisplay.Items.Add("LOGO");
        this.cmbWelcomeDisplay.Items.Add("LCD");

        this.cmbAlarmType.Items.Clear();
        this.cmbAlarmType.Items.Add(sOff);
        this.cmbAlarmType.Items.Add(App.rm.GetString("FrmCommSetting_Local"));

        this.cmbOverTone.Items.Clear();
        this.cmbOverTone.Items.Add(sOff);
        // Index 1 is 250 ms and index 2 is 500 ms.
        this.cmbOverTone.Items.Add(string.Format(sMilliseconds, 250));
        this.cmbOverTone.Items.Add(string.Format(sMilliseconds, 500));

        // 0 end mono, 1 all; the values up to 10 that the radio also takes have no name.
        this.cmbToneClear.Items.Clear();
        this.cmbToneClear.Items.Add(App.rm.GetString("FrmCommSetting_EndMono"));
        this.cmbToneClear.Items.Add(App.rm.GetString("FrmCommSetting_All"));
        // Each number sits at its own index, so "7" is index 7 and the list has 11 entries.
        for (int i = 2; i <= 10; i++)
        {
            this.cmbToneClear.Items.Add(i.ToString());
        }

        this.cmbNOAAScan.Items.Clear();
        this.cmbNOAAScan.Items.Add(sOff);
        this.cmbNOAAScan.Items.Add(sOn);
    }

    /// <summary>
    /// Writing to the controls runs their change handlers, which store the same values back. An
    /// out-of-range value throws, the exception is swallowed, and the remaining controls keep their
    /// old state, even though commSetting was already replaced.
    /// </summary>
    public void SetCommSettings(CommSettingForm gsCommSetting)
    {
        try
        {
            // Assigned first, so the handlers fired by the assignments below write into the new
            // object and not into the previous one.
            this.commSetting = gsCommSetting;

            this.txtLogoStr1.Text = this.commSetting.sLogoStr1;
            this.txtLogoStr2.Text = this.commSetting.sLogoStr2;
            this.txtAccessPwd.Text = this.commSetting.sAccessPwd;
            this.chkKillDecode.Checked = this.commSetting.bKillDecode;
            // Rebuilds the list from the MDI parent. A channel no longer valid selects "none", and
            // that selection stores -1 back into the field.
            this.UpdateFastCallChannelComboBox(this.commSetting.iFastCallChannel);
            // NumericUpDown rejects a value outside its Minimum..Maximum with an exception, which
            // skips every combo box below.
            this.nudPressTime.Value = this.commSetting.inudPressTime;
            this.cmbPowerSave.SelectedIndex = this.commSetting.iPowerSave;
            this.cmbBackLight.SelectedIndex = this.commSetting.iBackLight;
            this.cmbChanDisplay.SelectedIndex = this.commSetting.iChanDisplayFlag;
            this.cmbTailTone.SelectedIndex = this.commSetting.iTailToneFlag;
            this.cmbVFOFlag.SelectedIndex = this.commSetting.iVFOFlag;
            // For the three level lists the handler stores StrToLevelIndex of the shown text and
            // not the index, so what is read back depends on that helper.
            this.cmbVoxLevel.SelectedIndex = this.commSetting.iVoxLevel;
            this.cmbMicSensitive.SelectedIndex = this.commSetting.iMicSensitive;
            this.cmbDoubleWait.SelectedIndex = this.commSetting.iDoubleWait;
            this.cmbSQLLevel.SelectedIndex = this.commSetting.iSQLLevel;
            this.cmbBandDiffRxTx.SelectedIndex = this.commSetting.iBandDiffRxTx;
            this.cmbKeyTone.SelectedIndex = this.commSetting.iKeyTone;
            this.cmbLanguage.SelectedIndex = this.commSetting.iLanguage;
            this.cmbBeep.SelectedIndex = this.commSetting.ibBeepFlag;
            this.cmbAutoKeyLock.SelectedIndex = this.commSetting.iAutoKeyLock;
            this.cmbScanRestore.SelectedIndex = this.commSetting.iScanRestore;
            this.cmbWelcomeDisplay.SelectedIndex = this.commSetting.iWelcomeDisplay;
            this.cmbAlarmType.SelectedIndex = this.commSetting.iAlarmType;
            this.cmbOverTone.SelectedIndex = this.commSetting.iOverTone;
            this.cmbToneClear.SelectedIndex = this.commSetting.iToneClearFlag;
            this.cmbNOAAScan.SelectedIndex = this.commSetting.iNOAAScanFlag;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Refills the fast-call list with "none" and the valid MR channels of the main window, and
    /// selects iFastCallChannel; a channel that is no longer valid selects "none".
    /// </summary>
    public void UpdateFastCallChannelComboBox(int iFastCallChannel)
    {
        // Starts empty, so without an FrmMain parent only "none" is offered.
        Dictionary<int, string> channels = new Dictionary<int, string>();
        // The as-cast gives null when the form is not an MDI child of FrmMain.
        FrmMain frmMain = this.MdiParent as FrmMain;
        if (frmMain != null)
        {
            channels = frmMain.GetValidChannels();
        }

        // The two lists are rebuilt in step: combo item k pairs with entry k of
        // listFastCallChannel, and the selection handler relies on this.
        this.listFastCallChannel.Clear();
        // Clearing fires the selection handler with index -1. It ignores that, so the stored
        // channel survives the rebuild.
        this.cmbFastCallChannel.Items.Clear();
        this.listFastCallChannel.Add(-1);
        this.cmbFastCallChannel.Items.Add(App.rm.GetString("FrmCommSetting_None"));
        // Items follow the dictionary's enumeration order.
        foreach (KeyValuePair<int, string> channel in channels)
        {
            this.listFastCallChannel.Add(channel.Key);
            if (string.IsNullOrEmpty(channel.Value))
            {
                // Channel keys are zero-based, so an unnamed key 0 shows as "CH-001" and key 41 as
                // "CH-042".
                this.cmbFastCallChannel.Items.Add("CH-" + (channel.Key + 1).ToString("000"));
            }
            else
            {
                this.cmbFastCallChannel.Items.Add(channel.Value);
            }
        }
        // IndexOf returns -1 for a missing channel, and Max turns that into the "none" item. For
        // example, channels {2, 7} give [-1, 2, 7], so channel 7 selects index 2 and channel 5
        // selects index 0.
        this.cmbFastCallChannel.SelectedIndex = Math.Max(0, this.listFastCallChannel.IndexOf(iFastCallChannel));
    }

    private void FrmCommSetting_Activated(object sender, EventArgs e)
    {
        // MR channels may have been edited since, so the list is rebuilt on every activation.
        this.UpdateFastCallChannelComboBox(this.commSetting.iFastCallChannel);
    }

    /// <summary>
    /// Hands back the object edited in place. With no MDI parent, nothing is passed on.
    /// </summary>
    private void FrmCommSetting_FormClosed(object sender, FormClosedEventArgs e)
    {
        FrmMain frmMain = (FrmMain)this.MdiParent;
        if (frmMain != null)
        {
            frmMain.setCommSetting(this.commSetting);
        }
    }

    private void txtLogoStr1_Leave(object sender, EventArgs e)
    {
        // ref passes the field itself, so checkLogoStr writes straight into commSetting.
        this.checkLogoStr(this.txtLogoStr1, ref this.commSetting.sLogoStr1);
    }

    private void txtLogoStr2_Leave(object sender, EventArgs e)
    {
        this.checkLogoStr(this.txtLogoStr2, ref this.commSetting.sLogoStr2);
    }

    /// <summary>
    /// A non-empty entry for which isSingleByteChars is true is refused and not stored, so the
    /// logo keeps its previous text.
    /// </summary>
    private void checkLogoStr(TextBox box, ref string logo)
    {
        try
        {
            // Text that is only whitespace counts as empty and is stored as an empty logo.
            if (!string.IsNullOrEmpty(box.Text.Trim()) && Utils.isSingleByteChars(box.Text.Trim()))
            {
                this.refuseEntry(box, "FrmCommSetting_LogoStrRegular");
            }
            else
            {
                // The trimmed text is stored, while the box keeps what was typed.
                logo = box.Text.Trim();
            }
        }
        catch (Exception)
        {
        }
    }

    private void txtAccessPwd_Leave(object sender, EventArgs e)
    {
        try
        {
            // An empty password is accepted and clears the field. Otherwise it must be numeric and
            // exactly 6 characters after trimming. Each failed check returns before storing.
            if (!string.IsNullOrEmpty(this.txtAccessPwd.Text.Trim()))
            {
                // The numeric check runs first. "12a" gets the number warning, while "12345"
                // passes it and gets the length warning.
                if (!Utils.IsNumeric(this.txtAccessPwd.Text.Trim()))
                {
                    this.refuseEntry(this.txtAccessPwd, "FrmCommSetting_PasswordIsNumber");
                    return;
                }

                if (this.txtAccessPwd.Text.Trim().Length != 6)
                {
                    this.refuseEntry(this.txtAccessPwd, "FrmCommSetting_PasswordLength");
                    return;
                }
            }
            // For example, "123456" is stored, and a blank box stores an empty string.
            this.commSetting.sAccessPwd = this.txtAccessPwd.Text.Trim();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Warns with the message of key. While the main window checks before saving or writing
    /// (IsFocused), bInputInvalid tells it to stop; otherwise the focus goes back to the box.
    /// </summary>
    private void refuseEntry(TextBox box, string key)
    {
        // Shows the warning whatever the state. Only the follow-up step differs between the two
        // branches.
        MessageBox.Show(this, App.rm.GetString(key),
            App.rm.GetString("DialogTitle_Warning"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning);
        if (!App.IsFocused)
        {
            box.Focus();
        }
        else
        {
            // Focus is left where it is in this case, so the main window's check can stop without
            // being pulled back to the box.
            App.bInputInvalid = true;
        }
    }

    private void chkKillDecode_CheckedChanged(object sender, EventArgs e)
    {
        // Unchecking stores false the same way, with no validation.
        this.commSetting.bKillDecode = this.chkKillDecode.Checked;
    }

    private void nudPressTime_ValueChanged(object sender, EventArgs e)
    {
        // The decimal is stored as it is. Its range is whatever the control allows.
        this.commSetting.inudPressTime = this.nudPressTime.Value;
    }

    private void cmbFastCallChannel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Clearing the list also lands here, with no selection.
        if (this.cmbFastCallChannel.SelectedIndex >= 0)
        {
            // Maps the position back to the channel key. In the example above, item 2 stores 7 and
            // item 0 stores -1.
            this.commSetting.iFastCallChannel = this.listFastCallChannel[this.cmbFastCallChannel.SelectedIndex];
        }
    }

    private void cmbVoxLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Unlike the index-based lists, this stores the parsed text.
        this.commSetting.iVoxLevel = RadioHelper.StrToLevelIndex(this.cmbVoxLevel.Text);
    }

    private void cmbMicSensitive_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iMicSensitive = RadioHelper.StrToLevelIndex(this.cmbMicSensitive.Text);
    }

    private void cmbSQLLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iSQLLevel = RadioHelper.StrToLevelIndex(this.cmbSQLLevel.Text);
    }

    private void cmbPowerSave_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected index is the stored value; the same pattern holds for each handler below.
        this.commSetting.iPowerSave = this.cmbPowerSave.SelectedIndex;
    }

    private void cmbBackLight_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iBackLight = this.cmbBackLight.SelectedIndex;
    }

    private void cmbChanDisplay_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iChanDisplayFlag = this.cmbChanDisplay.SelectedIndex;
    }

    private void cmbTailTone_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iTailToneFlag = this.cmbTailTone.SelectedIndex;
    }

    private void cmbVFOFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iVFOFlag = this.cmbVFOFlag.SelectedIndex;
    }

    private void cmbDoubleWait_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iDoubleWait = this.cmbDoubleWait.SelectedIndex;
    }

    private void cmbBandDiffRxTx_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iBandDiffRxTx = this.cmbBandDiffRxTx.SelectedIndex;
    }

    private void cmbKeyTone_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iKeyTone = this.cmbKeyTone.SelectedIndex;
    }

    private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iLanguage = this.cmbLanguage.SelectedIndex;
    }

    private void cmbBeep_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.ibBeepFlag = this.cmbBeep.SelectedIndex;
    }

    private void cmbAutoKeyLock_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iAutoKeyLock = this.cmbAutoKeyLock.SelectedIndex;
    }

    private void cmbScanRestore_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iScanRestore = this.cmbScanRestore.SelectedIndex;
    }

    private void cmbWelcomeDisplay_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iWelcomeDisplay = this.cmbWelcomeDisplay.SelectedIndex;
    }

    private void cmbAlarmType_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iAlarmType = this.cmbAlarmType.SelectedIndex;
    }

    private void cmbOverTone_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.commSetting.iOverTone = this.cmbOverTone.SelectedIndex;
    }

    private void cmbToneClear_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Indexes 2 to 10 store the bare numbers they show.
        this.commSetting.iToneClearFlag = this.cmbToneClear.SelectedIndex;
    }

    private void cmbNOAAScan_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is off and 1 is on.
        this.commSetting.iNOAAScanFlag = this.cmbNOAAScan.SelectedIndex;
    }
}
