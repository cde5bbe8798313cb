/*
 * Starts the client, or hands its start request to a client already running and exits. The
 * arguments become AppConfig.AutoRendFile. A window found by RuningProcess.RunningWindow gets that
 * string as copy data, or message 1281 when there were no arguments. Otherwise the login form runs
 * unless AutoLogin succeeds. The main form is then created from the class name the login leaves in
 * its Tag, and a NotifyManager runs for as long as that form is open.
 */
using System;
using System.Windows.Forms;
using NORDENIA.AppCore;
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao.SubscribeServiceReference;

namespace NORDENIA.Client.UIManager
{
    static class Program
    {
        /// <summary>
        /// 参数 "目录 任务名" 为启动时要提交渲染的任务。已有客户端在运行时把参数转给它的窗口，没有参数时把它的窗口提到前面。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Arguments are rejoined with single spaces, so args "D:\jobs" and "scene1" give
            // "D:\jobs scene1".
            if (args.Length > 0)
                AppConfig.AutoRendFile = string.Join(" ", args);

            IntPtr running = RuningProcess.RunningWindow();
            if (running != IntPtr.Zero)
            {
                if (AppConfig.AutoRendFile != null)
                    RuningProcess.SendCopyData(running, AppConfig.AutoRendFile);
                else
                    RuningProcess.SendMessage(running, 1281, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LoginForm login = new LoginForm(1);
            if (!login.AutoLogin())
                Application.Run(login);

            // Without a non-empty class name in Tag, or when the created object is not a Form, the
            // client exits here.
            Form mainForm = login.Tag is string && (string)login.Tag != "" ? AppConfig.CreateByClassName((string)login.Tag, new object[0]) as Form : null;
            if (mainForm == null)
                return;

            // The main form must implement ISubscribeServiceCallback, or this cast throws before
            // the form is shown.
            NotifyManager notifyManager = new NotifyManager((ISubscribeServiceCallback)mainForm);
            notifyManager.Start();
            mainForm.FormClosed += (s, e) => notifyManager.Stop();
            Application.Run(mainForm);
        }
    }
}
