/*
 * Shows a fixed-size about dialog whose title, version and build-time labels are filled on Load
 * from the resource manager, the executing assembly and the executable file. The OK button closes
 * the form and also serves as its Cancel button. With KeyPreview on, every key typed anywhere in
 * the form passes through FrmAbout_KeyPress, which tracks progress through a byte sequence and
 * sets DialogResult to Ignore once the whole sequence has been typed.
 */
using System;
using System.Text;
using System.Windows.Forms;

public class FrmAbout : System.Windows.Forms.Form
{
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblTime;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Label lblTitle;
    /// <summary>
    /// Bytes the typed characters are compared against; they are set in FrmAbout_Load.
    /// </summary>
    private byte[] cheatCodeAbout;
    /// <summary>
    /// Count of consecutive matched characters, which is also the index of the next byte expected.
    /// </summary>
    private int iCheatCode;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
        this.btnOK = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.lblTime = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.lblVersion = new System.Windows.Forms.Label();
        this.lblTitle = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.btnOK, "btnOK");
        this.btnOK.Name = "btnOK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        resources.ApplyResources(this.pictureBox1, "pictureBox1");
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.TabStop = false;
        resources.ApplyResources(this.lblTime, "lblTime");
        this.lblTime.ForeColor = System.Drawing.Color.Black;
        this.lblTime.Name = "lblTime";
        resources.ApplyResources(this.label2, "label2");
        this.label2.ForeColor = System.Drawing.Color.Black;
        this.label2.Name = "label2";
        resources.ApplyResources(this.lblVersion, "lblVersion");
        this.lblVersion.ForeColor = System.Drawing.Color.Black;
        this.lblVersion.Name = "lblVersion";
        resources.ApplyResources(this.lblTitle, "lblTitle");
        this.lblTitle.ForeColor = System.Drawing.Color.Black;
        this.lblTitle.Name = "lblTitle";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnOK;
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.lblTime);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.lblVersion);
        this.Controls.Add(this.lblTitle);
        this.Controls.Add(this.btnOK);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FrmAbout";
        this.ShowIcon = false;
        this.Load += new System.EventHandler(this.FrmAbout_Load);
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmAbout_KeyPress);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public FrmAbout()
    {
        this.InitializeComponent();
    }

    private void FrmAbout_Load(object sender, EventArgs e)
    {
        //20150720弹出框中加入对密码修改的支持
        cheatCodeAbout = Encoding.ASCII.GetBytes("radiokeys");

        this.lblTitle.Text = App.rm.GetString("FrmAbout_Title");
        System.Reflection.AssemblyName name = System.Reflection.Assembly.GetExecutingAssembly().GetName();
        string displayableVersion = name.Version.ToString();
        string shortVersion = displayableVersion.Substring(0, displayableVersion.LastIndexOf('.'));
        this.lblVersion.Text = string.Format(App.rm.GetString("FrmAbout_Version") + "V{0}", shortVersion);
        System.IO.FileInfo fileInfo = new System.IO.FileInfo(Application.ExecutablePath);
        // Shows the creation time of the executable file on disk, not a value stored in the
        // assembly.
        this.lblTime.Text = fileInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
        if (App.iCompanyID < 0)
        {
            label2.Visible = false;
        }
    }
    private void btnOK_Click(object sender, EventArgs e)
    {
        base.Close();
    }
    private void FrmAbout_KeyPress(object sender, KeyPressEventArgs e)
    {
        //20150720弹出框中加入对密码修改的支持
        if (e.KeyChar == cheatCodeAbout[iCheatCode])
        {
            // Each match advances the count; for "radiokeys" the ninth matching key makes it 9,
            // equal to Length, and the dialog returns Ignore.
            iCheatCode++;
            if (iCheatCode == cheatCodeAbout.Length)
            {
                base.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            }
        }
        else
        {
            // Any mismatch restarts matching at the first byte, and the mismatching key itself is
            // not counted as a new start.
            iCheatCode = 0;
        }
    }
    private System.ComponentModel.IContainer components = null;
}
