using System;
using System.Windows.Forms;

/// <summary>
/// Sets or clears the radio's password after the handshake the caller has just made. When that
/// handshake reported a password, the current one must be entered first, so the password cannot be
/// changed or cleared without it.
/// </summary>
public class FrmPasswdSet : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label lblOldPasswd;
    private System.Windows.Forms.TextBox txtOldPasswd;
    private System.Windows.Forms.Label lblNewPasswd;
    private System.Windows.Forms.TextBox txtNewPasswd;
    private System.Windows.Forms.Label lblConfirmPasswd;
    private System.Windows.Forms.TextBox txtConfirmPasswd;
    private System.Windows.Forms.Label lblTip;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// The one encoding of a password into the radio's 16 secret bytes, in the order decodePassword
    /// stores App.bSecret: the ASCII bytes of the password, zero-padded. An empty password
    /// gives 16 zero bytes, which clears it. Null when the password breaks the rule: at most 16
    /// characters, each a printable ASCII character other than the space.
    /// </summary>
    public static byte[] encodePassword(string sPasswd)
    {
        if (sPasswd == null || sPasswd.Length > 16)
        {
            return null;
        }
        byte[] bytes = new byte[16];
        for (int i = 0; i < sPasswd.Length; i++)
        {
            if (sPasswd[i] <= ' ' || sPasswd[i] > '~')
            {
                return null;
            }
            bytes[i] = (byte)sPasswd[i];
        }
        return bytes;
    }

    /// <summary>
    /// The four words sent with serialportSendSetPassword: word i holds bytes 4i to 4i+3 of the
    /// encoding, the first byte most significant. Null when the password breaks the rule.
    /// </summary>
    public static uint[] passwordToWords(string sPasswd)
    {
        byte[] bytes = encodePassword(sPasswd);
        if (bytes == null)
        {
            return null;
        }
        uint[] words = new uint[4];
        for (int i = 0; i < 4; i++)
        {
            words[i] = ((uint)bytes[i * 4] << 24) | ((uint)bytes[i * 4 + 1] << 16) | ((uint)bytes[i * 4 + 2] << 8) | bytes[i * 4 + 3];
        }
        return words;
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPasswdSet));
        this.lblOldPasswd = new System.Windows.Forms.Label();
        this.txtOldPasswd = new System.Windows.Forms.TextBox();
        this.lblNewPasswd = new System.Windows.Forms.Label();
        this.txtNewPasswd = new System.Windows.Forms.TextBox();
        this.lblConfirmPasswd = new System.Windows.Forms.Label();
        this.txtConfirmPasswd = new System.Windows.Forms.TextBox();
        this.lblTip = new System.Windows.Forms.Label();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        resources.ApplyResources(this.lblOldPasswd, "lblOldPasswd");
        this.lblOldPasswd.Name = "lblOldPasswd";
        resources.ApplyResources(this.txtOldPasswd, "txtOldPasswd");
        this.txtOldPasswd.Name = "txtOldPasswd";
        this.txtOldPasswd.UseSystemPasswordChar = true;
        resources.ApplyResources(this.lblNewPasswd, "lblNewPasswd");
        this.lblNewPasswd.Name = "lblNewPasswd";
        resources.ApplyResources(this.txtNewPasswd, "txtNewPasswd");
        this.txtNewPasswd.Name = "txtNewPasswd";
        this.txtNewPasswd.UseSystemPasswordChar = true;
        resources.ApplyResources(this.lblConfirmPasswd, "lblConfirmPasswd");
        this.lblConfirmPasswd.Name = "lblConfirmPasswd";
        resources.ApplyResources(this.txtConfirmPasswd, "txtConfirmPasswd");
        this.txtConfirmPasswd.Name = "txtConfirmPasswd";
        this.txtConfirmPasswd.UseSystemPasswordChar = true;
        resources.ApplyResources(this.lblTip, "lblTip");
        this.lblTip.Name = "lblTip";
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
        this.Controls.Add(this.lblOldPasswd);
        this.Controls.Add(this.txtOldPasswd);
        this.Controls.Add(this.lblNewPasswd);
        this.Controls.Add(this.txtNewPasswd);
        this.Controls.Add(this.lblConfirmPasswd);
        this.Controls.Add(this.txtConfirmPasswd);
        this.Controls.Add(this.lblTip);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FrmPasswdSet";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// The only caller passes iMode 0; no other mode exists, so it is not used.
    /// </summary>
    public FrmPasswdSet(int iMode)
    {
        this.InitializeComponent();
        // The current password is asked for only when the handshake reported one.
        this.lblOldPasswd.Enabled = App.bPassword;
        this.txtOldPasswd.Enabled = App.bPassword;
    }

    private void showWarning(string sKey, TextBox txtFocus)
    {
        MessageBox.Show(this, App.rm.GetString(sKey), App.rm.GetString("DialogTitle_Warning"),
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        txtFocus.Focus();
        txtFocus.SelectAll();
    }

    /// <summary>
    /// Every entry is checked before anything is sent. Success needs the reply 1326 with status 0,
    /// which decodeIsFirstByteZero reports in isDecodedResponce; on failure the dialog stays open.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        if (App.bPassword && !FrmPasswdInput.isPasswordRight(this.txtOldPasswd.Text))
        {
            this.showWarning("FrmPasswdInput_PasswdWrong", this.txtOldPasswd);
            return;
        }
        uint[] words = passwordToWords(this.txtNewPasswd.Text);
        if (words == null)
        {
            this.showWarning("FrmPasswdSet_PasswdRule", this.txtNewPasswd);
            return;
        }
        if (this.txtConfirmPasswd.Text != this.txtNewPasswd.Text)
        {
            this.showWarning("FrmPasswdSet_PasswdMismatch", this.txtConfirmPasswd);
            return;
        }

        this.Cursor = Cursors.WaitCursor;
        App.isDecodedResponce = false;
        bool bRet = RadioHelper.serialportSendSetPassword(words) && App.isDecodedResponce;
        this.Cursor = Cursors.Default;
        if (!bRet)
        {
            MessageBox.Show(this, App.rm.GetString("FrmPasswdSet_SetFail"), App.rm.GetString("DialogTitle_Error"),
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        MessageBox.Show(this, App.rm.GetString(this.txtNewPasswd.Text.Length == 0 ? "FrmPasswdSet_ClearSuccess" : "FrmPasswdSet_SetSuccess"),
            App.rm.GetString("DialogTitle_Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        base.DialogResult = DialogResult.OK;
    }
}
