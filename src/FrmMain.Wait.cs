using System.Threading;
using System.Windows.Forms;


public partial class FrmMain : Form
{
    /// <summary>
    /// Polls App.bReplyArrived every 5 ms, so the timeout counts sleep time only. Example: 1000 ms
    /// allows about 200 polls. Returns true on timeout and sets bReplyArrived so the next wait does not
    /// start out already expired. Returns false when the flag was set in time. This blocks the
    /// calling thread, UI thread included.
    /// </summary>
    public bool WaitForCondition(int iTimeOutMs)
    {
        int iElapsedMs = 0;
        this.Cursor = Cursors.WaitCursor;
        while (App.bReplyArrived==false)
        {
            if (iElapsedMs >= iTimeOutMs)
            {
                this.Cursor = Cursors.Default;
                App.bReplyArrived = true;
                return true;
            }
            Thread.Sleep(5);
            iElapsedMs = iElapsedMs + 5;

        }
        this.Cursor = Cursors.Default;
        return false;
    }
}
