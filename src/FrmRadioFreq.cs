using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The 20 FM broadcast presets: each row is on or off and holds a frequency in MHz with one
/// decimal, as the radio stores it in tenths.
/// </summary>
public class FrmRadioFreq : Form
{
    /// <summary>
    /// Lowest and highest preset frequency in MHz, the band RadioHelper.freqToNumHi covers.
    /// </summary>
    private const double FreqMin = 65.0;
    private const double FreqMax = 108.0;

    private static FrmRadioFreq instance;
    /// <summary>
    /// The presets as the grid held them when the form began to close.
    /// </summary>
    private FreqFMChanForm radioFreq;
    /// <summary>
    /// The frequency text the cell held before the edit, put back when an entry is refused.
    /// </summary>
    private object oldFreq;

    private IContainer components = null;
    private DataGridView dgvRadioFreq;
    private DataGridViewTextBoxColumn clnNo;
    private DataGridViewCheckBoxColumn clnActive;
    private DataGridViewTextBoxColumn clnFreq;

    private FrmRadioFreq()
    {
        InitializeComponent();
    }

    public static FrmRadioFreq GetFrmRadioFreq()
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new FrmRadioFreq();
            instance.WindowState = FormWindowState.Normal;
        }
        return instance;
    }

    public static bool IsFrmRadioFreqOpen()
    {
        return instance != null && !instance.IsDisposed;
    }

    /// <summary>
    /// Load must run first, since the rows are created there.
    /// </summary>
    public void SetRadioFreqGrid(FreqFMChanForm gsFM)
    {
        for (int i = 0; i < dgvRadioFreq.Rows.Count; i++)
        {
            dgvRadioFreq.Rows[i].Cells[1].Value = gsFM.active[i];
            dgvRadioFreq.Rows[i].Cells[2].Value = gsFM.active[i] ? gsFM.freqFM[i].ToString("F1") : null;
        }
    }

    /// <summary>
    /// A row counts as on only when it is ticked and holds a frequency; the grid holds no
    /// frequency that CellEndEdit refused.
    /// </summary>
    public FreqFMChanForm GetRadioFreq()
    {
        FreqFMChanForm gsFM = new FreqFMChanForm();
        gsFM.active = new bool[FirmwareConfig.FmFreqCount];
        gsFM.freqFM = new double[FirmwareConfig.FmFreqCount];
        for (int i = 0; i < dgvRadioFreq.Rows.Count; i++)
        {
            object freq = dgvRadioFreq.Rows[i].Cells[2].Value;
            if (true.Equals(dgvRadioFreq.Rows[i].Cells[1].Value) && freq != null && !string.IsNullOrEmpty(freq.ToString()))
            {
                gsFM.active[i] = true;
                gsFM.freqFM[i] = double.Parse(freq.ToString());
            }
        }
        return gsFM;
    }

    private void FrmRadioFreq_Load(object sender, EventArgs e)
    {
        dgvRadioFreq.Rows.Clear();
        dgvRadioFreq.Rows.Add(FirmwareConfig.FmFreqCount);
        for (int i = 0; i < dgvRadioFreq.Rows.Count; i++)
        {
            dgvRadioFreq.Rows[i].Cells[0].Value = i + 1;
            dgvRadioFreq.Rows[i].Cells[1].Value = false;
        }
    }

    /// <summary>
    /// The grid is read here because Mono has emptied it by the time FormClosed is raised.
    /// </summary>
    private void FrmRadioFreq_FormClosing(object sender, FormClosingEventArgs e)
    {
        radioFreq = GetRadioFreq();
    }

    private void FrmRadioFreq_FormClosed(object sender, FormClosedEventArgs e)
    {
        FrmMain frmMain = (FrmMain)this.MdiParent;
        if (frmMain != null)
        {
            frmMain.setRadioFreq(radioFreq);
        }
    }

    private void dgvRadioFreq_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        if (e.ColumnIndex == 2)
        {
            oldFreq = dgvRadioFreq.Rows[e.RowIndex].Cells[2].Value;
        }
    }

    /// <summary>
    /// A frequency that is not a number or lies outside 65.0-108.0 MHz is refused with a warning
    /// and the previous one is put back. An accepted one is rounded to one decimal and turns the
    /// preset on; clearing it turns the preset off.
    /// </summary>
    private void dgvRadioFreq_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex != 2)
        {
            return;
        }
        DataGridViewRow row = dgvRadioFreq.Rows[e.RowIndex];
        string freqText = row.Cells[2].Value == null ? string.Empty : row.Cells[2].Value.ToString().Trim();
        if (freqText.Length == 0)
        {
            row.Cells[1].Value = false;
            row.Cells[2].Value = null;
            return;
        }
        double freq;
        if (!double.TryParse(freqText, out freq) || Math.Round(freq, 1) < FreqMin || Math.Round(freq, 1) > FreqMax)
        {
            row.Cells[2].Value = oldFreq;
            MessageBox.Show(this, App.rm.GetString("FrmRadioFreq_FreqRange"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (App.IsFocused)
            {
                App.bInputInvalid = true;
            }
            return;
        }
        row.Cells[2].Value = Math.Round(freq, 1).ToString("F1");
        row.Cells[1].Value = true;
    }

    /// <summary>
    /// Commits a pending edit when the main window takes the focus to save or write, so it is
    /// checked and counted.
    /// </summary>
    private void dgvRadioFreq_Leave(object sender, EventArgs e)
    {
        dgvRadioFreq.EndEdit();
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
        DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRadioFreq));
        this.dgvRadioFreq = new DataGridView();
        this.clnNo = new DataGridViewTextBoxColumn();
        this.clnActive = new DataGridViewCheckBoxColumn();
        this.clnFreq = new DataGridViewTextBoxColumn();
        ((ISupportInitialize)this.dgvRadioFreq).BeginInit();
        this.SuspendLayout();
        this.dgvRadioFreq.AllowUserToAddRows = false;
        this.dgvRadioFreq.AllowUserToDeleteRows = false;
        this.dgvRadioFreq.AllowUserToResizeRows = false;
        alternatingRowStyle.BackColor = Color.Bisque;
        this.dgvRadioFreq.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
        this.dgvRadioFreq.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvRadioFreq.Columns.AddRange(new DataGridViewColumn[] {
            this.clnNo,
            this.clnActive,
            this.clnFreq});
        resources.ApplyResources(this.dgvRadioFreq, "dgvRadioFreq");
        this.dgvRadioFreq.MultiSelect = false;
        this.dgvRadioFreq.Name = "dgvRadioFreq";
        this.dgvRadioFreq.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgvRadioFreq.RowTemplate.Height = 23;
        this.dgvRadioFreq.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvRadioFreq_CellBeginEdit);
        this.dgvRadioFreq.CellEndEdit += new DataGridViewCellEventHandler(this.dgvRadioFreq_CellEndEdit);
        this.dgvRadioFreq.Leave += new EventHandler(this.dgvRadioFreq_Leave);
        resources.ApplyResources(this.clnNo, "clnNo");
        this.clnNo.Name = "clnNo";
        this.clnNo.ReadOnly = true;
        this.clnNo.SortMode = DataGridViewColumnSortMode.NotSortable;
        resources.ApplyResources(this.clnActive, "clnActive");
        this.clnActive.Name = "clnActive";
        resources.ApplyResources(this.clnFreq, "clnFreq");
        this.clnFreq.Name = "clnFreq";
        this.clnFreq.SortMode = DataGridViewColumnSortMode.NotSortable;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.dgvRadioFreq);
        this.Name = "FrmRadioFreq";
        this.ShowIcon = false;
        this.FormClosing += new FormClosingEventHandler(this.FrmRadioFreq_FormClosing);
        this.FormClosed += new FormClosedEventHandler(this.FrmRadioFreq_FormClosed);
        this.Load += new EventHandler(this.FrmRadioFreq_Load);
        ((ISupportInitialize)this.dgvRadioFreq).EndInit();
        this.ResumeLayout(false);
    }
}
