/*
 * Shows a fixed number of memory-channel slots (ProtocolStruct.ChannelCount) in a read-only grid,
 * one row per slot, inside a single shared MDI child form. SetChannelsMR fills the rows from a
 * ChannelForm list. Edit, from the button or a double-click, reads a row back with
 * GridRowToChannel, opens FrmChannelAnalog as a dialog and writes the result with
 * structChannelToRow. Delete blanks a row, and Up and Down move rows and renumber column 0. Two
 * static helpers convert between ChannelForm fields and localized cell text, and reading back
 * depends on both directions using the same resource strings. When the form closes, every row is
 * read in grid order and passed to the parent's setMR.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PELLALIN.Class;

using System.Drawing;

public class FrmChannelMRs : Form
    {
        /// <summary>
        /// The one shared form. getFrmChannelMRs replaces it once it has been disposed.
        /// </summary>
        private static FrmChannelMRs instance;
        private IContainer components = null;
        /// <summary>
        /// Passed unchanged to FrmChannelAnalog. Nothing in this class assigns either flag, so both
        /// stay false.
        /// </summary>
        private bool channelOption1 = false;
        private bool channelOption2 = false;
        private DataGridView dgvChannels;
        private ToolStrip tolOperation;
        private ToolStripButton tbnAdd;
        private ToolStripButton tbnEdit;
        private ToolStripButton tbnDelete;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tbnUp;
        private ToolStripButton tbnDown;
        private DataGridViewTextBoxColumn clnNo;
        private DataGridViewTextBoxColumn clnChanName;
        private DataGridViewTextBoxColumn clnBandWidth;
        private DataGridViewTextBoxColumn clnRxFreq;
        private DataGridViewTextBoxColumn clnTxFreq;
        private DataGridViewTextBoxColumn clnTxPower;
        private DataGridViewTextBoxColumn clnRxToneType;
        private DataGridViewTextBoxColumn clnRxTone;
        private DataGridViewTextBoxColumn clnRxToneDigit;
        private DataGridViewTextBoxColumn clnTxToneType;
        private DataGridViewTextBoxColumn clnTxTone;
        private DataGridViewTextBoxColumn clnTxToneDigit;
        private DataGridViewTextBoxColumn clnFreqStep;
        private DataGridViewTextBoxColumn clnFreqReverse;
        private DataGridViewTextBoxColumn clnEncryptFlag;
        private DataGridViewTextBoxColumn clnBusyNoTx;
        private DataGridViewTextBoxColumn clnPTTID;
        private DataGridViewTextBoxColumn clnDtmfDecode;
        private DataGridViewTextBoxColumn clnAMFlag;
        private DataGridViewTextBoxColumn clnChanlKey;
        private DataGridViewTextBoxColumn clnChanlValid;

        /// <summary>
        /// Private, so callers must obtain the form through getFrmChannelMRs.
        /// </summary>
        private FrmChannelMRs()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Code reads cells by position, so the column order set here is a contract. Indexes 0 to
        /// 18 run from clnNo to clnAMFlag, then clnChanlKey is 19 and clnChanlValid is 20. The grid
        /// is read-only and allows a single full-row selection, so CurrentRow alone decides which
        /// row Edit, Delete, Up and Down act on.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FrmChannelMRs));
            this.dgvChannels = new DataGridView();
            this.clnNo = new DataGridViewTextBoxColumn();
            this.clnChanName = new DataGridViewTextBoxColumn();
            this.clnBandWidth = new DataGridViewTextBoxColumn();
            this.clnRxFreq = new DataGridViewTextBoxColumn();
            this.clnTxFreq = new DataGridViewTextBoxColumn();
            this.clnTxPower = new DataGridViewTextBoxColumn();
            this.clnRxToneType = new DataGridViewTextBoxColumn();
            this.clnRxTone = new DataGridViewTextBoxColumn();
            this.clnRxToneDigit = new DataGridViewTextBoxColumn();
            this.clnTxToneType = new DataGridViewTextBoxColumn();
            this.clnTxTone = new DataGridViewTextBoxColumn();
            this.clnTxToneDigit = new DataGridViewTextBoxColumn();
            this.clnFreqStep = new DataGridViewTextBoxColumn();
            this.clnFreqReverse = new DataGridViewTextBoxColumn();
            this.clnEncryptFlag = new DataGridViewTextBoxColumn();
            this.clnBusyNoTx = new DataGridViewTextBoxColumn();
            this.clnPTTID = new DataGridViewTextBoxColumn();
            this.clnDtmfDecode = new DataGridViewTextBoxColumn();
            this.clnAMFlag = new DataGridViewTextBoxColumn();
            this.clnChanlKey = new DataGridViewTextBoxColumn();
            this.clnChanlValid = new DataGridViewTextBoxColumn();
            this.tolOperation = new ToolStrip();
            this.tbnAdd = new ToolStripButton();
            this.tbnEdit = new ToolStripButton();
            this.tbnDelete = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tbnUp = new ToolStripButton();
            this.tbnDown = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)this.dgvChannels).BeginInit();
            this.tolOperation.SuspendLayout();
            base.SuspendLayout();
            this.dgvChannels.AllowUserToAddRows = false;
            this.dgvChannels.AllowUserToDeleteRows = false;
            this.dgvChannels.AllowUserToResizeRows = false;
            style.BackColor = Color.Bisque;
            this.dgvChannels.AlternatingRowsDefaultCellStyle = style;
            this.dgvChannels.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChannels.Columns.AddRange(new DataGridViewColumn[] { this.clnNo, this.clnChanName, this.clnBandWidth, this.clnRxFreq, this.clnTxFreq, 
            this.clnTxPower, this.clnRxToneType, this.clnRxTone, this.clnRxToneDigit, this.clnTxToneType, this.clnTxTone, this.clnTxToneDigit, this.clnFreqStep, 
            this.clnFreqReverse, this.clnEncryptFlag, this.clnBusyNoTx, this.clnPTTID, this.clnDtmfDecode, this.clnAMFlag, this.clnChanlKey, this.clnChanlValid });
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
            manager.ApplyResources(this.clnBandWidth, "clnBandWidth");
            this.clnBandWidth.Name = "clnBandWidth";
            this.clnBandWidth.ReadOnly = true;
            this.clnBandWidth.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnRxFreq, "clnRxFreq");
            this.clnRxFreq.Name = "clnRxFreq";
            this.clnRxFreq.ReadOnly = true;
            this.clnRxFreq.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnTxFreq, "clnTxFreq");
            this.clnTxFreq.Name = "clnTxFreq";
            this.clnTxFreq.ReadOnly = true;
            this.clnTxFreq.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnTxPower, "clnTxPower");
            this.clnTxPower.Name = "clnTxPower";
            this.clnTxPower.ReadOnly = true;
            this.clnTxPower.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnRxToneType, "clnRxToneType");
            this.clnRxToneType.Name = "clnRxToneType";
            this.clnRxToneType.ReadOnly = true;
            this.clnRxToneType.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnRxTone, "clnRxTone");
            this.clnRxTone.Name = "clnRxTone";
            this.clnRxTone.ReadOnly = true;
            this.clnRxTone.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnRxToneDigit, "clnRxToneDigit");
            this.clnRxToneDigit.Name = "clnRxToneDigit";
            this.clnRxToneDigit.ReadOnly = true;
            this.clnRxToneDigit.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnTxToneType, "clnTxToneType");
            this.clnTxToneType.Name = "clnTxToneType";
            this.clnTxToneType.ReadOnly = true;
            this.clnTxToneType.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnTxTone, "clnTxTone");
            this.clnTxTone.Name = "clnTxTone";
            this.clnTxTone.ReadOnly = true;
            this.clnTxTone.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnTxToneDigit, "clnTxToneDigit");
            this.clnTxToneDigit.Name = "clnTxToneDigit";
            this.clnTxToneDigit.ReadOnly = true;
            this.clnTxToneDigit.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnFreqStep, "clnFreqStep");
            this.clnFreqStep.Name = "clnFreqStep";
            this.clnFreqStep.ReadOnly = true;
            this.clnFreqStep.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnFreqReverse, "clnFreqReverse");
            this.clnFreqReverse.Name = "clnFreqReverse";
            this.clnFreqReverse.ReadOnly = true;
            this.clnFreqReverse.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnEncryptFlag, "clnEncryptFlag");
            this.clnEncryptFlag.Name = "clnEncryptFlag";
            this.clnEncryptFlag.ReadOnly = true;
            this.clnEncryptFlag.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnBusyNoTx, "clnBusyNoTx");
            this.clnBusyNoTx.Name = "clnBusyNoTx";
            this.clnBusyNoTx.ReadOnly = true;
            this.clnBusyNoTx.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnPTTID, "clnPTTID");
            this.clnPTTID.Name = "clnPTTID";
            this.clnPTTID.ReadOnly = true;
            this.clnPTTID.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnDtmfDecode, "clnDtmfDecode");
            this.clnDtmfDecode.Name = "clnDtmfDecode";
            this.clnDtmfDecode.ReadOnly = true;
            this.clnDtmfDecode.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnAMFlag, "clnAMFlag");
            this.clnAMFlag.Name = "clnAMFlag";
            this.clnAMFlag.ReadOnly = true;
            this.clnAMFlag.SortMode = DataGridViewColumnSortMode.NotSortable;
            manager.ApplyResources(this.clnChanlKey, "clnChanlKey");
            this.clnChanlKey.Name = "clnChanlKey";
            this.clnChanlKey.ReadOnly = true;
            manager.ApplyResources(this.clnChanlValid, "clnChanlValid");
            this.clnChanlValid.Name = "clnChanlValid";
            this.clnChanlValid.ReadOnly = true;
            this.tolOperation.Items.AddRange(new ToolStripItem[] { this.tbnAdd, this.tbnEdit, this.tbnDelete, this.toolStripSeparator3, this.tbnUp, this.tbnDown });
            this.tolOperation.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            manager.ApplyResources(this.tolOperation, "tolOperation");
            this.tolOperation.ShowItemToolTips = false;
            this.tolOperation.Name = "tolOperation";
            manager.ApplyResources(this.tbnAdd, "tbnAdd");
            this.tbnAdd.Name = "tbnAdd";
            this.tbnAdd.Click += new EventHandler(this.tbnAdd_Click);
            manager.ApplyResources(this.tbnEdit, "tbnEdit");
            this.tbnEdit.Name = "tbnEdit";
            this.tbnEdit.Click += new EventHandler(this.tbnEdit_Click);
            manager.ApplyResources(this.tbnDelete, "tbnDelete");
            this.tbnDelete.Name = "tbnDelete";
            this.tbnDelete.Click += new EventHandler(this.tbnDelete_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            manager.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            manager.ApplyResources(this.tbnUp, "tbnUp");
            this.tbnUp.Name = "tbnUp";
            this.tbnUp.Click += new EventHandler(this.tbnUp_Click);
            manager.ApplyResources(this.tbnDown, "tbnDown");
            this.tbnDown.Name = "tbnDown";
            this.tbnDown.Click += new EventHandler(this.tbnDown_Click);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.dgvChannels);
            base.Controls.Add(this.tolOperation);
            base.Name = "FrmChannelMRs";
            base.ShowIcon = false;
            base.Activated += new EventHandler(this.FrmChannelMRs_Activated);
            base.FormClosing += new FormClosingEventHandler(this.FrmChannelMRs_FormClosing);
            base.Load += new EventHandler(this.FrmChannelMRs_Load);
            base.MouseDoubleClick += new MouseEventHandler(this.FrmChannelMRs_MouseDoubleClick);
            ((System.ComponentModel.ISupportInitialize)this.dgvChannels).EndInit();
            this.tolOperation.ResumeLayout(false);
            this.tolOperation.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Builds the empty grid on first show. Every row gets a 1-based display number, a 0-based
        /// key and no channel data.
        /// </summary>
        private void FrmChannelMRs_Load(object sender, EventArgs e)
        {
            int index = 0;
            // Rows.Add(int) appends that many blank rows in one call.
            this.dgvChannels.Rows.Add(ProtocolStruct.ChannelCount);
            // Loops over every row in the grid, including any that were already present, so the
            // numbering always runs on from 1.
            foreach (DataGridViewRow row in this.dgvChannels.Rows)
            {
                row.Cells[0].Value = index + 1;
                row.Cells[1].Value = null;
                row.Cells[2].Value = null;
                row.Cells[3].Value = null;
                row.Cells[4].Value = null;
                row.Cells[5].Value = null;
                row.Cells[6].Value = null;
                row.Cells[7].Value = null;
                row.Cells[8].Value = null;
                row.Cells[9].Value = null;
                row.Cells[10].Value = null;
                row.Cells[11].Value = null;
                row.Cells[12].Value = null;
                row.Cells[13].Value = null;
                row.Cells[14].Value = null;
                row.Cells[15].Value = null;
                row.Cells[16].Value = null;
                row.Cells[17].Value = null;
                row.Cells[18].Value = null;
                // RowToChannel reads this cell with bool.Parse(Value.ToString()), so it must hold
                // a bool and never be left null.
                row.Cells["clnChanlValid"].Value = false;
                // The key starts at 0 and the display number at 1, so row 0 shows 1 and has key 0.
                row.Cells["clnChanlKey"].Value = index;
                index++;
            }
        }

        /// <summary>
        /// Replaces the grid with 200 fresh rows and fills them in list order, with channel i going
        /// to row i; rows past the list are written as empty slots. If the list has more than 200
        /// entries, the row index goes out of range; the catch stops filling at that point and
        /// keeps the rows already written.
        /// </summary>
        public void SetChannelsMR(List<ChannelForm> channels)
        {
            // Clearing first keeps the row count at exactly ChannelCount instead of adding to
            // existing rows.
            this.dgvChannels.Rows.Clear();
            this.dgvChannels.Rows.Add(ProtocolStruct.ChannelCount);
            try
            {
                int index = 0;
                foreach (ChannelForm channel in channels)
                {
                    // Writes channel i to row i.
                    this.structChannelToRow(index, channel);
                    index++;
                }
                // Continues from where the list ended. A 3-item list blanks rows 3 onward.
                for (; index < ProtocolStruct.ChannelCount; index++)
                {
                    // A default ChannelForm has isChanlValid false, so ChannelToCells clears the
                    // row.
                    this.structChannelToRow(index, default(ChannelForm));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Always hands back exactly 200 channels in the grid's current row order, so any moves
        /// made with Up or Down are included. Nothing is handed back when the form has no MDI
        /// parent. Done in FormClosing: Mono disposes an MDI child, grid rows included, before
        /// FormClosed.
        /// </summary>
        private void FrmChannelMRs_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reads each row by its current position, so a row moved by Up lands earlier in the
            // list even though its clnChanlKey is unchanged.
            List<ChannelForm> list = new List<ChannelForm>();
            for (int i = 0; i < ProtocolStruct.ChannelCount; i++)
            {
                list.Add(this.GridRowToChannel(i));
            }
            // The direct cast gives null when there is no MDI parent, but any parent that is not a
            // FrmMain throws.
            FrmMain mdiParent = (FrmMain)base.MdiParent;
            if (mdiParent != null)
            {
                mdiParent.setMR(list);
            }
        }

        /// <summary>
        /// After the form has been closed and disposed, the next call builds a fresh form, which
        /// starts empty until Load or SetChannelsMR fills it.
        /// </summary>
        public static FrmChannelMRs getFrmChannelMRs()
        {
            if ((instance == null) || instance.IsDisposed)
            {
                instance = new FrmChannelMRs();
                instance.WindowState = FormWindowState.Normal;
            }
            return instance;
        }

        /// <summary>
        /// Reports whether a live form exists without creating one.
        /// </summary>
        public static bool isValidMRs()
        {
            if ((instance != null) && !instance.IsDisposed)
            {
                return true;
            }
            return false;
        }

        private void FrmChannelMRs_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A double-click on the form itself copies the grid's selected content to the clipboard.
        /// </summary>
        private void FrmChannelMRs_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataObject clipboardContent = this.dgvChannels.GetClipboardContent();
            Clipboard.SetDataObject(clipboardContent);
        }

        private void tbnAdd_Click(object sender, EventArgs e)
        {
        }

        private void tbnEdit_Click(object sender, EventArgs e)
        {
            this.onChannelEdit();
        }

        private void tbnDelete_Click(object sender, EventArgs e)
        {
            // The selected row is the target because the grid allows only single full-row
            // selection.
            int index = this.dgvChannels.CurrentRow.Index;
            // The conditions short-circuit, so an empty slot is skipped without asking. The
            // confirmation appears only for a slot that holds a channel, and anything but Cancel
            // deletes it.
            if ((((index >= 0) && (index < this.dgvChannels.RowCount)) && bool.Parse(this.dgvChannels.Rows[index].Cells["clnChanlValid"].Value.ToString())) && (MessageBox.Show(App.rm.GetString("FrmChannelMRs_DeleteChanConfirm"), App.rm.GetString("DialogTitle_Ask"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.Cancel))
            {
                // Blanks the cells but keeps the row. structChannelToRow resets its number to
                // index + 1 and its key to index.
                this.structChannelToRow(index, default(ChannelForm));
            }
        }

        private void tbnUp_Click(object sender, EventArgs e)
        {
            // Requiring index > 0 stops the top row from moving up.
            int index = this.dgvChannels.CurrentRow.Index;
            if ((index > 0) && (index < this.dgvChannels.RowCount))
            {
                DataGridViewRow row = this.dgvChannels.Rows[index];
                string chanKey = row.Cells["clnChanlKey"].Value.ToString();
                // Removes and reinserts the same row object, so all its cells travel with it,
                // clnChanlKey included.
                this.dgvChannels.Rows.Remove(row);
                this.dgvChannels.Rows.Insert(index - 1, row);
                // Reselecting the moved row and making it current means the next click moves the
                // same channel again.
                this.dgvChannels.ClearSelection();
                this.dgvChannels.Rows[index - 1].Selected = true;
                this.dgvChannels.CurrentCell = this.dgvChannels.Rows[index - 1].Cells[0];
                // Only column 0 is renumbered, and keys keep their old values. If row 5 (shown as
                // 6) moves up, it becomes row 4 and shows 5, while the row it swapped with shows
                // 6.
                for (int i = 0; i < this.dgvChannels.Rows.Count; i++)
                {
                    this.dgvChannels.Rows[i].Cells[0].Value = i + 1;
                }
            }
        }

        private void tbnDown_Click(object sender, EventArgs e)
        {
            // Requiring index < RowCount - 1 stops the last row from moving down.
            int index = this.dgvChannels.CurrentRow.Index;
            if ((index >= 0) && (index < (this.dgvChannels.RowCount - 1)))
            {
                DataGridViewRow row = this.dgvChannels.Rows[index];
                string chanKey = row.Cells["clnChanlKey"].Value.ToString();
                this.dgvChannels.Rows.Remove(row);
                this.dgvChannels.Rows.Insert(index + 1, row);
                this.dgvChannels.ClearSelection();
                this.dgvChannels.Rows[index + 1].Selected = true;
                this.dgvChannels.CurrentCell = this.dgvChannels.Rows[index + 1].Cells[0];
                for (int i = 0; i < this.dgvChannels.Rows.Count; i++)
                {
                    this.dgvChannels.Rows[i].Cells[0].Value = i + 1;
                }
            }
        }

        private void dgvChannels_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ctrl+double-click copies the selection and then still opens the editor.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                DataObject clipboardContent = this.dgvChannels.GetClipboardContent();
                Clipboard.SetDataObject(clipboardContent);
            }
            this.onChannelEdit();
        }

        private void onChannelEdit()
        {
            int index = this.dgvChannels.CurrentRow.Index;
            if ((index >= 0) && (index < this.dgvChannels.RowCount))
            {
                ChannelForm chan = this.GridRowToChannel(index);
                // After moves with Up or Down this key can differ from index. The editor receives
                // the key, but the result is written back at the row's position.
                int chanKey = int.Parse(this.dgvChannels.Rows[index].Cells["clnChanlKey"].Value.ToString());
                // An empty slot is opened in the editor with a channel built by
                // RadioHelper.fillChannel instead of the all-zero default.
                if (!chan.isChanlValid)
                {
                    chan = RadioHelper.fillChannel(1, -1);
                }
                // The using block disposes the dialog after it closes, whatever the result.
                using (FrmChannelAnalog analog = new FrmChannelAnalog(chanKey, chan, 2, string.Empty, this.channelOption1, this.channelOption2))
                {
                    // Only OK writes back, so Cancel leaves the row as it was.
                    if (analog.ShowDialog() == DialogResult.OK)
                    {
                        this.structChannelToRow(index, analog.getStructChannel());
                    }
                }
            }
        }

        /// <summary>
        /// Reads the row at position iChan, so an index outside the grid throws.
        /// </summary>
        public ChannelForm GridRowToChannel(int iChan)
        {
                return RowToChannel(this.dgvChannels.Rows[iChan]);
        }

        /// <summary>
        /// The reading of GridRowToChannel on a given row, which FrmChannelVFOs' grid shares.
        /// </summary>
        internal static ChannelForm RowToChannel(DataGridViewRow row)
        {
                // The validity cell decides everything else. An empty slot returns the default
                // channel with all fields zero.
                bool bValid = bool.Parse(row.Cells["clnChanlValid"].Value.ToString());
                ChannelForm channel = default(ChannelForm);
                if (bValid)
                {
                    channel.isChanlValid = bValid;
                    channel.ChanName = row.Cells[1].Value.ToString();
                    // Mirrors ChannelToCells: "25KHz" gives 0, and any other text gives 1.
                    channel.BandWidth = row.Cells[2].Value.ToString().Equals("25KHz") ? 0 : 1;
                    // The text was written with F5 in the current culture. For example, 145.5 is
                    // written as "145.50000" and parses back to 145.5.
                    channel.dRxFreq = double.Parse(row.Cells[3].Value.ToString());
                    channel.dTxFreq = double.Parse(row.Cells[4].Value.ToString());
                    // Text that matches neither Low nor Mid becomes 2, the High level.
                    channel.TxPowerLevel = row.Cells[5].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_PowerLow")) ? 0 : (row.Cells[5].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_PowerMid")) ? 1 : 2);
                    // Text that matches none of the three labels becomes 3, the type written with
                    // the AudioDigitR label.
                    channel.RxToneType = row.Cells[6].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_ToneTypeNone")) ? 0 : (row.Cells[6].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_ToneTypeAudio")) ? 1 : (row.Cells[6].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigit")) ? 2 : 3));
                    // Type 1 reads the tone from column 7. Types 2 and 3 read column 8, and the
                    // other column is ignored.
                    if (channel.RxToneType == 1)
                    {
                        channel.RxTone = RadioHelper.getToneCTCSSIndex(row.Cells[7].Value.ToString());
                    }
                    else if ((channel.RxToneType == 2) || (channel.RxToneType == 3))
                    {
                        channel.RxTone = RadioHelper.getToneDTCSCodeIndex(row.Cells[8].Value.ToString());
                    }
                    else
                    {
                        channel.RxTone = 0;
                    }
                    // Uses the same mapping as the receive side, applied to columns 9 to 11.
                    channel.TxToneType = row.Cells[9].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_ToneTypeNone")) ? 0 : (row.Cells[9].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_ToneTypeAudio")) ? 1 : (row.Cells[9].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigit")) ? 2 : 3));
                    if (channel.TxToneType == 1)
                    {
                        channel.TxTone = RadioHelper.getToneCTCSSIndex(row.Cells[10].Value.ToString());
                    }
                    else if ((channel.TxToneType == 2) || (channel.TxToneType == 3))
                    {
                        channel.TxTone = RadioHelper.getToneDTCSCodeIndex(row.Cells[11].Value.ToString());
                    }
                    else
                    {
                        channel.TxTone = 0;
                    }
                    channel.FreqStep = RadioHelper.getFreqStepIndex(row.Cells[12].Value.ToString());
                    // "Off" gives 0, and any other text gives 1.
                    channel.FreqReverse = row.Cells[13].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_Off")) ? 0 : 1;
                    // ChannelToCells shows a nonzero value as its number, so that number is parsed
                    // back here.
                    channel.Encypt = row.Cells[14].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_Off")) ? 0 : int.Parse(row.Cells[14].Value.ToString());
                    channel.BusyNoTx = row.Cells[15].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_Off")) ? 0 : 1;
                    channel.PTTId = RadioHelper.StrToPTTIDIndex(row.Cells[16].Value.ToString());
                    // This column uses the No and Yes labels rather than Off and On.
                    channel.DTMFDecode = row.Cells[17].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_No")) ? 0 : 1;
                    channel.AMChan = row.Cells[18].Value.ToString().Equals(App.rm.GetString("FrmChannelAnalog_Off")) ? 0 : 1;
                }                
                return channel;
        }

        /// <summary>
        /// iChanlKey is used as a row position. The row's number and key are recomputed from it,
        /// which discards any key a move left behind. It returns true unless something throws.
        /// </summary>
        public bool structChannelToRow(int iChanlKey, ChannelForm channel)
        {
            DataGridViewRow row = this.dgvChannels.Rows[iChanlKey];
            row.Cells[0].Value = iChanlKey + 1;
            ChannelToCells(row, channel);
            row.Cells["clnChanlKey"].Value = iChanlKey;
            return true;
        }

        /// <summary>
        /// Writes the channel's cells 1-18 and clnChanlValid as structChannelToRow does, on a
        /// given row, which FrmChannelVFOs' grid shares.
        /// </summary>
        internal static void ChannelToCells(DataGridViewRow row, ChannelForm channel)
        {
            // Writes display strings from the channel's numeric codes. RowToChannel must map these
            // same strings back to the same codes.
            if (channel.isChanlValid)
            {
                row.Cells[1].Value = channel.ChanName;
                // Any nonzero BandWidth is shown as 12.5KHz.
                row.Cells[2].Value = (channel.BandWidth == 0) ? "25KHz" : "12.5KHz";
                // Fixed five decimals, in the current culture.
                row.Cells[3].Value = channel.dRxFreq.ToString("F5");
                row.Cells[4].Value = channel.dTxFreq.ToString("F5");
                // Any level other than 0 or 1 is shown as High.
                row.Cells[5].Value = (channel.TxPowerLevel == 0) ? App.rm.GetString("FrmChannelAnalog_PowerLow") : ((channel.TxPowerLevel == 1) ? App.rm.GetString("FrmChannelAnalog_PowerMid") : App.rm.GetString("FrmChannelAnalog_PowerHigh"));
                row.Cells[6].Value = (channel.RxToneType == 0) ? App.rm.GetString("FrmChannelAnalog_ToneTypeNone") : ((channel.RxToneType == 1) ? App.rm.GetString("FrmChannelAnalog_ToneTypeAudio") : ((channel.RxToneType == 2) ? App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigit") : App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigitR")));
                if (channel.RxToneType == 1)
                {
                    // RxTone is an index into the CTCSS array. Column 8 is cleared so no earlier
                    // digital code stays on display.
                    row.Cells[7].Value = App.sToneCTCSSArray[channel.RxTone];
                    row.Cells[8].Value = null;
                }
                else if ((channel.RxToneType == 2) || (channel.RxToneType == 3))
                {
                    row.Cells[7].Value = null;
                    // For types 2 and 3 the same RxTone field indexes the DTCS code array instead.
                    row.Cells[8].Value = App.sToneDTCSCodeArray[channel.RxTone];
                }
                else
                {
                    row.Cells[7].Value = null;
                    row.Cells[8].Value = null;
                }
                row.Cells[9].Value = (channel.TxToneType == 0) ? App.rm.GetString("FrmChannelAnalog_ToneTypeNone") : ((channel.TxToneType == 1) ? App.rm.GetString("FrmChannelAnalog_ToneTypeAudio") : ((channel.TxToneType == 2) ? App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigit") : App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigitR")));
                if (channel.TxToneType == 1)
                {
                    // The transmit side follows the same scheme, using TxTone in columns 10 and
                    // 11.
                    row.Cells[10].Value = App.sToneCTCSSArray[channel.TxTone];
                    row.Cells[11].Value = null;
                }
                else if ((channel.TxToneType == 2) || (channel.TxToneType == 3))
                {
                    row.Cells[10].Value = null;
                    row.Cells[11].Value = App.sToneDTCSCodeArray[channel.TxTone];
                }
                else
                {
                    row.Cells[10].Value = null;
                    row.Cells[11].Value = null;
                }
                // FreqStep, PTTId and the tone values are indexes into the App arrays, so
                // they must lie within those arrays' bounds.
                row.Cells[12].Value = App.sFreqStepArray[channel.FreqStep];
                row.Cells[13].Value = (channel.FreqReverse == 0) ? App.rm.GetString("FrmChannelAnalog_Off") : App.rm.GetString("FrmChannelAnalog_On");
                // A nonzero value is shown as its number, which RowToChannel parses back.
                row.Cells[14].Value = (channel.Encypt == 0) ? App.rm.GetString("FrmChannelAnalog_Off") : channel.Encypt.ToString();
                row.Cells[15].Value = (channel.BusyNoTx == 0) ? App.rm.GetString("FrmChannelAnalog_Off") : App.rm.GetString("FrmChannelAnalog_On");
                row.Cells[16].Value = App.aFrmChannelAnalogPTTID[channel.PTTId];
                row.Cells[17].Value = (channel.DTMFDecode == 0) ? App.rm.GetString("FrmChannelAnalog_No") : App.rm.GetString("FrmChannelAnalog_Yes");
                row.Cells[18].Value = (channel.AMChan == 0) ? App.rm.GetString("FrmChannelAnalog_Off") : App.rm.GetString("FrmChannelAnalog_On");
                // Set last, so if any array lookup above throws, the row is not marked valid.
                row.Cells["clnChanlValid"].Value = true;
            }
            else
            {
                // An empty slot clears all 18 data cells, and the number and key cells are left as
                // they are.
                row.Cells[1].Value = null;
                row.Cells[2].Value = null;
                row.Cells[3].Value = null;
                row.Cells[4].Value = null;
                row.Cells[5].Value = null;
                row.Cells[6].Value = null;
                row.Cells[7].Value = null;
                row.Cells[8].Value = null;
                row.Cells[9].Value = null;
                row.Cells[10].Value = null;
                row.Cells[11].Value = null;
                row.Cells[12].Value = null;
                row.Cells[13].Value = null;
                row.Cells[14].Value = null;
                row.Cells[15].Value = null;
                row.Cells[16].Value = null;
                row.Cells[17].Value = null;
                row.Cells[18].Value = null;
                row.Cells["clnChanlValid"].Value = false;
            }
        }      

    }
