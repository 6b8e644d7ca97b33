using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELLALIN.Class;

/// <summary>
/// The 14 VFO slots, two (A and B) per band of RadioHelper.fmChannelNameByIndex, in a grid with the
/// columns and texts of FrmChannelMRs. Row i is slot i; its name is the slot's.
/// </summary>
public class FrmChannelVFOs : Form
{
    private static FrmChannelVFOs instance;
    private IContainer components = null;
    private DataGridView dgvChannels;
    private ToolStrip tolOperation;
    private ToolStripButton tbnEdit;
    private List<ChannelForm> closingChannels = new List<ChannelForm>();

    private FrmChannelVFOs()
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

    private void InitializeComponent()
    {
        DataGridViewCellStyle style = new DataGridViewCellStyle();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmChannelVFOs));
        this.dgvChannels = new DataGridView();
        this.tolOperation = new ToolStrip();
        this.tbnEdit = new ToolStripButton();
        ((ISupportInitialize)this.dgvChannels).BeginInit();
        this.tolOperation.SuspendLayout();
        base.SuspendLayout();
        this.dgvChannels.AllowUserToAddRows = false;
        this.dgvChannels.AllowUserToDeleteRows = false;
        this.dgvChannels.AllowUserToResizeRows = false;
        style.BackColor = Color.Bisque;
        this.dgvChannels.AlternatingRowsDefaultCellStyle = style;
        this.dgvChannels.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        // The columns of FrmChannelMRs without its slot key: a VFO row never moves.
        foreach (string name in new string[] { "clnNo", "clnChanName", "clnBandWidth", "clnRxFreq", "clnTxFreq", "clnTxPower", "clnRxToneType", "clnRxTone", "clnRxToneDigit", "clnTxToneType", "clnTxTone", "clnTxToneDigit", "clnFreqStep", "clnFreqReverse", "clnEncryptFlag", "clnBusyNoTx", "clnPTTID", "clnDtmfDecode", "clnAMFlag", "clnChanlValid" })
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            resources.ApplyResources(column, name);
            column.Name = name;
            column.ReadOnly = true;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChannels.Columns.Add(column);
        }
        resources.ApplyResources(this.dgvChannels, "dgvChannels");
        this.dgvChannels.MultiSelect = false;
        this.dgvChannels.Name = "dgvChannels";
        this.dgvChannels.ReadOnly = true;
        this.dgvChannels.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgvChannels.RowTemplate.Height = 23;
        this.dgvChannels.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.dgvChannels.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvChannels_CellMouseDoubleClick);
        this.tolOperation.Items.AddRange(new ToolStripItem[] { this.tbnEdit });
        this.tolOperation.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
        resources.ApplyResources(this.tolOperation, "tolOperation");
        this.tolOperation.ShowItemToolTips = false;
        this.tolOperation.Name = "tolOperation";
        resources.ApplyResources(this.tbnEdit, "tbnEdit");
        this.tbnEdit.Name = "tbnEdit";
        this.tbnEdit.Click += new EventHandler(this.tbnEdit_Click);
        resources.ApplyResources(this, "$this");
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.dgvChannels);
        base.Controls.Add(this.tolOperation);
        base.Name = "FrmChannelVFOs";
        base.ShowIcon = false;
        base.FormClosing += new FormClosingEventHandler(this.FrmChannelVFOs_FormClosing);
        base.FormClosed += new FormClosedEventHandler(this.FrmChannelVFOs_FormClosed);
        base.Load += new EventHandler(this.FrmChannelVFOs_Load);
        ((ISupportInitialize)this.dgvChannels).EndInit();
        this.tolOperation.ResumeLayout(false);
        this.tolOperation.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    public static FrmChannelVFOs getFrmChannelVFOs()
    {
        if ((instance == null) || instance.IsDisposed)
        {
            instance = new FrmChannelVFOs();
            instance.WindowState = FormWindowState.Normal;
        }
        return instance;
    }

    public static bool IsFrmChannelVFOOpen()
    {
        return (instance != null) && !instance.IsDisposed;
    }

    private void FrmChannelVFOs_Load(object sender, EventArgs e)
    {
        this.SetChannelsVFO(new List<ChannelForm>());
    }

    /// <summary>
    /// Fills the 14 rows in list order; slots past the end of the list are left empty.
    /// </summary>
    public void SetChannelsVFO(List<ChannelForm> listVFO)
    {
        this.dgvChannels.Rows.Clear();
        this.dgvChannels.Rows.Add(14);
        for (int i = 0; i < 14; i++)
        {
            this.structChannelToRow(i, (i < listVFO.Count) ? listVFO[i] : default(ChannelForm));
        }
    }

    /// <summary>
    /// The 14 slots are read while the grid still holds its rows: Mono disposes an MDI child
    /// before its FormClosed.
    /// </summary>
    private void FrmChannelVFOs_FormClosing(object sender, FormClosingEventArgs e)
    {
        this.closingChannels.Clear();
        for (int i = 0; i < 14; i++)
        {
            this.closingChannels.Add(this.GridRowToChannel(i));
        }
    }

    /// <summary>
    /// The 14 slots in row order are handed back to the main window.
    /// </summary>
    private void FrmChannelVFOs_FormClosed(object sender, FormClosedEventArgs e)
    {
        FrmMain mdiParent = (FrmMain)base.MdiParent;
        if (mdiParent != null)
        {
            mdiParent.setVFO(this.closingChannels);
        }
    }

    private void tbnEdit_Click(object sender, EventArgs e)
    {
        this.onChannelEdit();
    }

    private void dgvChannels_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        this.onChannelEdit();
    }

    /// <summary>
    /// Opens the slot in FrmChannelAnalog held to the slot's band (range 0, the slot as band
    /// number). An empty slot starts at its band's default frequency.
    /// </summary>
    private void onChannelEdit()
    {
        if (this.dgvChannels.CurrentRow == null)
        {
            return;
        }
        int index = this.dgvChannels.CurrentRow.Index;
        ChannelForm chan = this.GridRowToChannel(index);
        if (!chan.isChanlValid)
        {
            chan = RadioHelper.fillChannel(0, index);
            chan.ChanName = RadioHelper.fmChannelNameByIndex(index);
        }
        FrmChannelAnalog analog = new FrmChannelAnalog(index, chan, 0, string.Empty, false, false);
        if (analog.ShowDialog() == DialogResult.OK)
        {
            this.structChannelToRow(index, analog.getStructChannel());
        }
    }

    /// <summary>
    /// Slot i read back from its row by FrmChannelMRs' own reading; an empty slot gives the
    /// default channel, not valid.
    /// </summary>
    public ChannelForm GridRowToChannel(int i)
    {
        return FrmChannelMRs.RowToChannel(this.dgvChannels.Rows[i]);
    }

    /// <summary>
    /// Writes a slot into row i with FrmChannelMRs' cells, after clearing them (that writer leaves
    /// the tone cells of a type None); the name column keeps the slot name.
    /// </summary>
    private void structChannelToRow(int i, ChannelForm channel)
    {
        DataGridViewRow row = this.dgvChannels.Rows[i];
        for (int c = 2; c < 19; c++)
        {
            row.Cells[c].Value = null;
        }
        FrmChannelMRs.ChannelToCells(row, channel);
        row.Cells[0].Value = i + 1;
        row.Cells[1].Value = RadioHelper.fmChannelNameByIndex(i);
    }
}
