namespace PELLALIN2
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class FrmScanList : Form
    {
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmScanList));
            this.label1 = new Label();
            this.label2 = new Label();
            this.lstUsed = new ListBox();
            this.lstMember = new ListBox();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.chkPriScanChanEnable = new CheckBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.cmbPriChannel1 = new ComboBox();
            this.label3 = new Label();
            this.cmbPriChannel2 = new ComboBox();
            this.label4 = new Label();
            base.SuspendLayout();
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.lstUsed.FormattingEnabled = true;
            manager.ApplyResources(this.lstUsed, "lstUsed");
            this.lstUsed.Name = "lstUsed";
            this.lstMember.FormattingEnabled = true;
            manager.ApplyResources(this.lstMember, "lstMember");
            this.lstMember.Name = "lstMember";
            manager.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            manager.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            manager.ApplyResources(this.chkPriScanChanEnable, "chkPriScanChanEnable");
            this.chkPriScanChanEnable.Name = "chkPriScanChanEnable";
            this.chkPriScanChanEnable.UseVisualStyleBackColor = true;
            this.chkPriScanChanEnable.CheckedChanged += new EventHandler(this.chkPriScanChanEnable_CheckedChanged);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            manager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.cmbPriChannel1.DropDownStyle = ComboBoxStyle.DropDownList;
            manager.ApplyResources(this.cmbPriChannel1, "cmbPriChannel1");
            this.cmbPriChannel1.FormattingEnabled = true;
            this.cmbPriChannel1.Name = "cmbPriChannel1";
            manager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.cmbPriChannel2.DropDownStyle = ComboBoxStyle.DropDownList;
            manager.ApplyResources(this.cmbPriChannel2, "cmbPriChannel2");
            this.cmbPriChannel2.FormattingEnabled = true;
            this.cmbPriChannel2.Name = "cmbPriChannel2";
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            base.AcceptButton = this.btnOK;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.Controls.Add(this.cmbPriChannel2);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.cmbPriChannel1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.chkPriScanChanEnable);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnRemove);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.lstMember);
            base.Controls.Add(this.lstUsed);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmScanList";
            base.ShowIcon = false;
            base.Load += new EventHandler(this.FrmScanList_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public ScanItemForm GetScanItem()
        {
            return this.scanItem;
        }

        private Label label1;
        private Label label2;
        private ListBox lstUsed;
        private ListBox lstMember;
        private Button btnAdd;
        private Button btnRemove;
        private CheckBox chkPriScanChanEnable;
        private Button btnCancel;
        private Button btnOK;
        private ComboBox cmbPriChannel1;
        private Label label3;
        private ComboBox cmbPriChannel2;
        private Label label4;
        private IContainer components = null;
    }
}
