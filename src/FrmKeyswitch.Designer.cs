partial class FrmKeyswitch
{
	/// <summary>
	/// 必需的设计器变量。
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// 清理所有正在使用的资源。
	/// </summary>
	/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows 窗体设计器生成的代码

	/// <summary>
	/// 设计器支持所需的方法 - 不要
	/// 使用代码编辑器修改此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKeyswitch));
		this.cmbKey1ShortPress = new System.Windows.Forms.ComboBox();
		this.label7 = new System.Windows.Forms.Label();
		this.cmbKey1LongPress = new System.Windows.Forms.ComboBox();
		this.label2 = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.cmbKey2ShortPress = new System.Windows.Forms.ComboBox();
		this.label3 = new System.Windows.Forms.Label();
		this.cmbKey2LongPress = new System.Windows.Forms.ComboBox();
		this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
		this.flowLayoutPanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// cmbKey1ShortPress
		// 
		this.cmbKey1ShortPress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbKey1ShortPress.FormattingEnabled = true;
		this.cmbKey1ShortPress.Items.AddRange(new object[] {
            resources.GetString("cmbKey1ShortPress.Items"),
            resources.GetString("cmbKey1ShortPress.Items1"),
            resources.GetString("cmbKey1ShortPress.Items2"),
            resources.GetString("cmbKey1ShortPress.Items3"),
            resources.GetString("cmbKey1ShortPress.Items4"),
            resources.GetString("cmbKey1ShortPress.Items5"),
            resources.GetString("cmbKey1ShortPress.Items6"),
            resources.GetString("cmbKey1ShortPress.Items7"),
            resources.GetString("cmbKey1ShortPress.Items8")});
		resources.ApplyResources(this.cmbKey1ShortPress, "cmbKey1ShortPress");
		this.cmbKey1ShortPress.Name = "cmbKey1ShortPress";
		this.cmbKey1ShortPress.SelectedIndexChanged += new System.EventHandler(this.cmbKey1ShortPress_SelectedIndexChanged);
		// 
		// label7
		// 
		this.label7.AutoEllipsis = true;
		resources.ApplyResources(this.label7, "label7");
		this.label7.Name = "label7";
		// 
		// cmbKey1LongPress
		// 
		this.cmbKey1LongPress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbKey1LongPress.FormattingEnabled = true;
		this.cmbKey1LongPress.Items.AddRange(new object[] {
            resources.GetString("cmbKey1LongPress.Items"),
            resources.GetString("cmbKey1LongPress.Items1"),
            resources.GetString("cmbKey1LongPress.Items2"),
            resources.GetString("cmbKey1LongPress.Items3"),
            resources.GetString("cmbKey1LongPress.Items4"),
            resources.GetString("cmbKey1LongPress.Items5"),
            resources.GetString("cmbKey1LongPress.Items6"),
            resources.GetString("cmbKey1LongPress.Items7"),
            resources.GetString("cmbKey1LongPress.Items8")});
		resources.ApplyResources(this.cmbKey1LongPress, "cmbKey1LongPress");
		this.cmbKey1LongPress.Name = "cmbKey1LongPress";
		this.cmbKey1LongPress.SelectedIndexChanged += new System.EventHandler(this.cmbKey1LongPress_SelectedIndexChanged);
		// 
		// label2
		// 
		resources.ApplyResources(this.label2, "label2");
		this.label2.Name = "label2";
		// 
		// label1
		// 
		resources.ApplyResources(this.label1, "label1");
		this.label1.Name = "label1";
		// 
		// cmbKey2ShortPress
		// 
		this.cmbKey2ShortPress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbKey2ShortPress.FormattingEnabled = true;
		this.cmbKey2ShortPress.Items.AddRange(new object[] {
            resources.GetString("cmbKey2ShortPress.Items"),
            resources.GetString("cmbKey2ShortPress.Items1"),
            resources.GetString("cmbKey2ShortPress.Items2"),
            resources.GetString("cmbKey2ShortPress.Items3"),
            resources.GetString("cmbKey2ShortPress.Items4"),
            resources.GetString("cmbKey2ShortPress.Items5"),
            resources.GetString("cmbKey2ShortPress.Items6"),
            resources.GetString("cmbKey2ShortPress.Items7"),
            resources.GetString("cmbKey2ShortPress.Items8")});
		resources.ApplyResources(this.cmbKey2ShortPress, "cmbKey2ShortPress");
		this.cmbKey2ShortPress.Name = "cmbKey2ShortPress";
		this.cmbKey2ShortPress.SelectedIndexChanged += new System.EventHandler(this.cmbKey2ShortPress_SelectedIndexChanged);
		// 
		// label3
		// 
		this.label3.AutoEllipsis = true;
		resources.ApplyResources(this.label3, "label3");
		this.label3.Name = "label3";
		// 
		// cmbKey2LongPress
		// 
		this.cmbKey2LongPress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbKey2LongPress.FormattingEnabled = true;
		this.cmbKey2LongPress.Items.AddRange(new object[] {
            resources.GetString("cmbKey2LongPress.Items"),
            resources.GetString("cmbKey2LongPress.Items1"),
            resources.GetString("cmbKey2LongPress.Items2"),
            resources.GetString("cmbKey2LongPress.Items3"),
            resources.GetString("cmbKey2LongPress.Items4"),
            resources.GetString("cmbKey2LongPress.Items5"),
            resources.GetString("cmbKey2LongPress.Items6"),
            resources.GetString("cmbKey2LongPress.Items7"),
            resources.GetString("cmbKey2LongPress.Items8")});
		resources.ApplyResources(this.cmbKey2LongPress, "cmbKey2LongPress");
		this.cmbKey2LongPress.Name = "cmbKey2LongPress";
		this.cmbKey2LongPress.SelectedIndexChanged += new System.EventHandler(this.cmbKey2LongPress_SelectedIndexChanged);
		// 
		// flowLayoutPanel1
		// 
		this.flowLayoutPanel1.Controls.Add(this.label2);
		this.flowLayoutPanel1.Controls.Add(this.label1);
		this.flowLayoutPanel1.Controls.Add(this.label7);
		this.flowLayoutPanel1.Controls.Add(this.cmbKey1ShortPress);
		this.flowLayoutPanel1.Controls.Add(this.cmbKey1LongPress);
		this.flowLayoutPanel1.Controls.Add(this.label3);
		this.flowLayoutPanel1.Controls.Add(this.cmbKey2ShortPress);
		this.flowLayoutPanel1.Controls.Add(this.cmbKey2LongPress);
		resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
		this.flowLayoutPanel1.Name = "flowLayoutPanel1";
		// 
		// FrmKeyswitch
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.flowLayoutPanel1);
		this.Name = "FrmKeyswitch";
		this.ShowIcon = false;
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmKeyswitch_FormClosed);
		this.Load += new System.EventHandler(this.FrmKeyswitch_Load);
		this.flowLayoutPanel1.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	#endregion

	private System.Windows.Forms.ComboBox cmbKey1ShortPress;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.ComboBox cmbKey1LongPress;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.ComboBox cmbKey2ShortPress;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.ComboBox cmbKey2LongPress;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
}
