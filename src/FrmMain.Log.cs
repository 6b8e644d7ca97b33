using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

public partial class FrmMain : Form
{
    /// <summary>
    /// 创建日志
    /// </summary>
    private void CreateLog()
    {
        try
        {
            // The log file is appended in UTF-16 next to the executable. If opening fails,
            // logWriter stays null and logging is off.
            App.logWriter = new StreamWriter(Application.StartupPath + @"\vscpsrun.log", true, System.Text.Encoding.Unicode);
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// 关闭日志
    /// </summary>
    private void CloseLog()
    {
        try
        {
            // Checks for null because CreateLog may have failed.
            if (App.logWriter != null)
            {
                App.logWriter.Flush();
                App.logWriter.Close();
            }
        }
        catch (System.Exception)
        {
        }
    }



}
