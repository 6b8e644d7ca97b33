/*
 * Lets the user choose the program's language. The constructor preselects the current value only
 * when it lies inside the three-item list. OK stores the selected index in App.ilang and persists
 * it through AppSettingHelper. Cancel closes with DialogResult.Cancel and changes nothing.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Picks the program's language. The list index is the App.ilang value Program.Main reads
/// from the Language setting: 0 Chinese, 1 English, 2 Russian.
/// </summary>
public class FrmLanguageSelect : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label lblLanguage;
    private System.Windows.Forms.ComboBox cmbLanguage;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.ComponentModel.IContainer components = null;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLanguageSelect));
        this.lblLanguage = new System.Windows.Forms.Label();
        this.cmbLanguage = new System.Windows.Forms.ComboBox();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        resources.ApplyResources(this.lblLanguage, "lblLanguage");
        this.lblLanguage.Name = "lblLanguage";
        this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbLanguage.FormattingEnabled = true;
        this.cmbLanguage.Items.AddRange(new object[] {
            resources.GetString("cmbLanguage.Items"),
            resources.GetString("cmbLanguage.Items1"),
            resources.GetString("cmbLanguage.Items2")});
        resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
        this.cmbLanguage.Name = "cmbLanguage";
        resources.ApplyResources(this.btnOK, "btnOK");
        this.btnOK.Name = "btnOK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AcceptButton = this.btnOK;
        this.CancelButton = this.btnCancel;
        this.Controls.Add(this.lblLanguage);
        this.Controls.Add(this.cmbLanguage);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FrmLanguageSelect";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// A value outside the list selects nothing; OK then changes nothing.
    /// </summary>
    public FrmLanguageSelect(int iLang)
    {
        this.InitializeComponent();
        // For example, iLang 3 or -1 leaves no item selected.
        if (iLang >= 0 && iLang < this.cmbLanguage.Items.Count)
        {
            this.cmbLanguage.SelectedIndex = iLang;
        }
    }

    /// <summary>
    /// The choice is stored in the Language setting, so the next start uses it.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        // With no selection, neither App.ilang nor the setting is touched.
        if (this.cmbLanguage.SelectedIndex >= 0)
        {
            App.ilang = this.cmbLanguage.SelectedIndex;
            AppSettingHelper.UpdateAppSetting("Language", App.ilang.ToString());
        }
        // OK is returned even when nothing was selected, so the result alone does not show whether
        // the language changed.
        base.DialogResult = DialogResult.OK;
    }
}
