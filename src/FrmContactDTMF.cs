/*
 * Keeps a fixed-size grid of DTMF contacts, each a name and a three-character code, and mirrors
 * the valid rows into contactDTMFList. One instance is shared through GetFrmContactDTMF, which
 * replaces it once it is disposed. Load sizes the grid from FirmwareConfig.DtmfContactCount,
 * SetContactDTMF fills it from outside, and cell edits are validated before the list is rebuilt.
 * On close the list is handed to the MDI parent FrmMain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// 通讯录的DTMF窗口
/// </summary>
public class FrmContactDTMF : Form
{
    /// <summary>
    /// 是否验证代码
    /// </summary>
    /// <remarks>
    ///   需验证代码标志，如果为true，验证代码
    /// </remarks>
    private bool needCheck = false;
    /// <summary>
    /// 联系人列表
    /// </summary>
    private List<ContactDTMFForm> contactDTMFList;
    /// <summary>
    /// Shared instance; null or disposed means a new one is built on the next request.
    /// </summary>
    private static FrmContactDTMF frmContactDTMF;

    private System.Windows.Forms.DataGridView dgvContact;
    private System.Windows.Forms.DataGridViewTextBoxColumn clnNo;
    private System.Windows.Forms.DataGridViewTextBoxColumn clnName;
    private System.Windows.Forms.DataGridViewTextBoxColumn clnId;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 获取联系人信息
    /// </summary>
    public List<ContactDTMFForm> GetContactDTMF()
    {
        return contactDTMFList;
    }

    /// <summary>
    /// 设置通讯录后DTMF信息
    /// </summary>
    /// <param name="contactDTMFList"></param>
    public void SetContactDTMFList(List<ContactDTMFForm> contactDTMFList)
    {
        this.contactDTMFList = contactDTMFList;
    }

    /// <summary>
    /// 获取通讯录DTMF窗体
    /// </summary>
    public static FrmContactDTMF GetFrmContactDTMF()
    {
        if (frmContactDTMF == null || frmContactDTMF.IsDisposed)
        {
            frmContactDTMF = new FrmContactDTMF();
            frmContactDTMF.WindowState = FormWindowState.Normal;
        }
        return frmContactDTMF;
    }

    /// <summary>
    /// 判断窗体是否打开
    /// </summary>
    public static bool IsContactDTMFFormOpen()
    {
        if (frmContactDTMF != null && !frmContactDTMF.IsDisposed)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Private so that instances are only obtained through GetFrmContactDTMF.
    /// </summary>
    private FrmContactDTMF()
    {
        InitializeComponent();
    }

    private void FrmContactDTMF_Load(object sender, EventArgs e)
    {
        // A fresh list is created on each load; before this the field is null unless
        // SetContactDTMFList assigned one.
        contactDTMFList = new List<ContactDTMFForm>();
        this.dgvContact.Rows.Clear();
        // Adds empty rows and numbers them from 1, for example 1 to 3 when the count is 3.
        this.dgvContact.Rows.Add(FirmwareConfig.DtmfContactCount);

        for (int i = 0; i < this.dgvContact.Rows.Count; i++)
        {
            this.dgvContact.Rows[i].Cells[0].Value = i + 1;
        }
    }

    public void SetContactDTMF(List<ContactDTMFForm> list)
    {
        try
        {
            // Entries are copied, so later changes to the caller's list do not reach this form.
            // Extra entries beyond the row count stay in the list but are not shown, and any
            // exception is swallowed.
            contactDTMFList.Clear();
            contactDTMFList.AddRange(list);
            for (int i = 0; i < dgvContact.Rows.Count; i++)
            {
                // Rows past the end of the list are blanked so that stale values are cleared.
                if (i < list.Count)
                {
                    dgvContact.Rows[i].Cells[1].Value = list[i].DTMFName;
                    dgvContact.Rows[i].Cells[2].Value = list[i].DTMFCode;
                }
                else
                {
                    dgvContact.Rows[i].Cells[1].Value = string.Empty;
                    dgvContact.Rows[i].Cells[2].Value = string.Empty;
                }
            }
        }
        catch (Exception)
        {

        }
    }

    private void FrmContactDTMF_FormClosed(object sender, FormClosedEventArgs e)
    {
        // The current list is pushed to the parent only when the form is an MDI child.
        FrmMain frmMain = (FrmMain)this.MdiParent;
        if (frmMain != null)
        {
            frmMain.setContactDTMF(contactDTMFList);
        }
    }
    private void dgvContact_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        // Only an edit of the name column marks a pending check for the Leave handler.
        if (e.ColumnIndex == 1)
        {
            needCheck = true;
        }
    }
    private void dgvContact_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        // Only the name and code columns are validated; the number column is read-only.
        if (e.ColumnIndex != 1 && e.ColumnIndex != 2)
        {
            return;
        }
        needCheck = false;

        // If either cell is still null, validation is skipped and the list is rebuilt directly.
        if (dgvContact.Rows[e.RowIndex].Cells[1].Value != null && dgvContact.Rows[e.RowIndex].Cells[2].Value != null)
        {

            String name = dgvContact.Rows[e.RowIndex].Cells[1].Value.ToString();
            String code = dgvContact.Rows[e.RowIndex].Cells[2].Value.ToString();

            // A name is rejected when Utils.isSingleByteChars reports true. On any rejection the
            // handler returns before SetDTMFInfo, so the list keeps its previous content.
            if (!string.IsNullOrEmpty(name) && Utils.isSingleByteChars(name))
            {
                MessageBox.Show(this, App.rm.GetString("FrmContactDTMF_NameIsRegular"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (App.IsFocused)
                {
                    App.bInputInvalid = true;
                }
                return;
            }

            if (!string.IsNullOrEmpty(code))
            {
                // An empty code skips these checks; a code such as "12" fails the length check.
                if (code.Length != 3)
                {
                    MessageBox.Show(this, App.rm.GetString("FrmContactDTMF_DTMFCodeLen"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (App.IsFocused)
                    {
                        App.bInputInvalid = true;
                    }
                    return;
                }

                if (!Utils.isKeyboardChars(code))
                {
                    MessageBox.Show(this, App.rm.GetString("FrmContactDTMF_DTMFCodeLegality"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (App.IsFocused)
                    {
                        App.bInputInvalid = true;
                    }
                    return;
                }
            }
        }
        // Rebuilding from all rows drops any row that fails checkValue, including one with an
        // empty name or code.
        SetDTMFInfo();
    }
    private void dgvContact_Leave(object sender, EventArgs e)
    {
        // With a name edit pending, EndEdit raises CellEndEdit, which validates and rebuilds;
        // otherwise the list is rebuilt here.
        if (needCheck)
        {
            dgvContact.EndEdit();
        }
        else
        {
            SetDTMFInfo();
        }
    }
    /// <summary>
    /// 设置DTMF信息
    /// </summary>
    private void SetDTMFInfo()
    {
        // Valid rows are packed in row order, so list positions can differ from row numbers: if
        // only rows 1 and 3 are valid, row 3's contact is at index 1.
        contactDTMFList.Clear();
        for (int i = 0; i < dgvContact.Rows.Count; i++)
        {
            if (dgvContact.Rows[i].Cells[1].Value != null && dgvContact.Rows[i].Cells[2].Value != null &&
                checkValue(dgvContact.Rows[i].Cells[1].Value.ToString(), dgvContact.Rows[i].Cells[2].Value.ToString()))
            {

                contactDTMFList.Add(new ContactDTMFForm
                {
                    DTMFName = dgvContact.Rows[i].Cells[1].Value.ToString(),
                    DTMFCode = dgvContact.Rows[i].Cells[2].Value.ToString()
                });
            }
        }

    }
    /// <summary>
    /// 判断姓名和代码是否符合规定
    /// </summary>
    /// <remarks>
    /// 1、姓名不能含有单字节字符
    /// 2、DTMF代码只能是键盘字符，长度为3
    /// </remarks>
    private bool checkValue(string dtmfName, string dtmfCode)
    {
        // Both values must be non-empty, and the code must pass Utils.isKeyboardChars and be
        // exactly three characters long.
        if (!string.IsNullOrEmpty(dtmfName) && !string.IsNullOrEmpty(dtmfCode) && !Utils.isSingleByteChars(dtmfName) &&
            Utils.isKeyboardChars(dtmfCode) && dtmfCode.Length == 3)
        {
            return true;
        }
        return false;
    }

    public bool IsValidStringASCII(String value)
    {
        // Walks the string one character at a time and stops at the first character that neither
        // encodes to two bytes in gb2312 nor passes Utils.isAllowedChars. Returns true only when
        // every character passes, so an empty string gives true.
        int index = 0;
        byte[] charBytes;
        String oneChar;
        int byteCount = 0;

        while (index < value.Length)
        {
            oneChar = value.Substring(index, 1);
            if (string.IsNullOrEmpty(oneChar))
            {
                return false;
            }
            charBytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(oneChar);
            byteCount = charBytes.Length;

            if ((byteCount != 2) && (!Utils.isAllowedChars(oneChar)))
            {
                break;
            }
            index++;
        }
        if (index != value.Length)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 修改联系人后保存
    /// </summary>
    public int modifyContactSaveEditData(out List<ContactDTMFForm> listDTMF)
    {
        // Applies the same filter as SetDTMFInfo but fills a new out list and leaves
        // contactDTMFList untouched; the returned count equals listDTMF.Count.
        listDTMF = new List<ContactDTMFForm>();

        int dataCnt = 0;

        for (int i = 0; i < dgvContact.Rows.Count; i++)
        {
            if (dgvContact.Rows[i].Cells[1].Value != null && dgvContact.Rows[i].Cells[2].Value != null &&
                checkValue(dgvContact.Rows[i].Cells[1].Value.ToString(), dgvContact.Rows[i].Cells[2].Value.ToString()))
            {

                listDTMF.Add(new ContactDTMFForm
                {
                    DTMFName = dgvContact.Rows[i].Cells[1].Value.ToString(),
                    DTMFCode = dgvContact.Rows[i].Cells[2].Value.ToString()
                });
                dataCnt++;
            }
        }
        return dataCnt;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (FrmContactDTMF));
        this.dgvContact = new System.Windows.Forms.DataGridView();
        this.clnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.clnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ((System.ComponentModel.ISupportInitialize) this.dgvContact).BeginInit();
        this.SuspendLayout();
        this.dgvContact.AllowUserToAddRows = false;
        this.dgvContact.AllowUserToDeleteRows = false;
        this.dgvContact.AllowUserToResizeRows = false;
        alternatingRowStyle.BackColor = System.Drawing.Color.Bisque;
        this.dgvContact.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
        this.dgvContact.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvContact.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clnNo,
            this.clnName,
            this.clnId});
        componentResourceManager.ApplyResources(this.dgvContact, "dgvContact");
        this.dgvContact.MultiSelect = false;
        this.dgvContact.Name = "dgvContact";
        this.dgvContact.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgvContact.RowTemplate.Height = 23;
        this.dgvContact.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgvContact.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvContact_CellBeginEdit);
        this.dgvContact.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContact_CellEndEdit);
        this.dgvContact.Leave += new System.EventHandler(this.dgvContact_Leave);
        componentResourceManager.ApplyResources(this.clnNo, "clnNo");
        this.clnNo.Name = "clnNo";
        this.clnNo.ReadOnly = true;
        this.clnNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        componentResourceManager.ApplyResources(this.clnName, "clnName");
        this.clnName.Name = "clnName";
        this.clnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        componentResourceManager.ApplyResources(this.clnId, "clnId");
        this.clnId.Name = "clnId";
        this.clnId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        componentResourceManager.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.dgvContact);
        this.Name = "FrmContactDTMF";
        this.ShowIcon = false;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmContactDTMF_FormClosed);
        this.Load += new System.EventHandler(this.FrmContactDTMF_Load);
        ((System.ComponentModel.ISupportInitialize) this.dgvContact).EndInit();
        this.ResumeLayout(false);
    }
}
