/*
 * Lets the user pick a serial port listed in the Windows registry and open or close the shared
 * RadioSerialPort connection. On load the combo box is filled from the registry, the saved or
 * connected port is restored, and the connect button is labelled from App.isSerialPortConnected.
 * The connect button toggles by comparing its own caption with the localized connect text, so that
 * caption and the flag must stay in step.
 */
using PELLALIN.Base;
using System;
using System.Windows.Forms;
using Microsoft.Win32;

public class FrmConnectionCOM : Form
{
    private System.Windows.Forms.Button btnConn;
    private System.Windows.Forms.ComboBox cmbCOM;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.Button btnCancel;
    private System.ComponentModel.IContainer components = null;
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (FrmConnectionCOM));
      this.btnConn = new System.Windows.Forms.Button();
      this.cmbCOM = new System.Windows.Forms.ComboBox();
      this.label36 = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      componentResourceManager.ApplyResources(this.btnConn, "btnConn");
      this.btnConn.Name = "btnConn";
      this.btnConn.UseVisualStyleBackColor = true;
      this.btnConn.Click += new System.EventHandler(this.btnConn_Click);
      this.cmbCOM.FormattingEnabled = true;
      componentResourceManager.ApplyResources(this.cmbCOM, "cmbCOM");
      this.cmbCOM.Name = "cmbCOM";
      componentResourceManager.ApplyResources(this.label36, "label36");
      this.label36.Name = "label36";
      componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      componentResourceManager.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnConn);
      this.Controls.Add(this.cmbCOM);
      this.Controls.Add(this.label36);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmConnectionCOM";
      this.ShowIcon = false;
      this.Load += new System.EventHandler(this.FrmConnectionCOM_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    public FrmConnectionCOM()
    {
      this.InitializeComponent();
    }

    private void FrmConnectionCOM_Load(object sender, EventArgs e)
    {
	    // Fills the list first so that the defaulting step at the end of this method can see the
	    // registry entries.
	    loadSerialComm();
      if (App.isSerialPortConnected == 0)
      {
	      // A saved port is restored only when it starts with "COM"; otherwise the box stays empty
	      // and the last registry entry becomes the default below.
	      if (!string.IsNullOrEmpty(App.sSerialPort) && App.sSerialPort.Substring(0, 3).Equals("COM"))
          {
              this.cmbCOM.Text = App.sSerialPort;
          }
          //串口连接按钮
          this.btnConn.Text = App.rm.GetString("FrmConnectionCOM_Connet");
		    this.AcceptButton = this.btnConn;
      }else if (App.isSerialPortConnected == 1)
      {
          this.cmbCOM.Text = App.sSerialPort;
          this.btnConn.Text = App.rm.GetString("FrmConnectionCOM_Disconnet");
	        // While connected, Enter triggers Cancel rather than the button that would disconnect.
	        this.AcceptButton = this.btnCancel;
      }
	    // The last registry port is the default only when no saved or connected port was restored.
	    if (this.cmbCOM.Items.Count > 0 && string.IsNullOrEmpty(this.cmbCOM.Text)) this.cmbCOM.SelectedIndex = this.cmbCOM.Items.Count - 1; //设置默认值
    }

    private void btnConn_Click(object sender, EventArgs e)
    {
        try
        {
            // The mode comes from the caption: the localized connect text means connect, and any
            // other caption means disconnect.
            if (this.btnConn.Text.Equals(App.rm.GetString("FrmConnectionCOM_Connet")))
            {
                // A blank selection does nothing and leaves the form open.
                if (!string.IsNullOrEmpty(this.cmbCOM.Text.Trim()))
                {
                    RadioSerialPort.getSerialPort().serialPort.PortName = this.cmbCOM.Text.Trim().ToUpper();
                    if (RadioSerialPort.getSerialPort().serialPort.IsOpen)
                    {
                        MessageBox.Show(this.cmbCOM.Text.Trim().ToUpper() + App.rm.GetString("FrmConnectionCOM_IsOpen"), App.rm.GetString("DialogTitle_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    RadioSerialPort.getSerialPort().serialPort.Open();

                    // The flag, the saved setting and App.sSerialPort change only after Open
                    // succeeds; if Open throws, the catch shows the error and none of them change.
                    App.isSerialPortConnected = 1;

                    AppSettingHelper.UpdateAppSetting("SerialPort", this.cmbCOM.Text.Trim());
                    App.sSerialPort = this.cmbCOM.Text.Trim();
                    this.btnConn.Text = App.rm.GetString("FrmConnectionCOM_Disconnet");
                    Close();
                }
            }
            else
            {
                // Disconnect resets the flag and App.uUnixTimestamp to 0 and relabels the button,
                // but keeps the form open so another port can be chosen.
                if (RadioSerialPort.getSerialPort().serialPort.IsOpen)
                {
                    RadioSerialPort.getSerialPort().serialPort.Close();
                }
                App.isSerialPortConnected = 0;
                App.uUnixTimestamp = 0;
                this.btnConn.Text = App.rm.GetString("FrmConnectionCOM_Connet");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(App.rm.GetString("FrmMain_ErrInfo") + ex.Message, App.rm.GetString("DialogTitle_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
	  /// <summary>
	  /// Refills the combo box with the data of each value under the registry key Windows uses to
	  /// list serial ports. Any exception, including a missing key where OpenSubKey gives null,
	  /// returns false and leaves the box empty or partly filled.
	  /// </summary>
	  private bool loadSerialComm()
    {
     
        this.cmbCOM.Items.Clear();
        try
        {
            using (RegistryKey regSerialComm = Registry.LocalMachine.OpenSubKey(@"Hardware\DeviceMap\SerialComm"))
            {
                string[] sValueNames = regSerialComm.GetValueNames();
                for (int i = 0; i < sValueNames.Length; i++)
                {
                    cmbCOM.Items.Add((string)regSerialComm.GetValue(sValueNames[i]));
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }
}
