/*
 * Shows the radio's two scan lists as the fixed rows of a read-only grid and lets the user edit
 * each one through FrmScanList. Each row holds one list in cells: number, name, priority flag, two
 * priority keys with their names, the channel list as text, the default flag and a row key. A null
 * priority-flag cell marks an empty list. SetIndexScan and SetListScan fill the grid from the
 * parent's data, and GetRowScanItem and SetRowScanItem convert between rows and scan items. On
 * closing, both rows are rebuilt and handed back to the MDI parent together with the index of the
 * default list.
 */
namespace PELLALIN2
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class FrmScanLists : Form
    {
        public int GetIndexScan()
        {
            return this.iIndexScan;
        }

        /// <summary>
        /// Keeps a single window: a new one is created only when none exists or the previous one
        /// has been disposed.
        /// </summary>
        public static FrmScanLists GetFrmScanLists()
        {
            if ((instance == null) || instance.IsDisposed)
            {
                instance = new FrmScanLists();
                instance.WindowState = FormWindowState.Normal;
            }
            return instance;
        }

        private FrmScanLists()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The map is refreshed on every activation, so the edit dialog and the names written by
        /// SetRowScanItem use current channels. Requires an MdiParent of type FrmMain.
        /// </summary>
        private void FrmScanLists_Activated(object sender, EventArgs e)
        {
            FrmMain mdiParent = (FrmMain)MdiParent;
            this.channels = mdiParent.GetValidChannels();
        }

        // In FormClosing: Mono disposes an MDI child, grid rows included, before FormClosed.
        private void FrmScanLists_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exactly two lists are returned, in row order. Empty rows become fresh empty items
            // from RadioHelper.CreateScanItem.
            List<ScanItemForm> list = new List<ScanItemForm>();
            for (int i = 0; i < 2; i++)
            {
                if (this.dgvChannels.Rows[i].Cells[2].Value != null)
                {
                    list.Add(this.GetRowScanItem(i));
                }
                else
                {
                    list.Add(RadioHelper.CreateScanItem(i));
                }
            }
            FrmMain mdiParent = (FrmMain)MdiParent;
            if (mdiParent != null)
            {
                mdiParent.setScanList(list, this.iIndexScan);
            }
        }

        /// <summary>
        /// Starts with two empty rows, numbered 1 and 2 and named by position, with null data cells
        /// and the row index as list key.
        /// </summary>
        private void FrmScanLists_Load(object sender, EventArgs e)
        {
            int index = 0;
            this.dgvChannels.Rows.Add(2);
            foreach (DataGridViewRow row in this.dgvChannels.Rows)
            {
                row.Cells[0].Value = index + 1;
                row.Cells[1].Value = this.GetListName(index);
                row.Cells[2].Value = null;
                row.Cells[3].Value = null;
                row.Cells[4].Value = null;
                row.Cells[5].Value = null;
                row.Cells[6].Value = null;
                row.Cells[7].Value = null;
                row.Cells[8].Value = null;
                row.Cells["clnListKey"].Value = index;
                index++;
            }
        }

        public static bool FrmScanListsOpen()
        {
            return (instance != null) && !instance.IsDisposed;
        }

        /// <summary>
        /// Call this before SetListScan or SetRowScanItem, because the default column is computed
        /// against this index when a row is written.
        /// </summary>
        public void SetIndexScan(int index)
        {
            this.iIndexScan = index;
        }

        /// <summary>
        /// Rebuilds the grid as two rows and fills them in order. A third item makes the row lookup
        /// throw; the catch then ends the loop and keeps the first two rows. With fewer than two
        /// items, the remaining rows stay blank.
        /// </summary>
        public void SetListScan(List<ScanItemForm> scanItems)
        {
            this.dgvChannels.Rows.Clear();
            this.dgvChannels.Rows.Add(2);
            try
            {
                int index = 0;
                foreach (ScanItemForm scanItem in scanItems)
                {
                    this.SetRowScanItem(index, scanItem);
                    index++;
                }
            }
            catch (Exception)
            {
            }
        }

        private void dgvChannels_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.EditCurrentList();
        }

        /// <summary>
        /// Resource prefix plus the 1-based position, so row 0 gets the suffix 1.
        /// </summary>
        private string GetListName(int index)
        {
            return App.rm.GetString("FrmScanLists_ListName") + (index + 1).ToString();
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
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmScanLists));
            this.dgvChannels = new DataGridView();
            this.clnNo = new DataGridViewTextBoxColumn();
            this.clnChanName = new DataGridViewTextBoxColumn();
            this.clnPriChannelScanEnable = new DataGridViewTextBoxColumn();
            this.clnPriChannelIndex1 = new DataGridViewTextBoxColumn();
            this.clnPriChannel1 = new DataGridViewTextBoxColumn();
            this.clnPriChannelIndex2 = new DataGridViewTextBoxColumn();
            this.clnPriChannel2 = new DataGridViewTextBoxColumn();
            this.clnLists = new DataGridViewTextBoxColumn();
            this.clnDefaultList = new DataGridViewTextBoxColumn();
            this.clnListKey = new DataGridViewTextBoxColumn();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tolOperation = new ToolStrip();
            this.tbnAdd = new ToolStripButton();
            this.tbnEdit = new ToolStripButton();
            this.tbnDelete = new ToolStripButton();
            this.tbnUp = new ToolStripButton();
            this.tbnDown = new ToolStripButton();
            this.tbnDefault = new ToolStripButton();
            ((ISupportInitialize)this.dgvChannels).BeginInit();
            this.tolOperation.SuspendLayout();
            base.SuspendLayout();
            this.dgvChannels.AllowUserToAddRows = false;
            this.dgvChannels.AllowUserToDeleteRows = false;
            this.dgvChannels.AllowUserToResizeRows = false;
            style.BackColor = Color.Bisque;
            this.dgvChannels.AlternatingRowsDefaultCellStyle = style;
            this.dgvChannels.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChannels.Columns.AddRange(new DataGridViewColumn[] { this.clnNo, this.clnChanName, this.clnPriChannelScanEnable, this.clnPriChannelIndex1, this.clnPriChannel1, this.clnPriChannelIndex2, this.clnPriChannel2, this.clnLists, this.clnDefaultList, this.clnListKey });
            manager.ApplyResources(this.dgvChannels, "dgvChannels");
            this.dgvChannels.MultiSelect = false;
            this.dgvChannels.Name = "dgvChannels";
            this.dgvChannels.ReadOnly = true;
            this.dgvChannels.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvChannels.RowTemplate.Height = 23;
            this.dgvChannels.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvChannels.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvChannels_CellMouseDoubleClick);
            manager.ApplyResources(this.clnNo, "clnNo");
            this.clnNo.Name = "clnNo";
            this.clnNo.ReadOnly = true;
            this.clnNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnChanName, "clnChanName");
            this.clnChanName.Name = "clnChanName";
            this.clnChanName.ReadOnly = true;
            this.clnChanName.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnPriChannelScanEnable, "clnPriChannelScanEnable");
            this.clnPriChannelScanEnable.Name = "clnPriChannelScanEnable";
            this.clnPriChannelScanEnable.ReadOnly = true;
            this.clnPriChannelScanEnable.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnPriChannelIndex1, "clnPriChannelIndex1");
            this.clnPriChannelIndex1.Name = "clnPriChannelIndex1";
            this.clnPriChannelIndex1.ReadOnly = true;
            manager.ApplyResources(this.clnPriChannel1, "clnPriChannel1");
            this.clnPriChannel1.Name = "clnPriChannel1";
            this.clnPriChannel1.ReadOnly = true;
            this.clnPriChannel1.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnPriChannelIndex2, "clnPriChannelIndex2");
            this.clnPriChannelIndex2.Name = "clnPriChannelIndex2";
            this.clnPriChannelIndex2.ReadOnly = true;
            manager.ApplyResources(this.clnPriChannel2, "clnPriChannel2");
            this.clnPriChannel2.Name = "clnPriChannel2";
            this.clnPriChannel2.ReadOnly = true;
            this.clnPriChannel2.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnLists, "clnLists");
            this.clnLists.Name = "clnLists";
            this.clnLists.ReadOnly = true;
            manager.ApplyResources(this.clnDefaultList, "clnDefaultList");
            this.clnDefaultList.Name = "clnDefaultList";
            this.clnDefaultList.ReadOnly = true;
            this.clnDefaultList.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnListKey, "clnListKey");
            this.clnListKey.Name = "clnListKey";
            this.clnListKey.ReadOnly = true;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            manager.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.tolOperation.Items.AddRange(new ToolStripItem[] { this.tbnAdd, this.tbnEdit, this.tbnDelete, this.toolStripSeparator3, this.tbnUp, this.tbnDown, this.tbnDefault });
            this.tolOperation.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            manager.ApplyResources(this.tolOperation, "tolOperation");
            this.tolOperation.Name = "tolOperation";
            this.tolOperation.ShowItemToolTips = false;
            manager.ApplyResources(this.tbnAdd, "tbnAdd");
            this.tbnAdd.Name = "tbnAdd";
            this.tbnAdd.Click += new EventHandler(this.tbnAdd_Click);
            manager.ApplyResources(this.tbnEdit, "tbnEdit");
            this.tbnEdit.Name = "tbnEdit";
            this.tbnEdit.Click += new EventHandler(this.tbnEdit_Click);
            manager.ApplyResources(this.tbnDelete, "tbnDelete");
            this.tbnDelete.Name = "tbnDelete";
            this.tbnDelete.Click += new EventHandler(this.tbnDelete_Click);
            manager.ApplyResources(this.tbnUp, "tbnUp");
            this.tbnUp.Name = "tbnUp";
            this.tbnUp.Click += new EventHandler(this.tbnUp_Click);
            manager.ApplyResources(this.tbnDown, "tbnDown");
            this.tbnDown.Name = "tbnDown";
            this.tbnDown.Click += new EventHandler(this.tbnDown_Click);
            manager.ApplyResources(this.tbnDefault, "tbnDefault");
            this.tbnDefault.Name = "tbnDefault";
            this.tbnDefault.Click += new EventHandler(this.tbnDefault_Click);
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.dgvChannels);
            base.Controls.Add(this.tolOperation);
            base.Name = "FrmScanLists";
            base.ShowIcon = false;
            base.Activated += new EventHandler(this.FrmScanLists_Activated);
            base.FormClosing += new FormClosingEventHandler(this.FrmScanLists_FormClosing);
            base.Load += new EventHandler(this.FrmScanLists_Load);
            ((ISupportInitialize)this.dgvChannels).EndInit();
            this.tolOperation.ResumeLayout(false);
            this.tolOperation.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Reads a row back into a scan item, the reverse of SetRowScanItem. The priority keys are
        /// parsed only when the flag cell equals the localized Yes text; otherwise both are -1. The
        /// channel list is parsed by RadioHelper.StringToList from the text that SetRowScanItem
        /// built with ListToString.
        /// </summary>
        public ScanItemForm GetRowScanItem(int rowIndex)
        {
            DataGridViewRow row = this.dgvChannels.Rows[rowIndex];
            // An empty row (cell 2 null) is an empty list, as in FormClosing.
            if (row.Cells[2].Value == null)
            {
                return RadioHelper.CreateScanItem(rowIndex);
            }
            ScanItemForm scanItem = default(ScanItemForm);
            scanItem.Name = row.Cells[1].Value.ToString();
            scanItem.PriScanChanEnable = row.Cells[2].Value.ToString().Equals(App.rm.GetString("FrmScanLists_Yes"));
            if (scanItem.PriScanChanEnable)
            {
                scanItem.PriChannel1 = int.Parse(row.Cells[3].Value.ToString());
                scanItem.PriChannel2 = int.Parse(row.Cells[5].Value.ToString());
            }
            else
            {
                scanItem.PriChannel1 = -1;
                scanItem.PriChannel2 = -1;
            }
            scanItem.ChanIndexes = RadioHelper.StringToList(row.Cells[7].Value.ToString());
            return scanItem;
        }

        /// <summary>
        /// Opens the editor for the current row and writes the result back only on OK. Empty rows
        /// are edited as fresh items from CreateScanItem. Filled rows take their key from
        /// clnListKey, which Load and SetRowScanItem both set to the row index.
        /// </summary>
        private void EditCurrentList()
        {
            int index = this.dgvChannels.CurrentRow.Index;
            if ((index >= 0) && (index < this.dgvChannels.RowCount))
            {
                int listKey;
                ScanItemForm scanItem;
                if (this.dgvChannels.Rows[index].Cells[2].Value != null)
                {
                    listKey = int.Parse(this.dgvChannels.Rows[index].Cells["clnListKey"].Value.ToString());
                    scanItem = this.GetRowScanItem(index);
                }
                else
                {
                    listKey = index;
                    scanItem = RadioHelper.CreateScanItem(index);
                }
                FrmScanList form = new FrmScanList(listKey, scanItem, this.GetListName(index), this.channels);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.SetRowScanItem(index, form.GetScanItem());
                }
            }
        }

        /// <summary>
        /// A list with no channels is shown as empty, the same state Load creates. The name cell is
        /// always rebuilt from the row position, and si.Name is not written. Returns true in every
        /// case.
        /// </summary>
        public bool SetRowScanItem(int iRow, ScanItemForm si)
        {
            DataGridViewRow row = this.dgvChannels.Rows[iRow];
            row.Cells[0].Value = iRow + 1;
            if ((si.ChanIndexes != null) && (si.ChanIndexes.Count > 0))
            {
                row.Cells[1].Value = this.GetListName(iRow);
                row.Cells[2].Value = si.PriScanChanEnable ? App.rm.GetString("FrmScanLists_Yes") : App.rm.GetString("FrmScanLists_No");
                // A key cell keeps its key even when the map lacks that key; only the name cell is
                // then null. With priority off, both keys are stored as -1.
                if (si.PriScanChanEnable)
                {
                    row.Cells[3].Value = si.PriChannel1;
                    if (this.channels.Keys.Contains(si.PriChannel1))
                    {
                        row.Cells[4].Value = this.channels[si.PriChannel1];
                    }
                    else
                    {
                        row.Cells[4].Value = null;
                    }
                    row.Cells[5].Value = si.PriChannel2;
                    if (this.channels.Keys.Contains(si.PriChannel2))
                    {
                        row.Cells[6].Value = this.channels[si.PriChannel2];
                    }
                    else
                    {
                        row.Cells[6].Value = null;
                    }
                }
                else
                {
                    row.Cells[3].Value = -1;
                    row.Cells[4].Value = null;
                    row.Cells[5].Value = -1;
                    row.Cells[6].Value = null;
                }
                row.Cells[7].Value = RadioHelper.ListToString(si.ChanIndexes);
                // Yes appears only on the row matching iIndexScan, so the result depends on
                // SetIndexScan having run first.
                row.Cells[8].Value = (iRow == this.iIndexScan) ? App.rm.GetString("FrmScanLists_Yes") : App.rm.GetString("FrmScanLists_No");
            }
            else
            {
                row.Cells[1].Value = this.GetListName(iRow);
                row.Cells[2].Value = null;
                row.Cells[3].Value = null;
                row.Cells[4].Value = null;
                row.Cells[5].Value = null;
                row.Cells[6].Value = null;
                row.Cells[7].Value = null;
                row.Cells[8].Value = null;
            }
            row.Cells["clnListKey"].Value = iRow;
            return true;
        }

        /// <summary>
        /// Same refresh as on activation, for callers that change the channels while the form is
        /// open.
        /// </summary>
        public void UpdateChannels()
        {
            FrmMain mdiParent = (FrmMain)MdiParent;
            this.channels = mdiParent.GetValidChannels();
        }

        private void tbnAdd_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only a filled row can become the default. Every row, empty ones included, then gets Yes
        /// or No, and iIndexScan is passed to the parent on closing.
        /// </summary>
        private void tbnDefault_Click(object sender, EventArgs e)
        {
            int index = this.dgvChannels.CurrentRow.Index;
            if ((index < 0) || (index >= this.dgvChannels.RowCount) || (this.dgvChannels.Rows[index].Cells[2].Value == null))
            {
            }
            else
            {
                this.iIndexScan = index;
                for (int i = 0; i < this.dgvChannels.Rows.Count; i++)
                {
                    if (i == index)
                    {
                        this.dgvChannels.Rows[i].Cells["clnDefaultList"].Value = App.rm.GetString("FrmScanLists_Yes");
                    }
                    else
                    {
                        this.dgvChannels.Rows[i].Cells["clnDefaultList"].Value = App.rm.GetString("FrmScanLists_No");
                    }
                }
            }
        }

        private void tbnDelete_Click(object sender, EventArgs e)
        {
        }

        private void tbnDown_Click(object sender, EventArgs e)
        {
        }

        private void tbnEdit_Click(object sender, EventArgs e)
        {
            this.EditCurrentList();
        }

        private void tbnUp_Click(object sender, EventArgs e)
        {
        }

        private DataGridView dgvChannels;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStrip tolOperation;
        private ToolStripButton tbnAdd;
        private ToolStripButton tbnEdit;
        private ToolStripButton tbnDelete;
        private ToolStripButton tbnUp;
        private ToolStripButton tbnDown;
        private ToolStripButton tbnDefault;
        private DataGridViewTextBoxColumn clnNo;
        private DataGridViewTextBoxColumn clnChanName;
        private DataGridViewTextBoxColumn clnPriChannelScanEnable;
        private DataGridViewTextBoxColumn clnPriChannelIndex1;
        private DataGridViewTextBoxColumn clnPriChannel1;
        private DataGridViewTextBoxColumn clnPriChannelIndex2;
        private DataGridViewTextBoxColumn clnPriChannel2;
        private DataGridViewTextBoxColumn clnLists;
        private DataGridViewTextBoxColumn clnDefaultList;
        private DataGridViewTextBoxColumn clnListKey;
        private IContainer components = null;
        /// <summary>
        /// Row index of the default list; sent to the parent with the lists on closing.
        /// </summary>
        private int iIndexScan;
        /// <summary>
        /// The single shared window returned by GetFrmScanLists.
        /// </summary>
        private static FrmScanLists instance;
        /// <summary>
        /// Map from channel key to name, taken from the MDI parent; null until activation or
        /// UpdateChannels sets it.
        /// </summary>
        private Dictionary<int, string> channels;
    }
}
