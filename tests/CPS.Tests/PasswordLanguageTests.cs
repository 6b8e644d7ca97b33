/*
 * Three checks on state kept outside a radio configuration. A password made by FrmPasswdSet must
 * pass FrmPasswdInput's check once a version reply carrying it is decoded. The COM dialog must
 * list ports from the registry's serial map with the saved one selected. The language dialog must
 * write its choice to the exe's appSettings. The last two tests restore the registry, config file
 * and statics they change.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PELLALIN.Base;
using Xunit;

public class PasswordLanguageTests
{
    [Fact]
    public void PasswordSetIsTheOneTheHandshakeCheckAccepts()
    {
        // A version reply built as the radio sends it: the password flag is on and the secret
        // holds the words passwordToWords makes.
        ProtocolStruct.VersionInfo reply = new ProtocolStruct.VersionInfo();
        reply.gsAddr.uAddr0 = 1301;
        reply.gsAddr.uSize = ProtocolStruct.VersionInfo.size;
        reply.bSoftVer = new byte[16];
        reply.Padding = new byte[2];
        reply.bPassword = 1;
        reply.bSecret = FrmPasswdSet.passwordToWords("Secret#12345678");
        using (FrmMain frm = new FrmMain())
        {
            // decodePassword hands the version to the window with BeginInvoke, which needs a handle.
            System.IntPtr handle = frm.Handle;
            // The struct is turned into the raw bytes decodePassword parses.
            frm.decodePassword(ObjectHelper.ConvertObjectToBytes(reply));
        }

        Assert.True(App.bPassword);
        Assert.True(FrmPasswdInput.isPasswordRight("Secret#12345678"));
        // One character short fails, so the match is exact and not a prefix.
        Assert.False(FrmPasswdInput.isPasswordRight("Secret#1234567"));
        Assert.False(FrmPasswdInput.isPasswordRight(""));
        // Clearing sends four zero words; a password over 16 characters or with a space is refused.
        Assert.Equal(new uint[4], FrmPasswdSet.passwordToWords(""));
        // 17 characters, one over the limit.
        Assert.Null(FrmPasswdSet.passwordToWords("12345678901234567"));
        Assert.Null(FrmPasswdSet.passwordToWords("my pass"));
    }

    [Fact]
    public void ComDialogShowsTheSavedPortWhenMorePortsAreListed()
    {
        App.rm = Strings.GetResourceManager();
        RadioSerialPort.getSerialPort();
        string saved = App.sSerialPort;
        // Adds COM9 to the serial map. The dialog is expected to list the saved COM3 and this
        // COM9, in that order, with COM3 shown.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Hardware\DeviceMap\SerialComm"))
        {
            key.SetValue(@"\Device\TestSerial9", "COM9");
        }
        try
        {
            App.sSerialPort = "COM3";
            using (FrmConnectionCOM dlg = new FrmConnectionCOM())
            {
                dlg.Show();
                Assert.Equal(new object[] { "COM3", "COM9" }, ((ComboBox)dlg.Controls.Find("cmbCOM", true)[0]).Items.Cast<object>());
                Assert.Equal("COM3", dlg.Controls.Find("cmbCOM", true)[0].Text);
            }
        }
        finally
        {
            App.sSerialPort = saved;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Hardware\DeviceMap\SerialComm"))
            {
                // The added value is removed so the map is left as before the test.
                key.DeleteValue(@"\Device\TestSerial9");
            }
        }
    }

    [Fact]
    public void LanguageChosenIsStoredInTheConfig()
    {
        // The config file's bytes are kept, since the dialog writes to it and finally restores
        // them.
        string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
        byte[] saved = File.ReadAllBytes(path);
        int ilang = App.ilang;
        try
        {
            using (FrmLanguageSelect dlg = new FrmLanguageSelect(1))
            {
                dlg.Show();
                ((ComboBox)dlg.Controls["cmbLanguage"]).SelectedIndex = 0;
                ((Button)dlg.Controls["btnOK"]).PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            Assert.Equal(0, App.ilang);
            // A fresh OpenExeConfiguration reads the file again, showing the choice reached disk.
            Assert.Equal("0", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["Language"].Value);
        }
        finally
        {
            File.WriteAllBytes(path, saved);
            // Without RefreshSection, later reads of appSettings could return the cached values
            // instead of the restored file.
            ConfigurationManager.RefreshSection("appSettings");
            App.ilang = ilang;
        }
    }
}
