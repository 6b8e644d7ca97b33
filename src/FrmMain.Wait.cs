using System.Threading;
using System.Windows.Forms;


public partial class FrmMain : Form
{
    /// <summary>
    /// Polls App.bool_0 every 5 ms, so the timeout counts sleep time only. Example: 1000 ms
    /// allows about 200 polls. Returns true on timeout and sets bool_0 so the next wait does not
    /// start out already expired. Returns false when the flag was set in time. This blocks the
    /// calling thread, UI thread included.
    /// </summary>
    public bool WaitForCondition(int iTimeOutMs)
    {
        int count = 0;
        this.Cursor = Cursors.WaitCursor;
        while (App.bool_0==false)
        {
            if (count >= iTimeOutMs)
            {
                this.Cursor = Cursors.Default;
                App.bool_0 = true;
                return true;
            }
            Thread.Sleep(5);
            count = count + 5;

        }
        this.Cursor = Cursors.Default;
        return false;
    }
}
