/*
 * Drives the FM preset editor by typing into column 2 of its grid. Typed values must come back
 * through a .cxf save and import. An out-of-band value must raise a modal warning and leave both
 * the cell and the preset unchanged.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Xunit;

public class RadioFreqTests
{
    /// <summary>
    /// With a main window as MDI parent, closing the editor hands its presets to that window. Find
    /// with false searches only the form's direct children.
    /// </summary>
    private static FrmRadioFreq OpenForm(out DataGridView grid, Form mdiParent)
    {
        App.rm = Strings.GetResourceManager();
        FrmRadioFreq frm = FrmRadioFreq.GetFrmRadioFreq();
        frm.MdiParent = mdiParent;
        frm.Show();
        grid = (DataGridView)frm.Controls.Find("dgvRadioFreq", false)[0];
        return frm;
    }

    /// <summary>
    /// Edits as a user would: BeginEdit(true) selects the cell text, the editing control takes the
    /// new text, and EndEdit commits it, which runs the grid's validation.
    /// </summary>
    private static void Type(DataGridView grid, int row, string text)
    {
        grid.CurrentCell = grid.Rows[row].Cells[2];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit();
    }

    [Fact]
    public void PresetsTypedInTheEditorComeBackThroughACxfSaveAndOpen()
    {
        App.rm = Strings.GetResourceManager();
        string path = Path.GetTempFileName();
        using (FrmMain main = new FrmMain())
        {
            main.Show();
            DataGridView grid;
            FrmRadioFreq frm = OpenForm(out grid, main);
            Type(grid, 0, "88.1");
            // Only rows 0 and 4 are filled, so only presets 0 and 4 should come back active.
            Type(grid, 4, "101.7");
            // Closing hands the presets to the main window, whose saveFile then writes them.
            frm.Close();
            typeof(FrmMain).GetMethod("saveFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { path });

            frm = OpenForm(out grid, main);
            // The imported presets are loaded into the fresh editor, whose grid and GetRadioFreq
            // are then checked.
            frm.SetRadioFreqGrid(new CxfFile().importCXF(path).gsRadioFreq);
            File.Delete(path);
            Assert.Equal("88.1", grid.Rows[0].Cells[2].Value);
            Assert.Equal("101.7", grid.Rows[4].Cells[2].Value);
            FreqFMChanForm fm = frm.GetRadioFreq();
            frm.Close();
            Assert.Equal(new[] { 0, 4 }, Enumerable.Range(0, 20).Where(i => fm.active[i]));
            Assert.Equal(88.1, fm.freqFM[0]);
            Assert.Equal(101.7, fm.freqFM[4]);
        }
    }

    [Fact]
    public void FrequencyOutsideTheFmBandIsRefusedAndStopsTheSave()
    {
        DataGridView grid;
        FrmRadioFreq frm = OpenForm(out grid, null);
        Type(grid, 2, "98.5");
        string caption = null;
        // The warning blocks inside Type, so this timer, ticking in its message loop, records the
        // caption and closes the first modal form it finds.
        Timer closer = new Timer { Interval = 200 };
        closer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Modal)
                {
                    caption = f.Text;
                    f.Close();
                    break;
                }
            }
        };
        closer.Start();
        // App flags are globals shared with other tests, so the invalid-input flag is cleared
        // first to show this edit sets it.
        App.bInputInvalid = false;
        App.IsFocused = true;
        Type(grid, 2, "120.0");
        App.IsFocused = false;
        closer.Stop();
        Assert.Equal("98.5", grid.Rows[2].Cells[2].Value);
        // The preset keeps the earlier 98.5, so the refused value never reached the data.
        Assert.Equal(98.5, frm.GetRadioFreq().freqFM[2]);
        frm.Close();
        Assert.Equal("Warning", caption);
        Assert.True(App.bInputInvalid);
    }
}
