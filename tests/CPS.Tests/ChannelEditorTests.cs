/*
 * Drives the MR and VFO channel grids through their edit dialog as a user would, then checks both
 * the grid cells and the ChannelForm that GridRowToChannel rebuilds from a row. Each editing test
 * clicks the toolbar's Edit button inside Drive, whose timer plays steps against the modal
 * FrmChannelAnalog while the click's dialog loop runs. The dialog is created inside that click, so
 * steps look it up through Application.OpenForms. The constructor fills the shared App statics,
 * the resource manager and the PTT-ID labels looked up from it, before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELLALIN.Class;
using Xunit;

public class ChannelEditorTests
{
    public ChannelEditorTests()
    {
        App.rm = Strings.GetResourceManager();
        // The four keys are looked up with the FrmChannelAnalog_ prefix in the order None, BOT,
        // EOT, BOTH, so the array's indexes follow that order.
        App.aFrmChannelAnalogPTTID = new string[] { "PTTIDNone", "PTTIDBOT", "PTTIDEOT", "PTTIDBOTH" }.Select(k => App.rm.GetString("FrmChannelAnalog_" + k)).ToArray();
    }

    /// <summary>
    /// Runs open(), which shows a modal window, and plays the steps one per timer tick inside its
    /// loop; a step returning false is tried again. A failed step or a stall closes what is open.
    /// A step that opens a message box must click through BeginInvoke: Mono's timer does not tick
    /// while its handler runs.
    /// </summary>
    private static void Drive(Action open, params Func<bool>[] steps)
    {
        // Steps play in the order given; a step leaves the queue only once it returns true.
        Queue<Func<bool>> queue = new Queue<Func<bool>>(steps);
        Exception error = null;
        int ticks = 0;
        // A Windows Forms timer ticks on the UI thread, so it keeps ticking inside the modal loop
        // of open(). At 50 ms a tick, the cap of 100 ticks gives a stalled dialog about five
        // seconds.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            try
            {
                // A step that returns false, for instance while the dialog is not shown yet, stays
                // at the head for the next tick.
                if (queue.Count > 0 && queue.Peek()())
                {
                    queue.Dequeue();
                }
            }
            catch (Exception e)
            {
                // The error is kept and rethrown after open() returns, so it reaches the test
                // rather than the message loop.
                error = e;
            }
            if (error != null || ++ticks > 100)
            {
                // Modal forms are closed in the reverse of OpenForms' order, so a message box goes
                // before the dialog beneath it.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList())
                {
                    form.Close();
                }
            }
        };
        timer.Start();
        open();
        // Stopped before any assert, so this timer cannot close forms of a later Drive.
        timer.Stop();
        if (error != null)
        {
            throw error;
        }
        // Fails when the dialog closed, by a stall or otherwise, before every step had run.
        Assert.Empty(queue);
    }

    private static FrmChannelAnalog Dialog()
    {
        // Null until the dialog has been shown, which makes the first step return false and retry.
        return Application.OpenForms.OfType<FrmChannelAnalog>().FirstOrDefault();
    }

    private static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all nested controls; with no control of that name the [0] index throws.
        return (T)parent.Controls.Find(name, true)[0];
    }

    [Fact]
    public void ChannelEditedInTheDialogLandsInTheMrGridRow()
    {
        FrmChannelMRs mrs = FrmChannelMRs.getFrmChannelMRs();
        mrs.Show();
        DataGridView grid = Find<DataGridView>(mrs, "dgvChannels");
        // Row 1 becomes the current row, the one Edit opens.
        grid.CurrentCell = grid.Rows[1].Cells[0];
        Drive(() => ((ToolStrip)Find<ToolStrip>(mrs, "tolOperation")).Items["tbnEdit"].PerformClick(), () =>
        {
            FrmChannelAnalog dlg = Dialog();
            if (dlg == null)
            {
                return false;
            }
            Find<TextBox>(dlg, "txtChanName").Text = "CALL";
            Find<TextBox>(dlg, "txtRxFreq").Text = "145.500";
            Find<TextBox>(dlg, "txtTxFreq").Text = "145.500";
            Find<ComboBox>(dlg, "cmbTxToneType").SelectedIndex = 1;
            // Tone type 1 with tone index 8 is what the grid then shows as 88.5 in column 10, as
            // the asserts below check.
            Find<ComboBox>(dlg, "cmbTxTone").SelectedIndex = 8;
            // OK closes the dialog, which ends the modal loop and so ends Drive.
            Find<Button>(dlg, "btnOK").PerformClick();
            return true;
        });

        Assert.Equal("CALL", grid.Rows[1].Cells[1].Value);
        Assert.Equal("88.5", grid.Rows[1].Cells[10].Value);
        ChannelForm ch = mrs.GridRowToChannel(1);
        Assert.True(ch.isChanlValid);
        Assert.Equal("CALL", ch.ChanName);
        Assert.Equal(145.5, ch.dRxFreq);
        Assert.Equal(145.5, ch.dTxFreq);
        Assert.Equal(1, ch.TxToneType);
        Assert.Equal(8, ch.TxTone);
        // The RX tone was left alone and stays at type 0.
        Assert.Equal(0, ch.RxToneType);

        // Edited again with no tone, the row shows no tone any more.
        Drive(() => ((ToolStrip)Find<ToolStrip>(mrs, "tolOperation")).Items["tbnEdit"].PerformClick(), () =>
        {
            FrmChannelAnalog dlg = Dialog();
            if (dlg == null)
            {
                return false;
            }
            // Type 0 takes the tone away; the tone cell becomes null.
            Find<ComboBox>(dlg, "cmbTxToneType").SelectedIndex = 0;
            Find<Button>(dlg, "btnOK").PerformClick();
            return true;
        });
        Assert.Null(grid.Rows[1].Cells[10].Value);
        Assert.Equal(0, mrs.GridRowToChannel(1).TxToneType);
        mrs.Close();
    }

    [Fact]
    public void RowsPastAShortChannelListAreEmptySlots()
    {
        FrmChannelMRs mrs = FrmChannelMRs.getFrmChannelMRs();
        mrs.Show();
        try
        {
            // With one channel given, only row 0 holds a valid channel and every later row is an
            // empty slot.
            mrs.SetChannelsMR(new List<ChannelForm> { RadioHelper.fillChannel(0, 4) });
            Assert.True(mrs.GridRowToChannel(0).isChanlValid);
            Assert.False(mrs.GridRowToChannel(1).isChanlValid);
            // Row 199 still exists and carries its own index as key, so the grid keeps its full
            // length past the short list.
            Assert.Equal(199, Find<DataGridView>(mrs, "dgvChannels").Rows[199].Cells["clnChanlKey"].Value);
        }
        finally
        {
            // In finally, so a failing assert still disposes the form.
            mrs.Dispose();
        }
    }

    [Fact]
    public void OutOfBandFrequencyForAVfoSlotIsRefusedAndTheDialogStaysOpen()
    {
        FrmChannelVFOs vfos = FrmChannelVFOs.getFrmChannelVFOs();
        vfos.Show();
        DataGridView grid = Find<DataGridView>(vfos, "dgvChannels");
        // Slot 4 is F3, 136 to 174 MHz: 440 MHz is in a band, but not in this one.
        grid.CurrentCell = grid.Rows[4].Cells[0];
        FrmChannelAnalog dlg = null;
        Drive(() => ((ToolStrip)Find<ToolStrip>(vfos, "tolOperation")).Items["tbnEdit"].PerformClick(), () =>
        {
            dlg = Dialog();
            if (dlg == null)
            {
                return false;
            }
            Find<TextBox>(dlg, "txtRxFreq").Text = "440.000";
            // Returning true at once lets the next step wait for the warning the queued click
            // opens.
            dlg.BeginInvoke(new Action(() => Find<Button>(dlg, "btnOK").PerformClick()));
            return true;
        }, () =>
        {
            // The warning is any modal form other than the channel dialog.
            Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f != dlg);
            if (message == null)
            {
                return false;
            }
            message.Close();
            return true;
        }, () =>
        {
            // The refusal left the dialog open; Cancel then closes it without storing anything.
            Assert.True(dlg.Visible);
            Find<Button>(dlg, "btnCancel").PerformClick();
            return true;
        });

        // Cancelled, so slot 4 is still empty.
        Assert.False(vfos.GridRowToChannel(4).isChanlValid);
        vfos.Close();
    }
}
