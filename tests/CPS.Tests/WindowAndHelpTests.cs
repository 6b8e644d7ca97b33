using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELLALIN.Base;
using PELLALIN2;
using Xunit;

public class WindowAndHelpTests
{
    /// <summary>
    /// Looks up the menu item field by name on the form and clicks it, so the test runs the same
    /// handler a user's click would.
    /// </summary>
    private static void Menu(FrmMain frm, string item)
    {
        MainUi.Field<ToolStripMenuItem>(frm, item).PerformClick();
    }

    [Fact]
    public void TileCascadeAndCloseAllArrangeTheEditorsAndCloseAllKeepsTheirEdits()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            MainUi.Radio(frm).listChannelMR[0] = MainUi.Channel("ONE", 145.5);
            MainUi.ClickNode(frm, "nodChannelMR");
            FrmChannelMRs mrs = FrmChannelMRs.getFrmChannelMRs();
            DataGridView grid = MainUi.Find<DataGridView>(mrs, "dgvChannels");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // With slot 0 selected, tbnDown moves the channel down one row in the grid; the
            // radio's list is only checked after close-all.
            MainUi.Press(mrs, "tbnDown");
            MainUi.ClickNode(frm, "nodScan");
            FrmScanLists lists = FrmScanLists.GetFrmScanLists();

            Menu(frm, "mitWindowTile");
            Assert.False(mrs.Bounds.IntersectsWith(lists.Bounds));
            Menu(frm, "mitWindowCascade");
            // Cascaded windows overlap but are offset from each other, so their bounds intersect
            // while their locations differ.
            Assert.True(mrs.Bounds.IntersectsWith(lists.Bounds));
            Assert.NotEqual(mrs.Location, lists.Location);

            Menu(frm, "mitWindowClear");
            Assert.Empty(frm.MdiChildren);
            Assert.False(FrmChannelMRs.isValidMRs() || FrmScanLists.FrmScanListsOpen());
            // The closed grid handed its rows back: the moved channel is now in slot 1.
            Assert.Equal("ONE", MainUi.Radio(frm).listChannelMR[1].ChanName);
            Assert.False(MainUi.Radio(frm).listChannelMR[0].isChanlValid);
        }
        finally
        {
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void AboutShowsTheProgramVersion()
    {
        FrmMain frm = MainUi.Open();
        try
        {
            string version = null;
            // The handler is registered before the click, so the label is read while FrmAbout is
            // shown.
            MainUi.WhenShown("FrmAbout", about => version = MainUi.Find<Label>(about, "lblVersion").Text);
            Menu(frm, "mitHelpAbout");
            Version v = typeof(FrmMain).Assembly.GetName().Version;
            Assert.Equal(App.rm.GetString("FrmAbout_Version") + "V" + v.ToString(3), version);
        }
        finally
        {
            MainUi.Close(frm);
        }
    }

    [Fact]
    public void DocumentationImagesPointIntoTheProgramFolderAndWebAddressesStay()
    {
        // The method alone: the constructor loads doc.htm from the test host's folder.
        object doc = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FrmDoc));
        GC.SuppressFinalize(doc);
        string page = "<img src=\"a.png\"><img src='img/a.png'><img src=\"http://host/a.png\"><p>a.png</p>";
        string shown = (string)typeof(FrmDoc).GetMethod("ReplaceImagePaths", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(doc, new object[] { page, "docs" });
        // Relative src values in double or single quotes get the folder prepended via
        // Path.Combine, while the http address and the bare paragraph text stay unchanged.
        Assert.Equal("<img src=\"" + Path.Combine("docs", "a.png") + "\"><img src='" + Path.Combine("docs", "img/a.png") + "'><img src=\"http://host/a.png\"><p>a.png</p>", shown);
    }

    [Fact]
    public void TrafficLogIsOpenedAtStartTakesTheSerialTrafficAndIsClosedWithTheWindow()
    {
        // Beside the program: under the test host, the host's folder.
        string log = Path.Combine(Application.StartupPath, "vscpsrun.log");
        // A fresh GUID marks where this run's entries begin, because the log may already hold text
        // from earlier runs.
        string marker = Guid.NewGuid().ToString();
        FrmMain frm = MainUi.Open();
        RadioSerialPort port = RadioSerialPort.getSerialPort();
        try
        {
            Assert.True(File.Exists(log));
            RadioHelper.logWrite("Test", marker);
            port.serialPort.PortName = RadioStandIn.PortName;
            port.serialPort.Open();
            Assert.True(RadioHelper.serialPortSendConnect(1));
            port.ClosePort(1);
            // Calls the closing handler directly so it flushes and closes the log writer before
            // the file is read.
            MainUi.Call(frm, "FrmMain_FormClosing", frm, new FormClosingEventArgs(CloseReason.UserClosing, false));
            string text = File.ReadAllText(log, Encoding.Unicode);
            text = text.Substring(text.IndexOf(marker));
            Assert.Contains("\tSendData\tAB CD ", text);
            Assert.Contains("\tReceData\t15 05 ", text);
            // Writing after the handler ran throws ObjectDisposedException, which shows the writer
            // was disposed.
            Assert.Throws<ObjectDisposedException>(() => App.logWriter.Write("x"));
        }
        finally
        {
            // Closes the port again in case an assertion failed before the first ClosePort call.
            port.ClosePort(1);
            MainUi.Close(frm);
        }
    }
}
