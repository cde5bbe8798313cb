/*
 * Base main form that owns a tray icon and implements the subscribe-service callback. The icon is
 * shown from construction and hidden and disposed when the form closes. Double-clicking it calls
 * ShowMaxSize, and NotifyInfoForm finds the icon through TrayIcon to make it blink. Subclasses
 * supply the message handler and its Begin form.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using NORDENIA.Db.Dao.SubscribeServiceReference;

namespace NORDENIA.AppCore
{
    /// <summary>带托盘图标、接收订阅推送的主窗体基类：最小化到托盘，双击托盘图标恢复。</summary>
    public abstract class SkinNotifyForm : CCWin.CCSkinMain, ISubscribeServiceCallback
    {
        protected NotifyIcon notifyIcon1;

        protected SkinNotifyForm()
        {
            notifyIcon1 = new NotifyIcon();
            notifyIcon1.Visible = true;
            notifyIcon1.MouseDoubleClick += (s, e) => ShowMaxSize();
        }

        internal NotifyIcon TrayIcon
        {
            get { return notifyIcon1; }
        }

        public abstract void OnMessageReceived(int infoType, double balance, double donatecost);

        public abstract IAsyncResult BeginOnMessageReceived(int infoType, double balance, double donatecost, AsyncCallback callback, object asyncState);

        /// <summary>等待 BeginOnMessageReceived 启动的委托结束。</summary>
        public virtual void EndOnMessageReceived(IAsyncResult result)
        {
            ((Action)((AsyncResult)result).AsyncDelegate).EndInvoke(result);
        }

        /// <summary>从托盘或最小化恢复窗口并激活。</summary>
        public void ShowMaxSize()
        {
            // Callable from any thread: off the UI thread, it re-enters itself on the form's
            // thread through Invoke.
            if (InvokeRequired)
            {
                Invoke(new Action(ShowMaxSize));
                return;
            }
            Show();
            // Show alone does not restore a minimized window, so the state is reset before
            // Activate.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Hiding the icon before Dispose takes it out of the tray immediately.
            notifyIcon1.Visible = false;
            notifyIcon1.Dispose();
            base.OnFormClosed(e);
        }
    }
}
