/*
 * Edits four key-to-function assignments (short and long press for two keys) through four
 * drop-down lists, keeping the choices in the shared gskeyswitch value. One form is reused until
 * it is disposed. Each list's selected index is written straight into the matching byte field of
 * gskeyswitch. When the form closes, that value is handed to the FrmMain MDI parent. Load resets
 * every list to index 0, so SetKeySwitch has to run after Load to show stored values.
 */
using System;

using System.Windows.Forms;

public partial class FrmKeyswitch : Form
{
    /// <summary>
    /// The single live form; it is replaced once the old one is disposed.
    /// </summary>
    private static FrmKeyswitch instance;
    /// <summary>
    /// The working copy that the combo handlers change and FormClosed sends back.
    /// </summary>
    private KeySwitchForm gskeyswitch;

    public KeySwitchForm GetKeySwitch()
    {
        return this.gskeyswitch;
    }
    /// <summary>
    /// Only stores the value; unlike SetKeySwitch, it does not update the combo boxes.
    /// </summary>
    public void SetStructKeySwitch(KeySwitchForm keySwitch)
    {
        this.gskeyswitch = keySwitch;
    }

    /// <summary>
    /// Makes a new form only when none exists or the last one was disposed, for example after
    /// closing. Otherwise it returns the same form.
    /// </summary>
    public static FrmKeyswitch GetFrmKeyswitch()
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new FrmKeyswitch();
            instance.WindowState = FormWindowState.Normal;
        }
        return instance;
    }

    /// <summary>
    /// True while a form from GetFrmKeyswitch exists and has not been disposed.
    /// </summary>
    public static bool IsFrmKeySwitchOpen()
    {
        if (instance != null && !instance.IsDisposed)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Private, so callers go through GetFrmKeyswitch.
    /// </summary>
    private FrmKeyswitch()
    {
        this.InitializeComponent();
    }

    #region 事件句柄
    /// <summary>
    /// Replaces the designer's list items with strings from App.rm, so the text follows the current
    /// resource culture. Each list gets the same nine entries in the same order, so index n means
    /// the same function in all four lists.
    /// </summary>
    private void FrmKeyswitch_Load(object sender, EventArgs e)
    {
        this.cmbKey1ShortPress.Items.Clear();
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_None"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFlashlight"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyPower"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyMonitor"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyScan"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyVOX"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyAlarm"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFM"));
        this.cmbKey1ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_Key1750"));

        this.cmbKey1LongPress.Items.Clear();
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_None"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFlashlight"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyPower"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyMonitor"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyScan"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyVOX"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyAlarm"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFM"));
        this.cmbKey1LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_Key1750"));


        this.cmbKey2ShortPress.Items.Clear();
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_None"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFlashlight"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyPower"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyMonitor"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyScan"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyVOX"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyAlarm"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFM"));
        this.cmbKey2ShortPress.Items.Add(App.rm.GetString("FrmKeyswitch_Key1750"));

        this.cmbKey2LongPress.Items.Clear();
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_None"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFlashlight"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyPower"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyMonitor"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyScan"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyVOX"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyAlarm"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_KeyFM"));
        this.cmbKey2LongPress.Items.Add(App.rm.GetString("FrmKeyswitch_Key1750"));


        // Clear leaves the index at -1, so each of these assignments raises SelectedIndexChanged
        // and writes 0 into gskeyswitch. Any values held before Load are replaced.
        this.cmbKey1ShortPress.SelectedIndex = 0;
        this.cmbKey1LongPress.SelectedIndex = 0;
        this.cmbKey2ShortPress.SelectedIndex = 0;
        this.cmbKey2LongPress.SelectedIndex = 0;
    }
    /// <summary>
    /// Each field is used as a list index from 0 to 8. Each assignment raises its change handler,
    /// which writes the same value back.
    /// </summary>
    public void SetKeySwitch(KeySwitchForm keySwitch)
    {
        try
        {
            this.gskeyswitch = keySwitch;
            // A value outside 0..8 throws here or in a later line. The empty catch then stops the
            // rest of the assignments without any message, and lists already set keep their new
            // selection.
            this.cmbKey1ShortPress.SelectedIndex = this.gskeyswitch.Key1Short;
            this.cmbKey1LongPress.SelectedIndex = this.gskeyswitch.Key1Long;
            this.cmbKey2ShortPress.SelectedIndex = this.gskeyswitch.Key2Short;
            this.cmbKey2LongPress.SelectedIndex = this.gskeyswitch.Key2Long;
        }
        catch (Exception)
        {
        }
    }
    

    private void FrmKeyswitch_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Assumes the MDI parent, if there is one, is a FrmMain. Without a parent the edited value
        // is not passed on.
        FrmMain parentForm = (FrmMain)this.MdiParent;
        if (parentForm != null)
        {
            parentForm.setKeySwitch(this.gskeyswitch);
        }
    }

    private void cmbKey1ShortPress_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The index is at most 8, so it fits in a byte. Index 0 is the first entry added in Load.
        this.gskeyswitch.Key1Short = (byte)cmbKey1ShortPress.SelectedIndex;
    }

    private void cmbKey1LongPress_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.gskeyswitch.Key1Long = (byte)cmbKey1LongPress.SelectedIndex;
    }

    private void cmbKey2ShortPress_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.gskeyswitch.Key2Short = (byte)cmbKey2ShortPress.SelectedIndex;
    }

    private void cmbKey2LongPress_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.gskeyswitch.Key2Long = (byte)cmbKey2LongPress.SelectedIndex;
    }

    #endregion
   
}
