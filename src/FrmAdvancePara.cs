/*
 * Edits one AdvanceParaForm value through a shared form instance obtained from GetFrmAdvancePara.
 * A caller fills the controls with SetAdvanceParamUI, and each combo box, check box and text box
 * then writes its value back into advanceParam as it changes or loses focus. The text boxes write
 * back only after their input passes validation. Load rebuilds the combo lists and sets default
 * selections, and the change handlers copy those defaults into advanceParam, so values applied
 * before the form is first shown are overwritten. When the form closes, advanceParam is handed to
 * the MDI parent through FrmMain.setAdvance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

public class FrmAdvancePara : System.Windows.Forms.Form
{
    /// <summary>
    /// Working copy that the handlers write into; it is returned by GetAdvanceParaStruct and passed
    /// to the MDI parent on close.
    /// </summary>
    private AdvanceParaForm advanceParam;
    /// <summary>
    /// Shared instance behind GetFrmAdvancePara; a disposed form counts as absent.
    /// </summary>
    private static FrmAdvancePara instance;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.GroupBox grpOtherPara;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkKilled;
    private System.Windows.Forms.ComboBox cmbLimitFreqFlag;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.ComboBox cmb350MTxFlag;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label lblLogoStr2;
    private System.Windows.Forms.TextBox txtLogoStr2;
    private System.Windows.Forms.Label lblLogoStr1;
    private System.Windows.Forms.TextBox txtLogoStr1;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.TextBox txtAccessPwd;
    private System.Windows.Forms.ComboBox cmb200MTxFlag;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cmb500MTxFlag;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox chkProhitChanEncrypt;
    private System.Windows.Forms.CheckBox chkProhit350M;

    public AdvanceParaForm GetAdvanceParaStruct()
    {
        return this.advanceParam;
    }

    public void SetAdvanceParaStruct(AdvanceParaForm advanceParaStruct)
    {
        this.advanceParam = advanceParaStruct;
    }

    /// <summary>
    /// Reuses the live form so repeated opens show one window; once it is closed and disposed, the
    /// next call builds a fresh form, which runs Load again.
    /// </summary>
    public static FrmAdvancePara GetFrmAdvancePara()
    {
        if ((instance == null) || instance.IsDisposed)
        {
            instance = new FrmAdvancePara();
            instance.WindowState = FormWindowState.Normal;
        }
        return instance;
    }
    /// <summary>
    /// True only while the shared form exists and is not disposed; a form that was never created
    /// gives false.
    /// </summary>
    public static bool IsFrmAdvanceParaOpen()
    {
        if ((instance != null) && !instance.IsDisposed)
        {
            return true;
        }
        return false;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdvancePara));
        this.panel1 = new System.Windows.Forms.Panel();
        this.grpOtherPara = new System.Windows.Forms.GroupBox();
        this.chkProhitChanEncrypt = new System.Windows.Forms.CheckBox();
        this.chkProhit350M = new System.Windows.Forms.CheckBox();
        this.cmb200MTxFlag = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.cmb500MTxFlag = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.chkKilled = new System.Windows.Forms.CheckBox();
        this.cmbLimitFreqFlag = new System.Windows.Forms.ComboBox();
        this.label8 = new System.Windows.Forms.Label();
        this.cmb350MTxFlag = new System.Windows.Forms.ComboBox();
        this.label7 = new System.Windows.Forms.Label();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.label19 = new System.Windows.Forms.Label();
        this.txtAccessPwd = new System.Windows.Forms.TextBox();
        this.lblLogoStr2 = new System.Windows.Forms.Label();
        this.txtLogoStr2 = new System.Windows.Forms.TextBox();
        this.lblLogoStr1 = new System.Windows.Forms.Label();
        this.txtLogoStr1 = new System.Windows.Forms.TextBox();
        this.panel1.SuspendLayout();
        this.grpOtherPara.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        this.panel1.Controls.Add(this.grpOtherPara);
        this.panel1.Controls.Add(this.groupBox1);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        this.grpOtherPara.Controls.Add(this.chkProhitChanEncrypt);
        this.grpOtherPara.Controls.Add(this.chkProhit350M);
        this.grpOtherPara.Controls.Add(this.cmb200MTxFlag);
        this.grpOtherPara.Controls.Add(this.label2);
        this.grpOtherPara.Controls.Add(this.cmb500MTxFlag);
        this.grpOtherPara.Controls.Add(this.label1);
        this.grpOtherPara.Controls.Add(this.chkKilled);
        this.grpOtherPara.Controls.Add(this.cmbLimitFreqFlag);
        this.grpOtherPara.Controls.Add(this.label8);
        this.grpOtherPara.Controls.Add(this.cmb350MTxFlag);
        this.grpOtherPara.Controls.Add(this.label7);
        resources.ApplyResources(this.grpOtherPara, "grpOtherPara");
        this.grpOtherPara.Name = "grpOtherPara";
        this.grpOtherPara.TabStop = false;
        resources.ApplyResources(this.chkProhitChanEncrypt, "chkProhitChanEncrypt");
        this.chkProhitChanEncrypt.Name = "chkProhitChanEncrypt";
        this.chkProhitChanEncrypt.UseVisualStyleBackColor = true;
        this.chkProhitChanEncrypt.CheckedChanged += new System.EventHandler(this.chkProhitChanEncrypt_CheckedChanged);
        resources.ApplyResources(this.chkProhit350M, "chkProhit350M");
        this.chkProhit350M.Name = "chkProhit350M";
        this.chkProhit350M.UseVisualStyleBackColor = true;
        this.chkProhit350M.CheckedChanged += new System.EventHandler(this.chkProhit350M_CheckedChanged);
        this.cmb200MTxFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb200MTxFlag.FormattingEnabled = true;
        this.cmb200MTxFlag.Items.AddRange(new object[] {
            resources.GetString("cmb200MTxFlag.Items"),
            resources.GetString("cmb200MTxFlag.Items1")});
        resources.ApplyResources(this.cmb200MTxFlag, "cmb200MTxFlag");
        this.cmb200MTxFlag.Name = "cmb200MTxFlag";
        this.cmb200MTxFlag.SelectedIndexChanged += new System.EventHandler(this.cmb200MTxFlag_SelectedIndexChanged);
        this.label2.AutoEllipsis = true;
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        this.cmb500MTxFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb500MTxFlag.FormattingEnabled = true;
        this.cmb500MTxFlag.Items.AddRange(new object[] {
            resources.GetString("cmb500MTxFlag.Items"),
            resources.GetString("cmb500MTxFlag.Items1")});
        resources.ApplyResources(this.cmb500MTxFlag, "cmb500MTxFlag");
        this.cmb500MTxFlag.Name = "cmb500MTxFlag";
        this.cmb500MTxFlag.SelectedIndexChanged += new System.EventHandler(this.cmb500MTxFlag_SelectedIndexChanged);
        this.label1.AutoEllipsis = true;
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        resources.ApplyResources(this.chkKilled, "chkKilled");
        this.chkKilled.Name = "chkKilled";
        this.chkKilled.UseVisualStyleBackColor = true;
        this.chkKilled.CheckedChanged += new System.EventHandler(this.chkKilled_CheckedChanged);
        this.cmbLimitFreqFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbLimitFreqFlag.FormattingEnabled = true;
        this.cmbLimitFreqFlag.Items.AddRange(new object[] {
            resources.GetString("cmbLimitFreqFlag.Items"),
            resources.GetString("cmbLimitFreqFlag.Items1"),
            resources.GetString("cmbLimitFreqFlag.Items2"),
            resources.GetString("cmbLimitFreqFlag.Items3"),
            resources.GetString("cmbLimitFreqFlag.Items4"),
            resources.GetString("cmbLimitFreqFlag.Items5")});
        resources.ApplyResources(this.cmbLimitFreqFlag, "cmbLimitFreqFlag");
        this.cmbLimitFreqFlag.Name = "cmbLimitFreqFlag";
        this.cmbLimitFreqFlag.SelectedIndexChanged += new System.EventHandler(this.cmbLimitFreqFlag_SelectedIndexChanged);
        this.label8.AutoEllipsis = true;
        resources.ApplyResources(this.label8, "label8");
        this.label8.Name = "label8";
        this.cmb350MTxFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb350MTxFlag.FormattingEnabled = true;
        this.cmb350MTxFlag.Items.AddRange(new object[] {
            resources.GetString("cmb350MTxFlag.Items"),
            resources.GetString("cmb350MTxFlag.Items1")});
        resources.ApplyResources(this.cmb350MTxFlag, "cmb350MTxFlag");
        this.cmb350MTxFlag.Name = "cmb350MTxFlag";
        this.cmb350MTxFlag.SelectedIndexChanged += new System.EventHandler(this.cmb350MTxFlag_SelectedIndexChanged);
        resources.ApplyResources(this.label7, "label7");
        this.label7.Name = "label7";
        this.groupBox1.Controls.Add(this.label19);
        this.groupBox1.Controls.Add(this.txtAccessPwd);
        this.groupBox1.Controls.Add(this.lblLogoStr2);
        this.groupBox1.Controls.Add(this.txtLogoStr2);
        this.groupBox1.Controls.Add(this.lblLogoStr1);
        this.groupBox1.Controls.Add(this.txtLogoStr1);
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        resources.ApplyResources(this.label19, "label19");
        this.label19.Name = "label19";
        resources.ApplyResources(this.txtAccessPwd, "txtAccessPwd");
        this.txtAccessPwd.Name = "txtAccessPwd";
        this.txtAccessPwd.Leave += new System.EventHandler(this.txtAccessPwd_Leave);
        resources.ApplyResources(this.lblLogoStr2, "lblLogoStr2");
        this.lblLogoStr2.Name = "lblLogoStr2";
        resources.ApplyResources(this.txtLogoStr2, "txtLogoStr2");
        this.txtLogoStr2.Name = "txtLogoStr2";
        this.txtLogoStr2.Leave += new System.EventHandler(this.txtLogoStr2_Leave);
        resources.ApplyResources(this.lblLogoStr1, "lblLogoStr1");
        this.lblLogoStr1.Name = "lblLogoStr1";
        resources.ApplyResources(this.txtLogoStr1, "txtLogoStr1");
        this.txtLogoStr1.Name = "txtLogoStr1";
        this.txtLogoStr1.Leave += new System.EventHandler(this.txtLogoStr1_Leave);
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "FrmAdvancePara";
        this.ShowIcon = false;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAdvancePara_FormClosed);
        this.Load += new System.EventHandler(this.FrmAdvancePara_Load);
        this.panel1.ResumeLayout(false);
        this.grpOtherPara.ResumeLayout(false);
        this.grpOtherPara.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.ResumeLayout(false);

    }
    /// <summary>
    /// Private so that forms are created only through GetFrmAdvancePara.
    /// </summary>
    private FrmAdvancePara()
    {
        this.InitializeComponent();
    }
    private void FrmAdvancePara_Load(object sender, EventArgs e)
    {
        // The designer items are replaced with localized ones, and the stored flags rely on this
        // order: index 0 is off and index 1 is on.
        this.cmb200MTxFlag.Items.Clear();
        this.cmb200MTxFlag.Items.Add(App.rm.GetString("FrmPremiumPara_Off"));
        this.cmb200MTxFlag.Items.Add(App.rm.GetString("FrmPremiumPara_On"));

        this.cmb350MTxFlag.Items.Clear();
        this.cmb350MTxFlag.Items.Add(App.rm.GetString("FrmPremiumPara_Off"));
        this.cmb350MTxFlag.Items.Add(App.rm.GetString("FrmPremiumPara_On"));

        this.cmb500MTxFlag.Items.Clear();
        this.cmb500MTxFlag.Items.Add(App.rm.GetString("FrmPremiumPara_Off"));
        this.cmb500MTxFlag.Items.Add(App.rm.GetString("FrmPremiumPara_On"));

        this.cmbLimitFreqFlag.Items.Clear();
        this.cmbLimitFreqFlag.Items.Add(App.rm.GetString("FrmPremiumPara_Off"));
        this.cmbLimitFreqFlag.Items.Add(App.rm.GetString("FrmPremiumPara_FCC"));
        this.cmbLimitFreqFlag.Items.Add(App.rm.GetString("FrmPremiumPara_CE"));
        this.cmbLimitFreqFlag.Items.Add(App.rm.GetString("FrmPremiumPara_GB"));
        // Entries 4 and 5 use literal labels rather than resource strings; iLimitFreqFlag holds
        // the 0-based position in this six-entry list, so 5 selects the last one.
        this.cmbLimitFreqFlag.Items.Add("430（136-174  400-430）");
        this.cmbLimitFreqFlag.Items.Add("438（136-174  400-438）");

        this.txtLogoStr1.Text = string.Empty;
        this.txtLogoStr2.Text = string.Empty;
        this.txtAccessPwd.Text = "";

        // Setting SelectedIndex fires the SelectedIndexChanged handlers, so the defaults 0, 1, 0
        // and 0 are also written into advanceParam.
        this.cmb200MTxFlag.SelectedIndex = 0;
        this.cmb350MTxFlag.SelectedIndex = 1;
        this.cmb500MTxFlag.SelectedIndex = 0;
        this.cmbLimitFreqFlag.SelectedIndex = 0;
        // CheckedChanged fires only if the box was checked, so this line writes bKilled only in
        // that case.
        this.chkKilled.Checked = false;
    }

    public void SetAdvanceParamUI(AdvanceParaForm ap)
    {
        // Any exception, such as an index outside a combo's item range, is swallowed; fields set
        // before the failing line keep their new values and the controls after it are left as they
        // were.
        try
        {
            // Assigned first so that the change handlers fired by the lines below write into the
            // new value.
            this.advanceParam = ap;

            this.txtLogoStr1.Text = this.advanceParam.txtLogoStr1;
            this.txtLogoStr2.Text = this.advanceParam.txtLogoStr2;
            this.txtAccessPwd.Text = this.advanceParam.txtAccessPwd;
            this.cmb200MTxFlag.SelectedIndex = this.advanceParam.i200MTxFlag;
            this.cmb350MTxFlag.SelectedIndex = this.advanceParam.i350MTxFlag;
            this.cmb500MTxFlag.SelectedIndex = this.advanceParam.i500MTxFlag;
            this.cmbLimitFreqFlag.SelectedIndex = this.advanceParam.iLimitFreqFlag;
            this.chkKilled.Checked = this.advanceParam.bKilled;
            this.chkProhit350M.Checked = this.advanceParam.bProhit350M;
            this.chkProhitChanEncrypt.Checked = this.advanceParam.bProhitChanEncrypt;
        }
        catch (Exception)
        {
        }
    }

    private void FrmAdvancePara_FormClosed(object sender, FormClosedEventArgs e)
    {
        // When the form is shown without an MDI parent, the edited values are not passed on
        // anywhere.
        FrmMain frmMain = (FrmMain)this.MdiParent;
        if (frmMain != null)
        {
            frmMain.setAdvance(this.advanceParam);
        }
    }

    private void txtLogoStr1_Leave(object sender, EventArgs e)
    {
        try
        {
            // Non-blank text that Utils.isSingleByteChars accepts is rejected with a warning and
            // is not stored; blank or all-space text is stored as an empty string.
            if (!string.IsNullOrEmpty(this.txtLogoStr1.Text.Trim()) && Utils.isSingleByteChars(this.txtLogoStr1.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmCommSetting_LogoStrRegular"),
                    App.rm.GetString("DialogTitle_Warning"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                // Focus is pulled back to the box only when App.IsFocused is false;
                // otherwise App.bInputInvalid is set.
                if (!App.IsFocused)
                {
                    this.txtLogoStr1.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                // Only trimmed text that passed the check reaches advanceParam, so a rejected
                // entry leaves the previous value in place.
                this.advanceParam.txtLogoStr1 = this.txtLogoStr1.Text.Trim();
            }
        }
        catch (Exception)
        {
        }
    }

    private void txtLogoStr2_Leave(object sender, EventArgs e)
    {
        try
        {
            // Applies the same rule as txtLogoStr1_Leave to the second text.
            if (!string.IsNullOrEmpty(this.txtLogoStr2.Text.Trim()) && Utils.isSingleByteChars(this.txtLogoStr2.Text.Trim()))
            {
                MessageBox.Show(this, App.rm.GetString("FrmCommSetting_LogoStrRegular"),
                    App.rm.GetString("DialogTitle_Warning"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                if (!App.IsFocused)
                {
                    this.txtLogoStr2.Focus();
                }
                else
                {
                    App.bInputInvalid = true;
                }
            }
            else
            {
                this.advanceParam.txtLogoStr2 = this.txtLogoStr2.Text.Trim();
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
            // An empty or all-space entry skips both checks and stores an empty string, which
            // clears the value.
            if (!string.IsNullOrEmpty(this.txtAccessPwd.Text.Trim()))
            {
                // Checks run in order, Utils.IsNumeric first and then an exact trimmed length of
                // 6; for example, 12345 passes the first check and fails the second.
                if (!Utils.IsNumeric(this.txtAccessPwd.Text.Trim()))
                {
                    MessageBox.Show(this, App.rm.GetString("FrmCommSetting_PasswordIsNumber"),
                        App.rm.GetString("DialogTitle_Warning"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    if (!App.IsFocused)
                    {
                        this.txtAccessPwd.Focus();
                    }
                    else
                    {
                        App.bInputInvalid = true;
                    }
                    // Returning here leaves advanceParam.txtAccessPwd unchanged.
                    return;
                }

                if (this.txtAccessPwd.Text.Trim().Length != 6)
                {
                    MessageBox.Show(this, App.rm.GetString("FrmCommSetting_PasswordLength"),
                        App.rm.GetString("DialogTitle_Warning"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    if (!App.IsFocused)
                    {
                        this.txtAccessPwd.Focus();
                    }
                    else
                    {
                        App.bInputInvalid = true;
                    }
                    return;
                }
            }
            this.advanceParam.txtAccessPwd = this.txtAccessPwd.Text.Trim();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Stores the combo position directly, 0 for the first entry and 1 for the second, matching the
    /// order built in Load.
    /// </summary>
    private void cmb200MTxFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.advanceParam.i200MTxFlag = this.cmb200MTxFlag.SelectedIndex;
    }

    private void cmb350MTxFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.advanceParam.i350MTxFlag = this.cmb350MTxFlag.SelectedIndex;
    }

    private void cmb500MTxFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.advanceParam.i500MTxFlag = this.cmb500MTxFlag.SelectedIndex;
    }

    private void cmbLimitFreqFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores the 0 to 5 position in the six-entry list built in Load.
        this.advanceParam.iLimitFreqFlag = this.cmbLimitFreqFlag.SelectedIndex;
    }

    private void chkKilled_CheckedChanged(object sender, EventArgs e)
    {
        this.advanceParam.bKilled = this.chkKilled.Checked;
    }

    private void chkProhit350M_CheckedChanged(object sender, EventArgs e)
    {
        this.advanceParam.bProhit350M = this.chkProhit350M.Checked;
    }

    private void chkProhitChanEncrypt_CheckedChanged(object sender, EventArgs e)
    {
        this.advanceParam.bProhitChanEncrypt = this.chkProhitChanEncrypt.Checked;
    }

    private System.ComponentModel.IContainer components = null;
}
