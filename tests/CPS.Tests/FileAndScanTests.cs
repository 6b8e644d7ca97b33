/*
 * The tests drive the main window the way the user would, by calling its private handlers and
 * fields through reflection. They then check the configuration after a save to a temp .cxf file
 * and a reopen, or after the range checks, scan-list edits and device writes. MainUi holds the
 * shared steps: build and show the window with the resource manager set, reach private members,
 * click tree nodes and toolbar buttons, and answer modal dialogs with a timer that ticks inside
 * each dialog's own message loop. The tests that use a window close it, and every form still open,
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELLALIN.Base;
using PELLALIN2;
using Xunit;

/// <summary>
/// What the tests of the main window's jobs share: the window, its private members, its tree.
/// </summary>
internal static class MainUi
{
    /// <summary>
    /// The window is built only after App.rm, a static shared by all tests, is set, so its text
    /// lookups work whichever test runs first.
    /// </summary>
    public static FrmMain Open()
    {
        App.rm = Strings.GetResourceManager();
        FrmMain frm = new FrmMain();
        // Show, not just construction, runs the load handler that builds the parameter tree
        // ClickNode searches.
        frm.Show();
        return frm;
    }

    /// <summary>
    /// Disposes the window and whatever it left open (the wait window, closed dialogs), so a later
    /// test finds no stray forms.
    /// </summary>
    public static void Close(FrmMain frm)
    {
        frm.Dispose();
        // OpenForms is copied first because disposing a form removes it from that collection, and
        // enumerating it while it changes would throw.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
        {
            form.Dispose();
        }
    }

    /// <summary>
    /// Looks up a private instance method by name alone. A wrong name gives null and so a
    /// NullReferenceException, and an overloaded name throws AmbiguousMatchException. An exception
    /// thrown by the method arrives wrapped in TargetInvocationException, and ref arguments are
    /// written back into args.
    /// </summary>
    public static object Call(object target, string name, params object[] args)
    {
        return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
    }

    /// <summary>
    /// GetField with NonPublic only sees fields declared on the target's own runtime type, not
    /// private fields of its base classes. The cast throws InvalidCastException when T does not
    /// match the stored value.
    /// </summary>
    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }

    /// <summary>
    /// Tests read this again after OpenFile instead of keeping an earlier reference, since the
    /// reopened values are expected through it.
    /// </summary>
    public static RadioConfig Radio(FrmMain frm)
    {
        return Field<RadioConfig>(frm, "gRadioConfig");
    }

    /// <summary>
    /// Clicks a node of the parameter tree as the user does.
    /// </summary>
    public static void ClickNode(FrmMain frm, string name)
    {
        // Find with true searches every level of the tree by node Name; [0] throws when no node
        // has that name, for example one removed at load.
        TreeNode node = Field<TreeView>(frm, "tvwParaList").Nodes.Find(name, true)[0];
        // The handler is called directly with sender null; the clicked node travels in the event
        // args as a left single click.
        Call(frm, "tvwParaList_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Returns the first descendant with that name at any depth; it throws on no match and on a
        // control of another type.
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static void Press(Form form, string button)
    {
        // Items[button] looks the item up by Name; PerformClick raises Click as a user press
        // would, and an unknown name gives null.
        Find<ToolStrip>(form, "tolOperation").Items[button].PerformClick();
    }

    /// <summary>
    /// Runs act on the form of that type once it shows; a modal dialog runs its own message loop,
    /// which turns this timer. Any modal form still open after 5 s is closed so a test fails
    /// instead of hanging.
    /// </summary>
    public static void WhenShown(string typeName, Action<Form> act)
    {
        // This is the Windows Forms timer, so Tick runs on the UI thread. WhenShown must be called
        // before the call that opens the dialog, because that call blocks until the dialog closes.
        Timer timer = new Timer();
        timer.Interval = 50;
        // Each WhenShown call gets its own counter, captured by the lambda, so several watchers
        // can run at once.
        int ticks = 0;
        timer.Tick += (s, e) =>
        {
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            // Matching is by short type name and only on visible forms, so a form created but not
            // yet shown is picked up on a later tick.
            Form form = open.FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
            // Because of the short-circuit, ++ticks only runs while nothing matched. If the form
            // appears on the third tick, ticks stays 2; with no match, tick 101 gives up.
            if (form != null || ++ticks > 100)
            {
                // Stopping before act keeps this Tick from firing again inside any message loop
                // that act starts.
                timer.Stop();
                if (form != null)
                {
                    act(form);
                }
                // The sweep uses the snapshot taken before act. An empty act, as in box => { },
                // still dismisses the matched modal form here, while forms that act itself opened
                // are not in the snapshot.
                foreach (Form f in open.Where(f => f.Modal && !f.IsDisposed))
                {
                    f.Close();
                }
            }
        };
        timer.Start();
    }

    /// <summary>
    /// Starts from the default channel RadioHelper.fillChannel builds and sets the same receive and
    /// transmit frequency, in MHz as the asserts compare it.
    /// </summary>
    public static ChannelForm Channel(string name, double freq)
    {
        ChannelForm ch = RadioHelper.fillChannel(0, 4);
        ch.ChanName = name;
        ch.dRxFreq = freq;
        ch.dTxFreq = freq;
        return ch;
    }

    /// <summary>
    /// File > Open after the dialog: the import and the checks fileOpen runs, then the refresh of
    /// the open editors.
    /// </summary>
    public static void OpenFile(FrmMain frm, string path)
    {
        // parseRadio runs the range checks tested below (ParaCommParse and the others) and must
        // return true. The clamped values are then read back through Radio(frm).
        RadioConfig radio = new CxfFile().importCXF(path);
        Assert.True((bool)Call(frm, "parseRadio", radio));
        Call(frm, "UpdateChildForms", radio);
    }

    public static string TempFile(string name)
    {
        // Names are fixed, so a file left by an earlier run is overwritten or read again; tests
        // that depend on a fresh file delete it before saving.
        return Path.Combine(Path.GetTempPath(), name);
    }
}

public class FileAndScanTests
{
    [Fact]
    public void SaveThenOpenKeepsTheConfigurationAndClampsWhatIsOutOfRange()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            RadioConfig radio = MainUi.Radio(frm);
            ChannelForm ch = MainUi.Channel("CH4", 145.5);
            // 9 is out of range and comes back as 2. The code time of 5000 is above 1000 and comes
            // back as 100, while VOX level 7 is kept.
            ch.TxPowerLevel = 9;
            // Index 3 is the fourth memory slot, hence the name CH4.
            radio.listChannelMR[3] = ch;
            radio.gsCommSetting.iVoxLevel = 7;
            radio.gsDTMFSetting.nudCodeTime = 5000;
            string path = MainUi.TempFile("ed1-save.cxf");
            // Deleting first means a save that writes nothing makes the import fail instead of
            // reading an older file.
            File.Delete(path);
            MainUi.Call(frm, "saveFile", path);

            MainUi.OpenFile(frm, path);
            radio = MainUi.Radio(frm);
            // Of the 200 memory slots only index 3 is valid, so the window starts with no other
            // valid channel and the round trip adds none.
            Assert.Equal(new[] { 3 }, Enumerable.Range(0, 200).Where(i => radio.listChannelMR[i].isChanlValid));
            Assert.Equal("CH4", radio.listChannelMR[3].ChanName);
            Assert.Equal(145.5, radio.listChannelMR[3].dRxFreq);
            Assert.Equal(2, radio.listChannelMR[3].TxPowerLevel);
            Assert.Equal(7, radio.gsCommSetting.iVoxLevel);
            // Decimal because nudCodeTime is compared as a decimal value: 5000 was out of range
            // and was replaced by 100.
            Assert.Equal(100m, radio.gsDTMFSetting.nudCodeTime);
        }
        finally
        {
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void AFileThatFailsToOpenDoesNotBecomeTheTargetOfAPlainSave()
    {
        FrmMain frm = MainUi.Open();
        // The path is set before try so finally can delete it even if the open fails.
        string path = MainUi.TempFile("ed1-broken.cxf");
        try
        {
            // Text that is no configuration, so the import fails.
            File.WriteAllText(path, "not a configuration");
            // The dialog is fetched before fileOpen so the watcher can reach its private controls
            // and the test can read FileName afterwards.
            OpenFileDialog dialog = MainUi.Field<OpenFileDialog>(frm, "dlgOpenFile");
            MainUi.WhenShown("DialogForm", form =>
            {
                // Mono's file dialog: type the name and press Open.
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            });
            // A second watcher runs alongside the first and closes the error message box through
            // the modal sweep; its act is empty.
            MainUi.WhenShown("MessageBoxForm", box => { });
            MainUi.Call(frm, "fileOpen");
            // The dialog still holds the path, so only the window's own state decides what a plain
            // Save does next.
            Assert.Equal(path, dialog.FileName);

            // Save then asks for a name (closed here) instead of writing over the file.
            MainUi.WhenShown("DialogForm", form => { });
            // The save dialog this handler opens is closed unanswered by the watcher above, so
            // nothing may be written.
            MainUi.Call(frm, "mitFileSave_Click", null, EventArgs.Empty);
            // Unchanged text shows the broken file was not overwritten.
            Assert.Equal("not a configuration", File.ReadAllText(path));
        }
        finally
        {
            MainUi.Close(frm);
            File.Delete(path);
        }
    }

    [Fact]
    public void FrequenciesSavedUnderACommaLocaleOpenUnderAnother()
    {
        FrmMain frm = MainUi.Open();
        // The thread culture is saved for finally, because the culture changes below would
        // otherwise affect later tests on this thread.
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        try
        {
            MainUi.Radio(frm).listChannelMR[0] = MainUi.Channel("ONE", 145.5);
            MainUi.Radio(frm).gsRadioFreq.active[0] = true;
            MainUi.Radio(frm).gsRadioFreq.freqFM[0] = 101.7;
            string path = MainUi.TempFile("ed1-locale.cxf");
            // Under de-DE the decimal separator is a comma, so 145.5 would be written as 145,5 if
            // saveFile formatted with the current culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            MainUi.Call(frm, "saveFile", path);
            // Opening under en-US, with a point separator, would misread or reject a
            // comma-formatted frequency.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            MainUi.OpenFile(frm, path);
            Assert.Equal(145.5, MainUi.Radio(frm).listChannelMR[0].dRxFreq);
            Assert.Equal(101.7, MainUi.Radio(frm).gsRadioFreq.freqFM[0]);
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void ParaCommParseReplacesOnlyOutOfRangeSettings()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            // The argument goes in an array because Invoke writes ref results back into it, which
            // is why the result is taken from args[0] and not from the initializer.
            object[] args = { new CommSettingForm { inudPressTime = 11, iPowerSave = -1, iBackLight = 6, iFastCallChannel = 200, iLanguage = 2, iToneClearFlag = 11, iVoxLevel = 9, iSQLLevel = 0, iOverTone = 2 } };
            Assert.True((bool)MainUi.Call(frm, "ParaCommParse", args));
            CommSettingForm cs = (CommSettingForm)args[0];
            // Trace: press time 11 becomes 2, power save -1 becomes 4, backlight 6 becomes 5,
            // fast-call channel 200 becomes -1, language 2 becomes 1 and tone clear 11 becomes 0.
            // Decimal elements let the decimal and int fields share one array.
            Assert.Equal(new decimal[] { 2, 4, 5, -1, 1, 0 }, new decimal[] { cs.inudPressTime, cs.iPowerSave, cs.iBackLight, cs.iFastCallChannel, cs.iLanguage, cs.iToneClearFlag });
            // VOX 9, squelch 0 and overtone 2 are in range and stay as set.
            Assert.Equal(new[] { 9, 0, 2 }, new[] { cs.iVoxLevel, cs.iSQLLevel, cs.iOverTone });

            // 199, 10, 4 and 5 are the top values kept, one below the 200, 11, 5 and 6 that were
            // replaced above.
            args[0] = new CommSettingForm { iFastCallChannel = 199, inudPressTime = 10, iPowerSave = 4, iBackLight = 5 };
            MainUi.Call(frm, "ParaCommParse", args);
            cs = (CommSettingForm)args[0];
            Assert.Equal(new decimal[] { 199, 10, 4, 5 }, new decimal[] { cs.iFastCallChannel, cs.inudPressTime, cs.iPowerSave, cs.iBackLight });
        }
        finally
        {
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void ParaChanParseChecksEachToneAgainstTheTableOfItsType()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            ChannelForm ch = MainUi.Channel("A", 145.5);
            ch.TxToneType = 1;
            // One past the last CTCSS index, so it is replaced by 0.
            ch.TxTone = App.sToneCTCSSArray.Length;
            ch.RxToneType = 2;
            // The last DCS index is valid for receive tone type 2, so it is kept.
            ch.RxTone = App.sToneDTCSCodeArray.Length - 1;
            ch.FreqStep = App.sFreqStepArray.Length;
            ch.BandWidth = 2;
            ch.PTTId = 4;
            ch.Encypt = 10;
            object[] args = { ch };
            Assert.True((bool)MainUi.Call(frm, "ParaChanParse", args));
            ch = (ChannelForm)args[0];
            // Frequency step past its table becomes 5, bandwidth 2 and PTT ID 4 become 0, and
            // encryption 10 is kept.
            Assert.Equal(new[] { 0, App.sToneDTCSCodeArray.Length - 1, 5, 0, 0, 10 }, new[] { ch.TxTone, ch.RxTone, ch.FreqStep, ch.BandWidth, ch.PTTId, ch.Encypt });

            // A tone type out of range becomes 0 (off); a CTCSS index past the DCS table is kept.
            ch.TxToneType = 4;
            ch.RxToneType = 1;
            ch.RxTone = App.sToneCTCSSArray.Length - 1;
            // ch was taken out of args, so the edited value goes back in before the next call.
            args[0] = ch;
            MainUi.Call(frm, "ParaChanParse", args);
            ch = (ChannelForm)args[0];
            Assert.Equal(new[] { 0, 1, App.sToneCTCSSArray.Length - 1 }, new[] { ch.TxToneType, ch.RxToneType, ch.RxTone });
        }
        finally
        {
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void ParaDTMFParseKeepsTimesWithin30To1000AndTheResetTimeWithin5To60()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            // Trace: reset time 4 becomes 5, decode response 4 becomes 0 and side tone -1 becomes
            // 1. The beforehand time of 29 becomes 300, 30 and 1000 are kept, and the code time of
            // 1001 and the interval of 0 become 100.
            object[] args = { new DTMFSettingForm { nudResetTimeLen = 4, DecodeRsp = 4, iSideTone = -1, nudBeforehandTime = 29, nudFirstCodeTime = 30, nudStarCodeTime = 1000, nudCodeTime = 1001, nudCodeInterval = 0 } };
            Assert.True((bool)MainUi.Call(frm, "ParaDTMFParse", args));
            DTMFSettingForm ds = (DTMFSettingForm)args[0];
            Assert.Equal(new[] { 5, 0, 1 }, new[] { ds.nudResetTimeLen, ds.DecodeRsp, ds.iSideTone });
            Assert.Equal(new decimal[] { 300, 30, 1000, 100, 100 }, new[] { ds.nudBeforehandTime, ds.nudFirstCodeTime, ds.nudStarCodeTime, ds.nudCodeTime, ds.nudCodeInterval });

            // Upper edges: a reset time of 60, a decode response of 3 and a beforehand time of
            // 1000 are all kept.
            args[0] = new DTMFSettingForm { nudResetTimeLen = 60, DecodeRsp = 3, nudBeforehandTime = 1000, nudFirstCodeTime = 30, nudStarCodeTime = 30, nudCodeTime = 30, nudCodeInterval = 30 };
            MainUi.Call(frm, "ParaDTMFParse", args);
            ds = (DTMFSettingForm)args[0];
            Assert.Equal(new[] { 60, 3 }, new[] { ds.nudResetTimeLen, ds.DecodeRsp });
            Assert.Equal(1000m, ds.nudBeforehandTime);
        }
        finally
        {
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void ScanListWithThreeChannelsAndAPriorityChannelIsSavedAndReopened()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            RadioConfig radio = MainUi.Radio(frm);
            // Channels 0, 1 and 4 become the ones the scan list dialog offers.
            radio.listChannelMR[0] = MainUi.Channel("ONE", 145.5);
            radio.listChannelMR[1] = MainUi.Channel("TWO", 146.5);
            radio.listChannelMR[4] = MainUi.Channel("FIVE", 435.025);
            MainUi.ClickNode(frm, "nodScan");
            FrmScanLists lists = FrmScanLists.GetFrmScanLists();
            DataGridView grid = MainUi.Find<DataGridView>(lists, "dgvChannels");

            // Edit the second list: add every channel, FIVE as priority channel 1.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            // Registered before tbnEdit, since that button opens FrmScanList modally and blocks.
            MainUi.WhenShown("FrmScanList", dlg =>
            {
                for (int i = 0; i < 3; i++)
                {
                    // Index 0 is taken on each pass; all three channels end in the list (see the
                    // check of 0, 1 and 4 below), so each add leaves the next channel at the top.
                    MainUi.Find<ListBox>(dlg, "lstUsed").SelectedIndex = 0;
                    MainUi.Find<Button>(dlg, "btnAdd").PerformClick();
                }
                MainUi.Find<CheckBox>(dlg, "chkPriScanChanEnable").Checked = true;
                // Index 2 picks the third member, FIVE, which comes back as channel index 4.
                MainUi.Find<ComboBox>(dlg, "cmbPriChannel1").SelectedIndex = 2;
                MainUi.Find<Button>(dlg, "btnOK").PerformClick();
            });
            MainUi.Press(lists, "tbnEdit");
            // Marks the current row, the second list, as the default, which reopens as
            // DefaultListIndex 1 with the Yes text.
            MainUi.Press(lists, "tbnDefault");
            Assert.Equal("FIVE", grid.Rows[1].Cells[4].Value);
            // The first list stays empty, which a save with the editor open reads as such.
            Assert.Empty(lists.GetRowScanItem(0).ChanIndexes);

            string path = MainUi.TempFile("ed1-scan.cxf");
            File.Delete(path);
            MainUi.Call(frm, "saveFile", path);
            lists.Close();
            // Once the editor is closed, the live configuration holds the new list.
            Assert.Equal(new[] { 0, 1, 4 }, MainUi.Radio(frm).listScan[1].ChanIndexes);

            MainUi.OpenFile(frm, path);
            radio = MainUi.Radio(frm);
            Assert.Equal(1, radio.DefaultListIndex);
            Assert.Empty(radio.listScan[0].ChanIndexes);
            ScanItemForm list2 = radio.listScan[1];
            Assert.Equal(new[] { 0, 1, 4 }, list2.ChanIndexes);
            Assert.True(list2.PriScanChanEnable);
            // -1 is what an unset second priority channel reads as.
            Assert.Equal(new[] { 4, -1 }, new[] { list2.PriChannel1, list2.PriChannel2 });

            MainUi.ClickNode(frm, "nodScan");
            lists = FrmScanLists.GetFrmScanLists();
            grid = MainUi.Find<DataGridView>(lists, "dgvChannels");
            // The editor is opened again, and its grid must show the reloaded file.
            Assert.Equal("FIVE", grid.Rows[1].Cells[4].Value);
            // Compared with the localized Yes text rather than a literal, so it holds under any UI
            // culture.
            Assert.Equal(App.rm.GetString("FrmScanLists_Yes"), grid.Rows[1].Cells["clnDefaultList"].Value);
            Assert.Equal(new[] { 0, 1, 4 }, lists.GetRowScanItem(1).ChanIndexes);
        }
        finally
        {
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void DecodeListScanPutsBit7InList1Bit6InList2AndKeepsTheLowNibble()
    {
        Dictionary<int, int> dict = new Dictionary<int, int>();
        List<ScanItemForm> lists = new List<ScanItemForm> { RadioHelper.CreateScanItem(0), RadioHelper.CreateScanItem(1) };
        // The decoder keys its entries from this index: five bytes fill keys 128 to 132, and the
        // lists record those indexes.
        App.ichanlIndex = 128;
        // Trace: 0x82 has bit 7 and stores 2 with list 1; 0x40 has bit 6 and stores 0 with list 2;
        // 0xC1 stores 1 in both lists. 0xFF and 0x0F are stored whole and join no list.
        RadioHelper.decodeListScan(new byte[] { 0x82, 0x40, 0xC1, 0xFF, 0x0F }, ref dict, ref lists);
        Assert.Equal(new[] { 2, 0, 1, 0xFF, 0x0F }, Enumerable.Range(128, 5).Select(i => dict[i]));
        Assert.Equal(new[] { 128, 130 }, lists[0].ChanIndexes);
        Assert.Equal(new[] { 129, 130 }, lists[1].ChanIndexes);
    }

    [Fact]
    public void DeviceWritePacksScanMembersIntoTheFlagBytesAndReadBringsTheListsBack()
    {
        RadioStandIn.ImagePath = MainUi.TempFile(Guid.NewGuid().ToString("N") + ".bin");
        FrmMain frm = MainUi.Open();
        RadioSerialPort port = RadioSerialPort.getSerialPort();
        try
        {
            port.serialPort.PortName = RadioStandIn.PortName;
            port.serialPort.Open();
            RadioConfig radio = MainUi.Radio(frm);
            radio.listChannelMR[0] = MainUi.Channel("ONE", 145.5);
            radio.listChannelMR[1] = MainUi.Channel("TWO", 146.5);
            radio.listChannelMR[4] = MainUi.Channel("FIVE", 435.025);
            radio.listScan[0].ChanIndexes.AddRange(new[] { 0, 4 });
            radio.listScan[1].ChanIndexes.AddRange(new[] { 1, 4 });
            string title = null;
            // The caption of the final message box must be the Info title, not an error one.
            MainUi.WhenShown("MessageBoxForm", box => title = box.Text);
            MainUi.Call(frm, "deviceWrite");
            Assert.Equal(App.rm.GetString("DialogTitle_Info"), title);

            // Bit 7 list 1, bit 6 list 2, low nibble the band (0x0F: no channel).
            int vhf = RadioHelper.dfreqToNum(145.5);
            int uhf = RadioHelper.dfreqToNum(435.025);
            // The five flag bytes for channels 0 to 4 are read straight from the image at offset
            // 0x0D60.
            byte[] flags = File.ReadAllBytes(RadioStandIn.ImagePath).Skip(0x0D60).Take(5).ToArray();
            // Channel 0 is only in list 1 (0x80), channel 1 only in list 2 (0x40), channels 2 and
            // 3 are empty (0x0F), and channel 4 is in both lists (0xC0).
            Assert.Equal(new[] { 0x80 | vhf, 0x40 | vhf, 0x0F, 0x0F, 0xC0 | uhf }, flags.Select(b => (int)b));

            MainUi.WhenShown("MessageBoxForm", box => title = box.Text);
            MainUi.Call(frm, "OnDeviceRead");
            Assert.Equal(new[] { 0, 4 }, MainUi.Radio(frm).listScan[0].ChanIndexes);
            Assert.Equal(new[] { 1, 4 }, MainUi.Radio(frm).listScan[1].ChanIndexes);
        }
        finally
        {
            // The port is closed before the image file is deleted.
            port.ClosePort(1);
            MainUi.Close(frm);
            File.Delete(RadioStandIn.ImagePath);
        }
    }

    [Fact]
    public void MRGridEditDeleteUpAndDownShowInTheGridAndSurviveSaveAndOpen()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            RadioConfig radio = MainUi.Radio(frm);
            radio.listChannelMR[0] = MainUi.Channel("ONE", 145.5);
            radio.listChannelMR[1] = MainUi.Channel("TWO", 146.5);
            radio.listChannelMR[4] = MainUi.Channel("FIVE", 435.025);
            MainUi.ClickNode(frm, "nodChannelMR");
            FrmChannelMRs mrs = FrmChannelMRs.getFrmChannelMRs();
            DataGridView grid = MainUi.Find<DataGridView>(mrs, "dgvChannels");

            grid.CurrentCell = grid.Rows[0].Cells[0];
            // Moving row 0 down swaps ONE and TWO: TWO is now row 0 and ONE row 1.
            MainUi.Press(mrs, "tbnDown");
            grid.CurrentCell = grid.Rows[4].Cells[0];
            // FIVE moves up from row 4 to row 3.
            MainUi.Press(mrs, "tbnUp");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            MainUi.WhenShown("MessageBoxForm", box => box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
            // Deletes TWO from row 0; the watcher confirms the message box with its OK button.
            MainUi.Press(mrs, "tbnDelete");
            grid.CurrentCell = grid.Rows[5].Cells[0];
            MainUi.WhenShown("FrmChannelAnalog", dlg =>
            {
                MainUi.Find<TextBox>(dlg, "txtChanName").Text = "SIX";
                MainUi.Find<Button>(dlg, "btnOK").PerformClick();
            });
            // Row 5 was empty, and the edit dialog names it SIX.
            MainUi.Press(mrs, "tbnEdit");
            string[] expected = { null, "ONE", null, "FIVE", null, "SIX" };
            Assert.Equal(expected, Enumerable.Range(0, 6).Select(i => (string)grid.Rows[i].Cells[1].Value));
            // The number column stays 1 to 200 after the moves, so numbers belong to rows, not to
            // channels.
            Assert.Equal(Enumerable.Range(1, 200), grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));

            string path = MainUi.TempFile("ed1-mr.cxf");
            File.Delete(path);
            MainUi.Call(frm, "saveFile", path);
            MainUi.OpenFile(frm, path);
            // The same grid object shows the reloaded file, because UpdateChildForms refreshed the
            // open editor.
            Assert.Equal(expected, Enumerable.Range(0, 6).Select(i => (string)grid.Rows[i].Cells[1].Value));
            Assert.Equal(new[] { 1, 3, 5 }, Enumerable.Range(0, 200).Where(i => MainUi.Radio(frm).listChannelMR[i].isChanlValid));
            // FIVE's frequency followed it to index 3.
            Assert.Equal(435.025, MainUi.Radio(frm).listChannelMR[3].dRxFreq);
        }
        finally
        {
            MainUi.Close(frm);
        }
    }
}
