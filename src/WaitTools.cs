/*
 * Shows a shared wait form while an action runs. BeginWait shows the form, optionally owned by the
 * given control, and runs the action; EndWait runs a closing action and hides the form. A
 * per-instance running flag makes repeated BeginWait calls no-ops and turns an EndWait call with
 * nothing pending into only a hide.
 */
using System;
using System.Windows.Forms;
using NORDENIA.ConfigTools;


namespace NORDENIA.Client.UIManager
{
    /// <summary>
    /// 等待指示容器
    /// </summary>
    public class WaitTools
    {

        /// <summary>
        /// Static, so every WaitTools instance shows and hides the same form.
        /// </summary>
        private static WaitForm splashMager = new WaitForm();
        private Control Ctrl;
        bool running = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ctl">显示到指定控件</param>
        public WaitTools(UserControl ctl)
        {
            this.Ctrl = ctl;
        }

        /// <summary>
        /// 开始等待
        /// </summary>
        public void BeginWait(Delegate action, params object[] param)
        {
            try
            {
                if (running)
                    return;

                // Stays true after a successful action until EndWait resets it.
                running = true;
                ShowWaiting();

                if (action != null)
                    action.DynamicInvoke(param);
            }
            catch (Exception err)
            {
                // On failure the form is hidden and the flag reset, so a later BeginWait can run
                // again.
                HideWaiting();
                LogHelper.WriteLog(err.Message, err);
                running = false;
            }
        }

        /// <summary>
        /// 完成等待
        /// </summary>
        public void EndWait(Delegate action, params object[] param)
        {
            try
            {
                try
                {
                    // An early return still passes through finally, which hides the form and
                    // clears the flag.
                    if (!running)
                        return;
                    if (action != null)
                        action.DynamicInvoke(param);
                }
                catch (Exception err)
                {
                    LogHelper.WriteLog(err.Message, err);
                }
            }
            finally
            {
                HideWaiting();
                running = false;
            }
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        private void HideWaiting()
        {
            // When called from another thread, the method re-invokes itself on the form's UI
            // thread.
            if (splashMager.InvokeRequired)
                splashMager.Invoke(new Action(() => HideWaiting()));
            else
                splashMager.Hide();
        }
        /// <summary>
        /// 显示
        /// </summary>
        private void ShowWaiting()
        {
            if (splashMager.InvokeRequired)
                splashMager.Invoke(new Action(() => ShowWaiting()));
            else
            {
                // With a control, the form is shown owned by that control.
                if (Ctrl != null)
                    splashMager.Show(Ctrl);
                else
                    splashMager.Show();
            }
        }

    }
}
