/*
 * Shows hardware and software version labels in a single shared window obtained through
 * getFrmBaseInfo, which creates a new form only when none exists or the last one was disposed.
 * FrmUISetVersions prefixes each version string taken from BaseInfoForm with a localized caption.
 */
using PELLALIN;
using System.Text;
using System.Windows.Forms;

public class FrmBaseInfo : System.Windows.Forms.Form
{
    private static FrmBaseInfo instance;
    private System.Windows.Forms.Label lblSWVer;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Label lblHWVer;

    public static FrmBaseInfo getFrmBaseInfo()
    {
        if ((instance == null) || instance.IsDisposed)
        {
            instance = new FrmBaseInfo();
            instance.WindowState = FormWindowState.Normal;
        }
        return instance;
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaseInfo));
        this.lblSWVer = new System.Windows.Forms.Label();
        this.lblHWVer = new System.Windows.Forms.Label();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.flowLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        this.lblSWVer.AutoEllipsis = true;
        resources.ApplyResources(this.lblSWVer, "lblSWVer");
        this.lblSWVer.Name = "lblSWVer";
        this.lblHWVer.AutoEllipsis = true;
        resources.ApplyResources(this.lblHWVer, "lblHWVer");
        this.lblHWVer.Name = "lblHWVer";
        this.flowLayoutPanel1.Controls.Add(this.lblHWVer);
        this.flowLayoutPanel1.Controls.Add(this.lblSWVer);
        resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.flowLayoutPanel1);
        this.Name = "FrmBaseInfo";
        this.ShowIcon = false;
        this.flowLayoutPanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Private so that callers go through getFrmBaseInfo.
    /// </summary>
    private FrmBaseInfo()
    {
        this.InitializeComponent();
    }

    public void FrmUISetVersions(BaseInfoForm baseInfo)
    {
        this.lblSWVer.Text = App.rm.GetString("FrmBaseInfo_SoftVer") + baseInfo.strSoftVer;
        this.lblHWVer.Text = App.rm.GetString("FrmBaseInfo_HardVer") + baseInfo.strHardVer;
    }

    private System.ComponentModel.IContainer components = null;
}
