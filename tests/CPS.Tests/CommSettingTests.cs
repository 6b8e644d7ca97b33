/*
 * Checks that FrmCommSetting hands back what is set in its controls, that those values come back
 * unchanged from a CXF file written and read again by CxfFile, and that a wrong access password is
 * refused. OpenForm fills the App statics the form needs, then shows the singleton form and loads
 * a CommSettingForm into it. Leave invokes the protected OnLeave by reflection, so each text box's
 * leave check runs as if the focus had moved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PELLALIN.Base;
using Xunit;

public class CommSettingTests
{
    private static FrmCommSetting OpenForm(CommSettingForm cs)
    {
        App.rm = Strings.GetResourceManager();
        // Fills the ten level labels, L1 to L10, before the form is created.
        App.aFrmCommSettingLevel = new string[10];
        for (int i = 0; i < 10; i++)
        {
            App.aFrmCommSettingLevel[i] = "L" + (i + 1);
        }
        FrmCommSetting form = FrmCommSetting.getFrmCommSetting();
        form.Show();
        // Loaded after Show, into the singleton that getFrmCommSetting returns.
        form.SetCommSettings(cs);
        return form;
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Leaving a text box the way the main window's save pulls the focus away.
    /// </summary>
    private static void Leave(Control control)
    {
        typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void ValuesSetInTheFormComeBackAndSurviveACxfSaveAndOpen()
    {
        // iFastCallChannel starts at -1 and no control is changed for it, so -1 is expected back
        // below.
        FrmCommSetting form = OpenForm(new CommSettingForm { inudPressTime = 2, iPowerSave = 4, iBackLight = 5, iVoxLevel = 5, iFastCallChannel = -1, iMicSensitive = 2, iSQLLevel = 4, sAccessPwd = "" });
        try
        {
            Find<NumericUpDown>(form, "nudPressTime").Value = 10;
            Find<ComboBox>(form, "cmbSQLLevel").SelectedIndex = 9;
            Find<ComboBox>(form, "cmbVoxLevel").SelectedIndex = 0;
            Find<ComboBox>(form, "cmbMicSensitive").SelectedIndex = 4;
            Find<ComboBox>(form, "cmbBackLight").SelectedIndex = 1;
            Find<ComboBox>(form, "cmbToneClear").SelectedIndex = 10;
            Find<ComboBox>(form, "cmbLanguage").SelectedIndex = 1;
            Find<CheckBox>(form, "chkKillDecode").Checked = true;
            TextBox logo = Find<TextBox>(form, "txtLogoStr1");
            // Chinese characters check that a non-ASCII logo survives getCommSetting and the file.
            logo.Text = "你好";
            // Runs the box's leave handling before the value is read back.
            Leave(logo);
            TextBox pwd = Find<TextBox>(form, "txtAccessPwd");
            pwd.Text = "012345";
            Leave(pwd);

            CommSettingForm cs = form.getCommSetting();
            Assert.Equal(10m, cs.inudPressTime);
            Assert.Equal(9, cs.iSQLLevel);
            Assert.Equal(0, cs.iVoxLevel);
            Assert.Equal(4, cs.iMicSensitive);
            Assert.Equal(1, cs.iBackLight);
            Assert.Equal(10, cs.iToneClearFlag);
            Assert.Equal(1, cs.iLanguage);
            Assert.True(cs.bKillDecode);
            Assert.Equal("你好", cs.sLogoStr1);
            Assert.Equal("012345", cs.sAccessPwd);
            Assert.Equal(-1, cs.iFastCallChannel);

            // Every list and the FM array get an empty value, so only the comm settings carry data
            // through export and import.
            RadioConfig radio = new RadioConfig();
            radio.gsCommSetting = cs;
            radio.listChannelMR = new List<ChannelForm>();
            radio.listChannelVFO = new List<ChannelForm>();
            radio.listContactDTMF = new List<ContactDTMFForm>();
            radio.listScan = new List<ScanItemForm>();
            radio.gsRadioFreq.freqFM = new double[0];
            string path = Path.Combine(Path.GetTempPath(), "commsetting-test.cxf");
            new CxfFile().exportCXF(radio, path);
            CommSettingForm back = new CxfFile().importCXF(path).gsCommSetting;
            File.Delete(path);

            // The read-back holds sLogoStr2 as an empty string, so cs is brought to the same value
            // before the whole object is compared.
            cs.sLogoStr2 = string.Empty;
            Assert.Equal(cs, back);
        }
        finally
        {
            form.Close();
        }
    }

    [Theory]
    [InlineData("12345")]
    [InlineData("12a456")]
    public void AWrongPasswordIsRefusedAndStopsTheSave(string typed)
    {
        FrmCommSetting form = OpenForm(new CommSettingForm { inudPressTime = 2, sAccessPwd = "123456" });
        // The warning is modal: a timer closes it.
        Timer closer = new Timer { Interval = 200 };
        closer.Tick += delegate
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open.Modal)
                {
                    open.Close();
                    // Closes one modal form per tick.
                    break;
                }
            }
        };
        try
        {
            TextBox pwd = Find<TextBox>(form, "txtAccessPwd");
            pwd.Text = typed;
            // Both App flags are statics that outlive the test, so they are set here and put back
            // in finally.
            App.bInputInvalid = false;
            App.IsFocused = true;
            closer.Start();
            // Blocks while the modal warning shows, until the closer timer closes it.
            Leave(pwd);

            Assert.True(App.bInputInvalid);
            // The refused text is not taken; the loaded password stays.
            Assert.Equal("123456", form.getCommSetting().sAccessPwd);
        }
        finally
        {
            closer.Dispose();
            App.IsFocused = false;
            App.bInputInvalid = false;
            form.Close();
        }
    }
}
