/*
 * Each test gets a fresh FrmMain and a temporary .cxf path named from a GUID; Dispose resets
 * App.showAdvancePara, disposes the main window and every open form, and deletes the file. Helpers
 * reach FrmMain's private handlers by reflection: Click raises the tree's node click, Type feeds
 * key presses one character at a time, and Call invokes methods such as saveFile, parseRadio and
 * deviceWrite. Tests that talk to the radio set RadioStandIn.ImagePath, open the serial port
 * singleton on RadioStandIn's port, and close it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELLALIN.Base;
using Xunit;

/// <summary>
/// The key, DTMF, DTMF contact, base info and advanced editors opened from the main window's tree
/// as a user opens them; what they hand back when closed goes through FrmMain's save path.
/// </summary>
public class EditorTests : IDisposable
{
    private readonly FrmMain main;
    /// <summary>
    /// A new GUID for each test instance, so no two tests share a file.
    /// </summary>
    private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cxf");

    public EditorTests()
    {
        App.rm = Strings.GetResourceManager();
        main = new FrmMain();
        main.Show();
    }

    public void Dispose()
    {
        // Reset so the next test's main window starts without the advanced node.
        App.showAdvancePara = false;
        main.Dispose();
        // The wait window of a write is a form of its own, hidden but still open.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        File.Delete(path);
    }

    private static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    private object Call(string method, params object[] args)
    {
        // An exception thrown inside the called method arrives wrapped in
        // TargetInvocationException.
        return typeof(FrmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args);
    }

    private void Click(string node)
    {
        TreeNode found = Find<TreeView>(main, "tvwParaList").Nodes.Find(node, true)[0];
        // A single left click at 0,0, with a null sender.
        Call("tvwParaList_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(found, MouseButtons.Left, 1, 0, 0));
    }

    private void Type(string keys)
    {
        foreach (char c in keys)
        {
            // Each character becomes its own key press, sent with main as sender.
            Call("FrmMain_KeyPress", main, new KeyPressEventArgs(c));
        }
    }

    private static void Leave(Control control)
    {
        typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Saves as File > Save does, then opens the file as File > Open does (import, then parseRadio).
    /// </summary>
    private RadioConfig SaveAndOpen()
    {
        Call("saveFile", path);
        RadioConfig radio = new CxfFile().importCXF(path);
        // parseRadio must accept the imported config, or the test fails here.
        Assert.True((bool)Call("parseRadio", radio));
        return radio;
    }

    /// <summary>
    /// Runs action and closes each message box it shows; returns their texts. Past five, the
    /// warnings stop pulling the focus back, which would warn again without end.
    /// </summary>
    private static List<string> Messages(Action action)
    {
        List<string> texts = new List<string>();
        Timer closer = new Timer { Interval = 100 };
        closer.Tick += delegate
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // Mono's message box keeps its text in a private field.
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
            // Recomputed on every tick, so it stays false until a sixth text is collected.
            App.IsFocused = texts.Count > 5;
        };
        closer.Start();
        try
        {
            action();
        }
        finally
        {
            closer.Dispose();
            // Put back so the next test starts with the flag false.
            App.IsFocused = false;
        }
        return texts;
    }

    [Fact]
    public void KeysChangedInTheEditorAreSavedAndShownAgain()
    {
        Click("nodKeyswitch");
        FrmKeyswitch keys = FrmKeyswitch.GetFrmKeyswitch();
        Find<ComboBox>(keys, "cmbKey1ShortPress").SelectedIndex = 4;
        Find<ComboBox>(keys, "cmbKey2LongPress").SelectedIndex = 0;
        keys.Close();

        KeySwitchForm back = SaveAndOpen().gsKeySwitch;
        // 4 and 0 are the indexes set above; 8 and 1 are the untouched values of key 1 long and
        // key 2 short.
        Assert.Equal(new[] { 4, 8, 1, 0 }, new[] { back.Key1Short, back.Key1Long, back.Key2Short, back.Key2Long });
        Click("nodKeyswitch");
        // Reopening the editor shows the saved value again.
        Assert.Equal(4, Find<ComboBox>(FrmKeyswitch.GetFrmKeyswitch(), "cmbKey1ShortPress").SelectedIndex);
    }

    [Fact]
    public void DtmfGroupNoneIsWrittenAsZeroAndReadBackAsNoneThroughAFile()
    {
        string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
        // The image file is given to RadioStandIn before the port opens on its name, the only name
        // Open accepts.
        RadioStandIn.ImagePath = image;
        RadioSerialPort port = RadioSerialPort.getSerialPort();
        port.serialPort.PortName = RadioStandIn.PortName;
        port.serialPort.Open();
        try
        {
            // Opening shows no warning about the fields before they are filled.
            Assert.Empty(Messages(() => Click("nodDTMFSetting")));
            FrmDTMFSetting form = FrmDTMFSetting.GetFrmDTMFSetting();
            // Index 0 is the no-group entry.
            Find<ComboBox>(form, "cmbGroupNo").SelectedIndex = 0;
            TextBox local = Find<TextBox>(form, "txtLocalDTMFNo");
            local.Text = "456";
            Leave(local);
            form.Close();

            // The write must show exactly one message, the success text.
            Assert.Equal(new[] { App.rm.GetString("FrmMain_ParaWriteSuccess") }, Messages(() => Call("deviceWrite")));
            // The 72 bytes read at 0x0ED0 are the block that decodeDTMFSettingAndCommSetting
            // decodes below; byte 2 holds the group.
            byte[] block = File.ReadAllBytes(image).Skip(0x0ED0).Take(72).ToArray();
            Assert.Equal(0, block[2]);

            DTMFSettingForm read;
            CommSettingForm cs = new CommSettingForm();
            // The decoder fills a CommSettingForm too, passed by ref.
            RadioHelper.decodeDTMFSettingAndCommSetting(block, out read, ref cs);
            // Loads the decoded settings into the main window, so the following save writes them.
            main.setDTMFSetting(read);
            DTMFSettingForm back = SaveAndOpen().gsDTMFSetting;
            // No group comes back as an empty string, shown again as combo index 0.
            Assert.Equal(string.Empty, back.GroupNo);
            Assert.Equal("456", back.txtLocalDTMFNo);
            Click("nodDTMFSetting");
            Assert.Equal(0, Find<ComboBox>(FrmDTMFSetting.GetFrmDTMFSetting(), "cmbGroupNo").SelectedIndex);
        }
        finally
        {
            // In finally, so the port is closed and the image deleted even when an assert fails.
            port.ClosePort(1);
            File.Delete(image);
        }
    }

    [Theory]
    [InlineData(0x00, "")]
    [InlineData(0xFF, "#")]
    [InlineData('A', "A")]
    public void TheGroupByteDecodesToNoneErasedDefaultOrItsCharacter(int stored, string group)
    {
        // Only byte 2 varies: 0 decodes to an empty group, 0xFF to '#', any other value to its own
        // character.
        byte[] block = Enumerable.Repeat((byte)0, 72).ToArray();
        block[2] = (byte)stored;
        DTMFSettingForm dtmf;
        CommSettingForm cs = new CommSettingForm();
        RadioHelper.decodeDTMFSettingAndCommSetting(block, out dtmf, ref cs);
        Assert.Equal(group, dtmf.GroupNo);
    }

    [Fact]
    public void DtmfCodesOfAWrongLengthOrCharacterAreRefused()
    {
        Messages(() => Click("nodDTMFSetting"));
        FrmDTMFSetting form = FrmDTMFSetting.GetFrmDTMFSetting();
        TextBox local = Find<TextBox>(form, "txtLocalDTMFNo");
        TextBox kill = Find<TextBox>(form, "txtKillNo");
        // Each tuple holds the box, the text typed into it, and the resource key of the one
        // warning expected.
        foreach (Tuple<TextBox, string, string> typed in new[]
        {
            Tuple.Create(local, "12", "FrmDTMFSetting_LDTMFCodeLen"),
            Tuple.Create(local, "1E3", "FrmDTMFSetting_LDTMFCodeLegality"),
            Tuple.Create(local, "#12", "FrmDTMFSetting_LDTMFCodeWithGrpCode"),
            Tuple.Create(kill, "1234", "FrmDTMFSetting_KillCodeLen"),
            Tuple.Create(kill, "9DCBA", "FrmDTMFSetting_KillCodeWithReviveCode"),
        })
        {
            string kept = typed.Item1.Text;
            typed.Item1.Text = typed.Item2;
            Assert.Equal(new[] { App.rm.GetString(typed.Item3) }, Messages(() => Leave(typed.Item1)));
            // Put back, or the focus the warning returns to this box would warn about it again.
            typed.Item1.Text = kept;
        }
        // After each refusal and restore, the settings still hold the values the boxes had before,
        // never the refused text.
        Assert.Equal("123", form.GetDTMFSetting().txtLocalDTMFNo);
        Assert.Equal("ABCD9", form.GetDTMFSetting().txtKillNo);

        MethodInfo check = typeof(FrmContactDTMF).GetMethod("checkValue", BindingFlags.NonPublic | BindingFlags.Instance);
        FrmContactDTMF contacts = FrmContactDTMF.GetFrmContactDTMF();
        // checkValue takes a name and a code: "1#D" passes, "12" is too short, "1E3" has a
        // character outside the DTMF set.
        Assert.True((bool)check.Invoke(contacts, new object[] { "张三", "1#D" }));
        Assert.False((bool)check.Invoke(contacts, new object[] { "张三", "12" }));
        Assert.False((bool)check.Invoke(contacts, new object[] { "张三", "1E3" }));
        // A name with any single-byte character is refused.
        Assert.False((bool)check.Invoke(contacts, new object[] { "张a", "123" }));
        contacts.Dispose();
    }

    [Fact]
    public void EditsAfterASettingTheControlsRefuseAreStillKept()
    {
        Messages(() => Click("nodDTMFSetting"));
        FrmDTMFSetting form = FrmDTMFSetting.GetFrmDTMFSetting();
        // A reset time past the control's 60 s stops the filling part way.
        form.SetDTMFSetting(new DTMFSettingForm { nudResetTimeLen = 61 });
        // A later control still takes its edit, and GetDTMFSetting returns it.
        Find<NumericUpDown>(form, "nudBeforehandTime").Value = 500;
        Assert.Equal(500m, form.GetDTMFSetting().nudBeforehandTime);
    }

    [Fact]
    public void ContactTypedInTheGridIsSavedAndReadBackAndAWrongCodeIsRefused()
    {
        Click("nodContactDTMF");
        FrmContactDTMF form = FrmContactDTMF.GetFrmContactDTMF();
        DataGridView grid = Find<DataGridView>(form, "dgvContact");
        // Selects a cell, begins editing, sets the editor's text and commits it; returns the
        // messages the commit showed.
        Func<int, int, string, List<string>> edit = (row, column, text) => Messages(() =>
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        });
        // Column 1 holds the name, column 2 the code.
        edit(0, 1, "张三");
        Assert.Empty(edit(0, 2, "123"));
        edit(1, 1, "李四");
        // The two-digit code is refused, so the second contact is never stored, which is why a
        // single contact comes back from the file.
        Assert.Equal(new[] { App.rm.GetString("FrmContactDTMF_DTMFCodeLen") }, edit(1, 2, "12"));
        form.Close();

        ContactDTMFForm contact = Assert.Single(SaveAndOpen().listContactDTMF);
        Assert.Equal("张三", contact.DTMFName);
        Assert.Equal("123", contact.DTMFCode);
        Click("nodContactDTMF");
        Assert.Equal("张三", Find<DataGridView>(FrmContactDTMF.GetFrmContactDTMF(), "dgvContact").Rows[0].Cells[1].Value);
    }

    [Fact]
    public void BaseInfoShowsTheVersionsOfTheHandshake()
    {
        RadioStandIn.ImagePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
        RadioSerialPort port = RadioSerialPort.getSerialPort();
        port.serialPort.PortName = RadioStandIn.PortName;
        port.serialPort.Open();
        try
        {
            // True once the handshake over the opened port succeeds.
            Assert.True(RadioHelper.serialPortSendConnect(0));
        }
        finally
        {
            port.ClosePort(1);
        }
        // The decoder hands the versions to the window through BeginInvoke.
        Application.DoEvents();
        Click("nodBaseInfo");
        FrmBaseInfo info = FrmBaseInfo.getFrmBaseInfo();
        // Each label is its resource prefix followed by the version the handshake reported.
        Assert.Equal(App.rm.GetString("FrmBaseInfo_SoftVer") + "V1.00", Find<Label>(info, "lblSWVer").Text);
        Assert.Equal(App.rm.GetString("FrmBaseInfo_HardVer") + "1.0", Find<Label>(info, "lblHWVer").Text);
    }

    [Fact]
    public void AdvancedParametersChangedInTheEditorAreKeptByAFile()
    {
        // This typed sequence shows the advanced node, as the test below also checks.
        Type("qs975gcms");
        Click("nodAdvance");
        FrmAdvancePara form = FrmAdvancePara.GetFrmAdvancePara();
        Find<ComboBox>(form, "cmb200MTxFlag").SelectedIndex = 1;
        Find<ComboBox>(form, "cmbLimitFreqFlag").SelectedIndex = 2;
        Find<CheckBox>(form, "chkProhit350M").Checked = true;
        form.Close();

        AdvanceParaForm back = SaveAndOpen().gsAdvance;
        // i350MTxFlag and i500MTxFlag were not touched here and come back as 1 and 0.
        Assert.Equal(new[] { 1, 1, 0, 2 }, new[] { back.i200MTxFlag, back.i350MTxFlag, back.i500MTxFlag, back.iLimitFreqFlag });
        Assert.True(back.bProhit350M);
        Assert.False(back.bProhitChanEncrypt);
        Click("nodAdvance");
        Assert.Equal(2, Find<ComboBox>(FrmAdvancePara.GetFrmAdvancePara(), "cmbLimitFreqFlag").SelectedIndex);
    }

    [Fact]
    public void TypedSequencesShowAndHideTheAdvancedNode()
    {
        TreeNode root = Find<TreeView>(main, "tvwParaList").Nodes["nodRoot"];
        // The same sequence with one extra character in the middle shows nothing.
        Type("qs975xgcms");
        Assert.Null(root.Nodes["nodAdvance"]);
        Type("qs975gcms");
        Assert.NotNull(root.Nodes["nodAdvance"]);
        Assert.True(App.showAdvancePara);
        Click("nodAdvance");
        // This sequence removes the node, clears the flag and closes the advanced editor opened
        // just before.
        Type("rmgcms");
        Assert.Null(root.Nodes["nodAdvance"]);
        Assert.False(App.showAdvancePara);
        Assert.False(FrmAdvancePara.IsFrmAdvanceParaOpen());
    }
}
