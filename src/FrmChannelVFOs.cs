using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELLALIN.Class;

/// <summary>
/// The 14 VFO slots, two (A and B) per band of GClass4.fmChannelNameByIndex, in a grid with the
/// columns and texts of FrmChannelMRs. Row i is slot i; its name is the slot's.
/// </summary>
public class FrmChannelVFOs : Form
{
    private static FrmChannelVFOs instance;
    private IContainer components = null;
    private DataGridView dgvChannels;
    private ToolStrip tolOperation;
    private ToolStripButton tbnEdit;
    private List<GStruct3ChannelForm> closingChannels = new List<GStruct3ChannelForm>();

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
        this.dgvChannels.RowTemplate.Height = 0x17;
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
        this.SetChannelsVFO(new List<GStruct3ChannelForm>());
    }

    /// <summary>
    /// Fills the 14 rows in list order; slots past the end of the list are left empty.
    /// </summary>
    public void SetChannelsVFO(List<GStruct3ChannelForm> listVFO)
    {
        this.dgvChannels.Rows.Clear();
        this.dgvChannels.Rows.Add(14);
        for (int i = 0; i < 14; i++)
        {
            this.structChannelToRow(i, (i < listVFO.Count) ? listVFO[i] : default(GStruct3ChannelForm));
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
            this.closingChannels.Add(this.method_2(i));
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
        GStruct3ChannelForm chan = this.method_2(index);
        if (!chan.isChanlValid)
        {
            chan = GClass4.fillChannel(0, index);
            chan.ChanName = GClass4.fmChannelNameByIndex(index);
        }
        FrmChannelAnalog analog = new FrmChannelAnalog(index, chan, 0, string.Empty, false, false);
        if (analog.ShowDialog() == DialogResult.OK)
        {
            this.structChannelToRow(index, analog.getStructChannel());
        }
    }

    private static string OffOnText(int value)
    {
        return GClass0App.rm.GetString((value == 0) ? "FrmChannelAnalog_Off" : "FrmChannelAnalog_On");
    }

    private static string ToneTypeText(int toneType)
    {
        return GClass0App.rm.GetString((toneType == 0) ? "FrmChannelAnalog_ToneTypeNone" : ((toneType == 1) ? "FrmChannelAnalog_ToneTypeAudio" : ((toneType == 2) ? "FrmChannelAnalog_ToneTypeAudioDigit" : "FrmChannelAnalog_ToneTypeAudioDigitR")));
    }

    private static int ToneTypeFromText(object text)
    {
        for (int i = 0; i < 3; i++)
        {
            if (text.ToString().Equals(ToneTypeText(i)))
            {
                return i;
            }
        }
        return 3;
    }

    /// <summary>
    /// Slot i read back from its row as FrmChannelMRs.GridRowToChannel reads an MR row; an empty
    /// slot gives the default channel, not valid.
    /// </summary>
    public GStruct3ChannelForm method_2(int i)
    {
        DataGridViewRow row = this.dgvChannels.Rows[i];
        GStruct3ChannelForm form = default(GStruct3ChannelForm);
        if (bool.Parse(row.Cells["clnChanlValid"].Value.ToString()))
        {
            form.isChanlValid = true;
            form.ChanName = row.Cells[1].Value.ToString();
            form.BandWidth = row.Cells[2].Value.ToString().Equals("25KHz") ? 0 : 1;
            form.dRxFreq = double.Parse(row.Cells[3].Value.ToString());
            form.dTxFreq = double.Parse(row.Cells[4].Value.ToString());
            form.TxPowerLevel = row.Cells[5].Value.ToString().Equals(GClass0App.rm.GetString("FrmChannelAnalog_PowerLow")) ? 0 : (row.Cells[5].Value.ToString().Equals(GClass0App.rm.GetString("FrmChannelAnalog_PowerMid")) ? 1 : 2);
            form.RxToneType = ToneTypeFromText(row.Cells[6].Value);
            form.RxTone = (form.RxToneType == 1) ? GClass4.getToneCTCSSIndex(row.Cells[7].Value.ToString()) : ((form.RxToneType == 0) ? 0 : GClass4.getToneDTCSCodeIndex(row.Cells[8].Value.ToString()));
            form.TxToneType = ToneTypeFromText(row.Cells[9].Value);
            form.TxTone = (form.TxToneType == 1) ? GClass4.getToneCTCSSIndex(row.Cells[10].Value.ToString()) : ((form.TxToneType == 0) ? 0 : GClass4.getToneDTCSCodeIndex(row.Cells[11].Value.ToString()));
            form.FreqStep = GClass4.getFreqStepIndex(row.Cells[12].Value.ToString());
            form.FreqReverse = row.Cells[13].Value.ToString().Equals(OffOnText(0)) ? 0 : 1;
            form.Encypt = row.Cells[14].Value.ToString().Equals(OffOnText(0)) ? 0 : int.Parse(row.Cells[14].Value.ToString());
            form.BusyNoTx = row.Cells[15].Value.ToString().Equals(OffOnText(0)) ? 0 : 1;
            form.PTTId = GClass4.StrToPTTIDIndex(row.Cells[16].Value.ToString());
            form.DTMFDecode = row.Cells[17].Value.ToString().Equals(GClass0App.rm.GetString("FrmChannelAnalog_No")) ? 0 : 1;
            form.AMChan = row.Cells[18].Value.ToString().Equals(OffOnText(0)) ? 0 : 1;
        }
        return form;
    }

    /// <summary>
    /// Writes a slot into row i with the texts FrmChannelMRs.structChannelToRow writes; an invalid
    /// channel leaves only the number and the slot name.
    /// </summary>
    private void structChannelToRow(int i, GStruct3ChannelForm channel)
    {
        DataGridViewRow row = this.dgvChannels.Rows[i];
        for (int c = 2; c < 19; c++)
        {
            row.Cells[c].Value = null;
        }
        row.Cells[0].Value = i + 1;
        row.Cells[1].Value = GClass4.fmChannelNameByIndex(i);
        row.Cells["clnChanlValid"].Value = channel.isChanlValid;
        if (!channel.isChanlValid)
        {
            return;
        }
        row.Cells[2].Value = (channel.BandWidth == 0) ? "25KHz" : "12.5KHz";
        row.Cells[3].Value = channel.dRxFreq.ToString("F5");
        row.Cells[4].Value = channel.dTxFreq.ToString("F5");
        row.Cells[5].Value = GClass0App.rm.GetString((channel.TxPowerLevel == 0) ? "FrmChannelAnalog_PowerLow" : ((channel.TxPowerLevel == 1) ? "FrmChannelAnalog_PowerMid" : "FrmChannelAnalog_PowerHigh"));
        row.Cells[6].Value = ToneTypeText(channel.RxToneType);
        if (channel.RxToneType == 1)
        {
            row.Cells[7].Value = GClass0App.sToneCTCSSArray[channel.RxTone];
        }
        else if (channel.RxToneType != 0)
        {
            row.Cells[8].Value = GClass0App.sToneDTCSCodeArray[channel.RxTone];
        }
        row.Cells[9].Value = ToneTypeText(channel.TxToneType);
        if (channel.TxToneType == 1)
        {
            row.Cells[10].Value = GClass0App.sToneCTCSSArray[channel.TxTone];
        }
        else if (channel.TxToneType != 0)
        {
            row.Cells[11].Value = GClass0App.sToneDTCSCodeArray[channel.TxTone];
        }
        row.Cells[12].Value = GClass0App.sFreqStepArray[channel.FreqStep];
        row.Cells[13].Value = OffOnText(channel.FreqReverse);
        row.Cells[14].Value = (channel.Encypt == 0) ? OffOnText(0) : channel.Encypt.ToString();
        row.Cells[15].Value = OffOnText(channel.BusyNoTx);
        row.Cells[16].Value = GClass0App.aFrmChannelAnalogPTTID[channel.PTTId];
        row.Cells[17].Value = GClass0App.rm.GetString((channel.DTMFDecode == 0) ? "FrmChannelAnalog_No" : "FrmChannelAnalog_Yes");
        row.Cells[18].Value = OffOnText(channel.AMChan);
    }
}
