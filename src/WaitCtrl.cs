/*
 * Shows a WaitForm owned by this control while a data operation runs. BeginWait and EndWait share
 * a running flag, so only one wait is active at a time. Both marshal onto the UI thread with
 * Invoke before touching the flag or the form.
 */
using System;
using System.Windows.Forms;
using CCWin.SkinClass;
using NORDENIA.ConfigTools;

namespace NORDENIA.Client.UIManager
{
    public partial class WaitCtrl : UserControl
    {
        public WaitCtrl()
        {
            InitializeComponent();
        }

        #region 等待

        private Boolean running = false;
        private WaitForm waitform = new WaitForm();
        public void BeginWait(Delegate method, params Object[] param)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => BeginWait(method, param)));
            }
            else
            {
                try
                {
                    // A second request while one is running is dropped, not queued.
                    if (running)
                        return;
                    running = true;

                    waitform.Show(this);
                    // The action runs synchronously after the form appears. If it returns
                    // normally, the form stays up until EndWait; if it throws, the form is hidden
                    // and the flag cleared so later waits can start.
                    method.DynamicInvoke(param);
                }
                catch (Exception exp)
                {
                    waitform.Hide();
                    LogHelper.WriteLog(exp.Message, exp);
                    running = false;
                }
            }
        }

        public void EndWait(Delegate method, params Object[] param)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => EndWait(method, param)));
            }
            else
            {
                try
                {
                    // Without an active wait the action is skipped, though the finally block still
                    // hides the form.
                    if (!running)
                        return;
                    method.DynamicInvoke(param);
                }
                catch (Exception exp)
                {
                    LogHelper.WriteLog(exp.Message, exp);
                }
                finally
                {
                    // Runs even when the action throws, so a failing result handler cannot leave
                    // the wait form open.
                    waitform.Hide();
                    running = false;
                }
            }

        }

        #endregion

    }
}
