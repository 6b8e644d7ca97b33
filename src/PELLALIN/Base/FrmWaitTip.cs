/*
 * Runs a topmost wait dialog with no control box. InitTask centres it on its parent, stores the
 * start time, shows the task text plus a localized please-wait suffix, and sets the progress
 * range; setProgressBar then moves the bar.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace PELLALIN.Base
{
    public partial class FrmWaitTip : Form
    {
        public FrmWaitTip()
        {
            InitializeComponent();
        }

        private void FrmWaitTip_Load(object sender, EventArgs e)
        {            
        }

        private void FrmWaitTip_FormClosing(object sender, FormClosingEventArgs e)
        {            
        }

        private void FrmWaitTip_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
       
        #region 外部接口

        public void InitTask(string taskText, int minimum, int maximum)
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.startTime = DateTime.Now;
            this.message = taskText + App.rm.GetString("FrmWaitTip_PleaseWait");
            this.lblMessage.Text = this.message;
            this.pgbWaitTask.Minimum = minimum;
            this.pgbWaitTask.Maximum = maximum;           
        }

        /// <summary>
        /// iProgress must lie between the minimum and maximum given to InitTask, or
        /// ProgressBar.Value throws ArgumentOutOfRangeException.
        /// </summary>
        public void setProgressBar(int iProgress)
        {
            this.pgbWaitTask.Value = iProgress;      
        }

        #endregion
    }
}
