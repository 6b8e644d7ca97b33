using System;
using System.Text;
using System.Windows.Forms;

namespace PELLALIN.Class
{
    /// <summary>
    /// Modal editor of one channel. The choices are listed in the order of the stored codes, so a
    /// list's selected index is the field's value, and they carry the texts the channel grids show.
    /// </summary>
    public partial class FrmChannelAnalog : Form
    {
        private int chanKey;
        private global::ChannelForm channel;
        /// <summary>
        /// Passed to RadioHelper.isfreqAllow: nonzero accepts every band (MR channels); 0 limits the
        /// frequencies to the band of VFO slot chanKey, whose name is then fixed.
        /// </summary>
        private int idefaultRange;
        private string sTitle;
        private bool channelOption1;
        private bool channelOption2;

        public FrmChannelAnalog(int chanKey, global::ChannelForm chan, int idefaultRange, string sTitle, bool channelOption1, bool channelOption2)
        {
            this.InitializeComponent();
            this.chanKey = chanKey;
            this.channel = chan;
            this.idefaultRange = idefaultRange;
            this.sTitle = sTitle;
            this.channelOption1 = channelOption1;
            this.channelOption2 = channelOption2;
        }

        /// <summary>
        /// The edited channel, marked valid, after OK; the channel passed in otherwise.
        /// </summary>
        public global::ChannelForm getStructChannel()
        {
            return this.channel;
        }

        private void FrmChannelAnalog_Load(object sender, EventArgs e)
        {
            this.cmbBandWidth.Items.AddRange(new object[] { "25KHz", "12.5KHz" });
            this.cmbTxPower.Items.AddRange(new object[] { App.rm.GetString("FrmChannelAnalog_PowerLow"), App.rm.GetString("FrmChannelAnalog_PowerMid"), App.rm.GetString("FrmChannelAnalog_PowerHigh") });
            foreach (ComboBox cmb in new ComboBox[] { this.cmbRxToneType, this.cmbTxToneType })
            {
                cmb.Items.AddRange(new object[] { App.rm.GetString("FrmChannelAnalog_ToneTypeNone"), App.rm.GetString("FrmChannelAnalog_ToneTypeAudio"), App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigit"), App.rm.GetString("FrmChannelAnalog_ToneTypeAudioDigitR") });
            }
            this.cmbFreqStep.Items.AddRange(App.sFreqStepArray);
            foreach (ComboBox cmb in new ComboBox[] { this.cmbFreqReverse, this.cmbBusyNoTx, this.cmbAMChan })
            {
                cmb.Items.AddRange(new object[] { App.rm.GetString("FrmChannelAnalog_Off"), App.rm.GetString("FrmChannelAnalog_On") });
            }
            // The grid shows the Off text for 0 and the plain number for the 10 encryption codes.
            this.cmbEncrypt.Items.Add(App.rm.GetString("FrmChannelAnalog_Off"));
            for (int i = 1; i <= 10; i++)
            {
                this.cmbEncrypt.Items.Add(i.ToString());
            }
            this.cmbPTTID.Items.AddRange(App.aFrmChannelAnalogPTTID);
            this.cmbDTMFDecode.Items.AddRange(new object[] { App.rm.GetString("FrmChannelAnalog_No"), App.rm.GetString("FrmChannelAnalog_Yes") });

            this.txtChanName.Text = this.channel.ChanName;
            this.txtChanName.ReadOnly = (this.idefaultRange == 0);
            this.cmbBandWidth.SelectedIndex = this.channel.BandWidth;
            this.txtRxFreq.Text = this.channel.dRxFreq.ToString("F5");
            this.txtTxFreq.Text = this.channel.dTxFreq.ToString("F5");
            this.cmbTxPower.SelectedIndex = this.channel.TxPowerLevel;
            // The type fills its tone list, then the stored tone is picked from that list.
            this.cmbRxToneType.SelectedIndex = this.channel.RxToneType;
            this.SetTone(this.cmbRxTone, this.channel.RxTone);
            this.cmbTxToneType.SelectedIndex = this.channel.TxToneType;
            this.SetTone(this.cmbTxTone, this.channel.TxTone);
            this.cmbFreqStep.SelectedIndex = this.channel.FreqStep;
            this.cmbFreqReverse.SelectedIndex = this.channel.FreqReverse;
            this.cmbEncrypt.SelectedIndex = this.channel.Encypt;
            this.cmbBusyNoTx.SelectedIndex = this.channel.BusyNoTx;
            this.cmbPTTID.SelectedIndex = this.channel.PTTId;
            this.cmbDTMFDecode.SelectedIndex = this.channel.DTMFDecode;
            this.cmbAMChan.SelectedIndex = this.channel.AMChan;
            // With channel encryption prohibited by the advanced parameters it cannot be chosen.
            FrmMain frmMain = FindFrmMain();
            this.cmbEncrypt.Enabled = (frmMain == null) || !frmMain.GetProhibitChanEncrypt();
        }

        /// <summary>
        /// The main window, for the advanced options; none when the editor runs without it.
        /// </summary>
        private static FrmMain FindFrmMain()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form is FrmMain)
                {
                    return (FrmMain)form;
                }
            }
            return null;
        }

        private void SetTone(ComboBox cmbTone, int tone)
        {
            if (tone >= 0 && tone < cmbTone.Items.Count)
            {
                cmbTone.SelectedIndex = tone;
            }
        }

        /// <summary>
        /// Type 1 lists the CTCSS tones, types 2 and 3 the DCS codes, type 0 nothing. The tone
        /// stays selected when the list is the same (DCS normal to inverted) and is reset otherwise.
        /// </summary>
        private void FillToneList(ComboBox cmbType, ComboBox cmbTone)
        {
            string[] tones = (cmbType.SelectedIndex == 1) ? App.sToneCTCSSArray : ((cmbType.SelectedIndex >= 2) ? App.sToneDTCSCodeArray : new string[0]);
            int keep = (cmbTone.Items.Count == tones.Length) ? cmbTone.SelectedIndex : 0;
            cmbTone.Items.Clear();
            cmbTone.Items.AddRange(tones);
            cmbTone.Enabled = (tones.Length > 0);
            if (tones.Length > 0)
            {
                cmbTone.SelectedIndex = keep;
            }
        }

        private void cmbRxToneType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FillToneList(this.cmbRxToneType, this.cmbRxTone);
        }

        private void cmbTxToneType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FillToneList(this.cmbTxToneType, this.cmbTxTone);
        }

        /// <summary>
        /// Reads a frequency in MHz and checks it against the band rule of this channel. It is
        /// rounded to the 5 decimals the grids show.
        /// </summary>
        private bool ReadFreq(TextBox txtFreq, out double dFreq)
        {
            if (!double.TryParse(txtFreq.Text.Trim(), out dFreq) || !RadioHelper.isfreqAllow(RadioHelper.dfreqToUint(dFreq), this.idefaultRange, this.chanKey))
            {
                return false;
            }
            dFreq = Math.Round(dFreq, 5);
            return true;
        }

        /// <summary>
        /// A wrong entry is named in a message and focused, and the dialog stays open.
        /// </summary>
        private void Refuse(Control control, string key)
        {
            MessageBox.Show(this, App.rm.GetString(key), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            control.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double dRxFreq;
            double dTxFreq;
            if (!this.ReadFreq(this.txtRxFreq, out dRxFreq))
            {
                this.Refuse(this.txtRxFreq, "FrmChannelAnalog_RxFreqError");
                return;
            }
            if (!this.ReadFreq(this.txtTxFreq, out dTxFreq))
            {
                this.Refuse(this.txtTxFreq, "FrmChannelAnalog_TxFreqError");
                return;
            }
            // Band 4 of RadioHelper.dfreqToNum is 350 to 400 MHz.
            FrmMain frmMain = FindFrmMain();
            if (RadioHelper.dfreqToNum(dTxFreq) == 4 && frmMain != null && frmMain.GetProhibit350M())
            {
                this.Refuse(this.txtTxFreq, "FrmChannelAnalog_Tx350MForbid");
                return;
            }
            // The radio keeps 16 bytes of name (deviceWrite cuts it there).
            string name = this.txtChanName.Text.Trim();
            if (Encoding.Default.GetByteCount(name) > 16)
            {
                this.Refuse(this.txtChanName, "FrmChannelAnalog_NameLength");
                return;
            }
            this.channel.ChanName = name;
            this.channel.BandWidth = this.cmbBandWidth.SelectedIndex;
            this.channel.dRxFreq = dRxFreq;
            this.channel.dTxFreq = dTxFreq;
            this.channel.TxPowerLevel = this.cmbTxPower.SelectedIndex;
            this.channel.RxToneType = this.cmbRxToneType.SelectedIndex;
            this.channel.RxTone = this.cmbRxTone.Enabled ? this.cmbRxTone.SelectedIndex : 0;
            this.channel.TxToneType = this.cmbTxToneType.SelectedIndex;
            this.channel.TxTone = this.cmbTxTone.Enabled ? this.cmbTxTone.SelectedIndex : 0;
            this.channel.FreqStep = this.cmbFreqStep.SelectedIndex;
            this.channel.FreqReverse = this.cmbFreqReverse.SelectedIndex;
            this.channel.Encypt = this.cmbEncrypt.SelectedIndex;
            this.channel.BusyNoTx = this.cmbBusyNoTx.SelectedIndex;
            this.channel.PTTId = this.cmbPTTID.SelectedIndex;
            this.channel.DTMFDecode = this.cmbDTMFDecode.SelectedIndex;
            this.channel.AMChan = this.cmbAMChan.SelectedIndex;
            this.channel.isChanlValid = true;
            base.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }
    }
}
