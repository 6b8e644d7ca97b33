/*
 * Checks that the string tables follow CurrentUICulture. English and Chinese texts differ, Russian
 * gets English, and a main window takes its menu text from the culture current when it is built. A
 * configuration with an access password saved to .cxf must not hold the password as plain text,
 * yet must import it unchanged.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PELLALIN.Base;
using Xunit;

public class StringTableTests
{
    [Fact]
    public void TheUiCultureChoosesTheTableAndRussianFallsBackToEnglish()
    {
        // The UI culture belongs to the thread, so it is restored for later tests on the same
        // thread.
        CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
        try
        {
            System.Resources.ResourceManager rm = Strings.GetResourceManager();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            string english = rm.GetString("FrmMain_Text");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
            string chinese = rm.GetString("FrmMain_Text");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
            string russian = rm.GetString("FrmMain_Text");

            Assert.False(string.IsNullOrEmpty(english));
            Assert.False(string.IsNullOrEmpty(chinese));
            Assert.NotEqual(english, chinese);
            // Russian has no table of its own, so the lookup falls back and returns the English
            // text.
            Assert.Equal(english, russian);
        }
        finally
        {
            Thread.CurrentThread.CurrentUICulture = saved;
        }
    }

    [Fact]
    public void TheFormsTakeTheirTextsFromTheUiCulture()
    {
        CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
        // The main window reads its texts through App.rm.
        App.rm = Strings.GetResourceManager();
        try
        {
            Assert.Equal("文件(&F)", FileMenuText("zh-CHS"));
            Assert.Equal("&File", FileMenuText("en"));
        }
        finally
        {
            Thread.CurrentThread.CurrentUICulture = saved;
        }
    }

    private static string FileMenuText(string culture)
    {
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
        // Texts are fixed at construction, so a window built after the culture change shows that
        // culture; using disposes it before the next one.
        using (FrmMain frm = new FrmMain())
        {
            return ((MenuStrip)frm.Controls.Find("mnuMain", true)[0]).Items["mitFile"].Text;
        }
    }

    [Fact]
    public void CxfStoresTheAccessPasswordEncryptedAndReadsItBack()
    {
        // A new RadioConfig is filled before export: 200 memory and 14 VFO slots left null, 20 FM
        // presets, two empty scan lists and no default list (-1).
        RadioConfig radio = new RadioConfig();
        radio.gsCommSetting.sAccessPwd = "907514";
        radio.listContactDTMF = new List<ContactDTMFForm>();
        radio.listChannelMR = new List<ChannelForm>(new ChannelForm[200]);
        radio.listChannelVFO = new List<ChannelForm>(new ChannelForm[14]);
        radio.gsRadioFreq.active = new bool[20];
        radio.gsRadioFreq.freqFM = new double[20];
        radio.DefaultListIndex = -1;
        radio.listScan = new List<ScanItemForm>();
        for (int i = 0; i < 2; i++)
        {
            ScanItemForm item = new ScanItemForm();
            item.ChanIndexes = new List<int>();
            radio.listScan.Add(item);
        }
        string path = Path.GetTempFileName();
        try
        {
            CxfFile cxf = new CxfFile();
            Assert.True(cxf.exportCXF(radio, path));
            // The six digits appear nowhere in the file text.
            Assert.DoesNotContain("907514", File.ReadAllText(path));

            Assert.Equal("907514", cxf.importCXF(path).gsCommSetting.sAccessPwd);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
