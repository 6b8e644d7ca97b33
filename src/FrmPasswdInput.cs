using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Asks for the radio's password before a read or write. It closes with OK only when the password
/// matches the secret the handshake reported; Cancel or closing the window stops the transfer.
/// </summary>
public class FrmPasswdInput : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label lblPasswd;
    private System.Windows.Forms.TextBox txtPasswd;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// True when the password, encoded as FrmPasswdSet sends it, equals App.bSecret as
    /// decodePassword stored it from the last handshake.
    /// </summary>
    public static bool isPasswordRight(string sPasswd)
    {
        byte[] bytes = FrmPasswdSet.encodePassword(sPasswd);
        return bytes != null && bytes.SequenceEqual(App.bSecret);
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPasswdInput));
        this.lblPasswd = new System.Windows.Forms.Label();
        this.txtPasswd = new System.Windows.Forms.TextBox();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        resources.ApplyResources(this.lblPasswd, "lblPasswd");
        this.lblPasswd.Name = "lblPasswd";
        resources.ApplyResources(this.txtPasswd, "txtPasswd");
        this.txtPasswd.Name = "txtPasswd";
        this.txtPasswd.UseSystemPasswordChar = true;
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
        this.Controls.Add(this.lblPasswd);
        this.Controls.Add(this.txtPasswd);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FrmPasswdInput";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public FrmPasswdInput()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// A wrong password is refused with a message and the dialog stays open for another try.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        if (!isPasswordRight(this.txtPasswd.Text))
        {
            MessageBox.Show(this, App.rm.GetString("FrmPasswdInput_PasswdWrong"), App.rm.GetString("DialogTitle_Warning"),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.txtPasswd.Focus();
            this.txtPasswd.SelectAll();
            return;
        }
        base.DialogResult = DialogResult.OK;
    }
}
