/*
 * Starts the application by reading the language index from the Language app setting, loading the
 * resource manager and setting the UI culture. It runs FrmMain only when this process is the first
 * to hold a named mutex.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.Threading;
using System.Globalization;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        //  读取语言
        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["Language"]))
        {
            // int.Parse throws on a non-numeric setting, and a value other than 0, 1 or 2 leaves
            // the UI culture unchanged.
            App.ilang = int.Parse(ConfigurationManager.AppSettings["Language"].ToString());
        }
        else
        {
            //默认俄语
            App.ilang = 2;
        }
        //  加载语言 
        App.rm = Strings.GetResourceManager();
        if (App.ilang == 0)
        {
            //中文
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
        }
        else if (App.ilang == 1)
        {
            //英语
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
        }
        else if (App.ilang == 2)
        {
            //俄语
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
        }
        bool createdNew;
        // The mutex is named after Application.ProductName, so a second copy finds it already
        // exists, shows Program_Tip, waits one second and exits with code 1.
        using (Mutex mutex = new Mutex(true, Application.ProductName, out createdNew))
        {
            if (createdNew)
            {
                Application.Run(new FrmMain());
            }
            else
            {
                MessageBox.Show(App.rm.GetString("Program_Tip"));
                Thread.Sleep(1000);
                System.Environment.Exit(1);
            }
        }
    }
}
