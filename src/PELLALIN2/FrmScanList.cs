/*
 * Edits one scan list in a modal dialog. At load, the caller's channel map is split into two
 * DataTables, one for channels not in the list and one for its members, and each table is bound to
 * a ListBox. Add and Remove move single rows between the two tables. Two drop-downs list every
 * channel in the map's enumeration order, so the user can pick up to two priority channels. On OK
 * the input is validated, then the member table and the drop-down positions are written back into
 * the scan item, which the caller reads through GetScanItem after ShowDialog returns OK.
 */
namespace PELLALIN2
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class FrmScanList : Form
    {
        /// <summary>
        /// The map is only read here. Its key order fixes the drop-down positions that
        /// GetChannelIndex and GetChannelKeyAt rely on, so it must not change while the dialog is
        /// open.
        /// </summary>
        public FrmScanList(int listKey, ScanItemForm item, string name, Dictionary<int, string> validChannels)
        {
            this.InitializeComponent();
            this.listKey = listKey;
            this.scanItem = item;
            this.listName = name;
            this.channels = validChannels;
        }

        /// <summary>
        /// Moves the selected available channel to the end of the member table. The ListBox
        /// position is used directly as a row index, which holds because the bound view has no sort
        /// or filter set. With no selection (-1) or an unparsable number, both tables stay
        /// unchanged.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (((this.lstUsed.SelectedIndex >= 0) && (this.lstUsed.SelectedIndex < this.availableTable.Rows.Count)) && int.TryParse(this.availableTable.Rows[this.lstUsed.SelectedIndex]["ChanNo"].ToString(), out int chanNo))
            {
                string chanName = this.availableTable.Rows[this.lstUsed.SelectedIndex]["ChanName"].ToString();
                this.availableTable.Rows.RemoveAt(this.lstUsed.SelectedIndex);
                this.memberTable.Rows.Add(new object[] { chanNo, chanName });
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// If validation fails the form stays open, because only the successful path sets
        /// DialogResult. The order of ChanIndexes follows the member table, so channels added later
        /// come last. An empty drop-down (-1) is stored as key -1.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.ValidateInput())
            {
                this.scanItem.Name = this.listName;
                this.scanItem.ChanIndexes.Clear();
                foreach (DataRow row in this.memberTable.Rows)
                {
                    this.scanItem.ChanIndexes.Add(int.Parse(row["ChanNo"].ToString()));
                }
                this.scanItem.PriScanChanEnable = this.chkPriScanChanEnable.Checked;
                this.scanItem.PriChannel1 = this.GetChannelKeyAt(this.cmbPriChannel1.SelectedIndex);
                this.scanItem.PriChannel2 = this.GetChannelKeyAt(this.cmbPriChannel2.SelectedIndex);
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Mirror of btnAdd_Click: the selected member row goes back to the end of the available
        /// table.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (((this.lstMember.SelectedIndex >= 0) && (this.lstMember.SelectedIndex < this.memberTable.Rows.Count)) && int.TryParse(this.memberTable.Rows[this.lstMember.SelectedIndex]["ChanNo"].ToString(), out int chanNo))
            {
                string chanName = this.memberTable.Rows[this.lstMember.SelectedIndex]["ChanName"].ToString();
                this.memberTable.Rows.RemoveAt(this.lstMember.SelectedIndex);
                this.availableTable.Rows.Add(new object[] { chanNo, chanName });
            }
        }

        /// <summary>
        /// Unchecking also clears both selections, so a disabled priority scan is saved with both
        /// priority keys as -1.
        /// </summary>
        private void chkPriScanChanEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.label3.Enabled = this.chkPriScanChanEnable.Checked;
            this.cmbPriChannel1.Enabled = this.chkPriScanChanEnable.Checked;
            this.label4.Enabled = this.chkPriScanChanEnable.Checked;
            this.cmbPriChannel2.Enabled = this.chkPriScanChanEnable.Checked;
            if (!this.chkPriScanChanEnable.Checked)
            {
                this.cmbPriChannel1.SelectedIndex = -1;
                this.cmbPriChannel2.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Each key in the map goes into exactly one table, depending on whether the scan item
        /// already lists it. A channel with an empty name is shown as CH- followed by its key plus
        /// one in three digits, so key 0 reads CH-001 and key 11 reads CH-012.
        /// </summary>
        private void FrmScanList_Load(object sender, EventArgs e)
        {
            this.availableTable = new DataTable();
            this.availableTable.Columns.Add("ChanNo", typeof(int));
            this.availableTable.Columns.Add("ChanName", typeof(string));
            this.memberTable = new DataTable();
            this.memberTable.Columns.Add("ChanNo", typeof(int));
            this.memberTable.Columns.Add("ChanName", typeof(string));
            foreach (int chanKey in this.channels.Keys)
            {
                if (this.scanItem.ChanIndexes.Contains(chanKey))
                {
                    if (string.IsNullOrEmpty(this.channels[chanKey]))
                    {
                        this.memberTable.Rows.Add(new object[] { chanKey, "CH-" + (chanKey + 1).ToString("000") });
                    }
                    else
                    {
                        this.memberTable.Rows.Add(new object[] { chanKey, this.channels[chanKey] });
                    }
                }
                else if (string.IsNullOrEmpty(this.channels[chanKey]))
                {
                    this.availableTable.Rows.Add(new object[] { chanKey, "CH-" + (chanKey + 1).ToString("000") });
                }
                else
                {
                    this.availableTable.Rows.Add(new object[] { chanKey, this.channels[chanKey] });
                }
            }
            // Both drop-downs get one item per key, in the same enumeration order as the loop
            // above, so item position i stands for the i-th key of the map.
            foreach (int chanKey in this.channels.Keys)
            {
                if (string.IsNullOrEmpty(this.channels[chanKey]))
                {
                    this.cmbPriChannel1.Items.Add("CH-" + (chanKey + 1).ToString("000"));
                }
                else
                {
                    this.cmbPriChannel1.Items.Add(this.channels[chanKey]);
                }
                if (string.IsNullOrEmpty(this.channels[chanKey]))
                {
                    this.cmbPriChannel2.Items.Add("CH-" + (chanKey + 1).ToString("000"));
                }
                else
                {
                    this.cmbPriChannel2.Items.Add(this.channels[chanKey]);
                }
            }
            this.lstUsed.DataSource = this.availableTable;
            this.lstUsed.DisplayMember = "ChanName";
            this.lstUsed.ValueMember = "ChanNo";
            this.lstMember.DataSource = this.memberTable;
            this.lstMember.DisplayMember = "ChanName";
            this.lstMember.ValueMember = "ChanNo";
            this.chkPriScanChanEnable.Checked = this.scanItem.PriScanChanEnable;
            // A stored key that is not in the map gives -1, which leaves the drop-down empty.
            this.cmbPriChannel1.SelectedIndex = this.GetChannelIndex(this.scanItem.PriChannel1);
            this.cmbPriChannel2.SelectedIndex = this.GetChannelIndex(this.scanItem.PriChannel2);
        }

        /// <summary>
        /// On failure, shows a warning, focuses the control at fault and returns false. A list
        /// needs at least one member. Both priority channels may be empty, but two equal non-empty
        /// positions mean the same channel was chosen twice, and that is refused.
        /// </summary>
        public bool ValidateInput()
        {
            if (this.lstMember.Items.Count == 0)
            {
                MessageBox.Show(this, App.rm.GetString("FrmScanList_MustSelect"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.lstMember.Focus();
                return false;
            }
            if (((this.cmbPriChannel1.SelectedIndex != -1) && (this.cmbPriChannel2.SelectedIndex != -1)) && (this.cmbPriChannel1.SelectedIndex == this.cmbPriChannel2.SelectedIndex))
            {
                MessageBox.Show(this, App.rm.GetString("FrmScanList_TwiceChan"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.cmbPriChannel1.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a drop-down position to its key by walking the map to that position. For -1 or a
        /// position past the end, ElementAt throws, and the catch turns this into -1. Example: with
        /// keys 0 and 3, position 1 gives 3.
        /// </summary>
        private int GetChannelKeyAt(int index)
        {
            try
            {
                return this.channels.ElementAt(index).Key;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Inverse of GetChannelKeyAt: counts keys until it reaches the wanted one. With keys 0 and
        /// 3, key 3 gives 1, and key 5, which is absent, gives -1.
        /// </summary>
        private int GetChannelIndex(int channelKey)
        {
            int index = 0;
            foreach (int key in this.channels.Keys)
            {
                if (key != channelKey)
                {
                    index++;
                    continue;
                }
                return index;
            }
            return -1;
        }

        private int listKey;
        private ScanItemForm scanItem;
        private Dictionary<int, string> channels;
        private string listName = string.Empty;
        private DataTable availableTable;
        private DataTable memberTable;
    }
}
