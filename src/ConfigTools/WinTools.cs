/*
 * Helpers for the client process on Windows. They find another running copy of this program and
 * send it text or a bare message, restore and raise this process's own forms, and turn off the
 * input method on password boxes anywhere in a control tree. They also run an external program and
 * wait for it to finish. CommandTools is a single shared instance, and its Running map is read
 * elsewhere to find processes it started and kill them. A process has an entry in that map only
 * from a successful Start until RunProcess returns.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDENIA.ConfigTools
{
    /// <summary>WM_COPYDATA 携带的数据。</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        /// <summary>
        /// The message id that SendCopyData passes to the private SendMessage overload.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        public IntPtr dwData;
        /// <summary>
        /// SendCopyData sets this as the byte count of lpData in the system default ANSI code page
        /// plus one for the terminating zero, which matches the LPStr marshalling of lpData.
        /// </summary>
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }

    /// <summary>
    /// 已运行的客户端：再次启动时把参数用 WM_COPYDATA 发给已运行的窗口，没有参数时发 1281 让它到前面。
    /// 需要 Windows 的窗口消息；在 Mono 下拿不到别的进程的窗口，于是照常启动。
    /// </summary>
    public class RuningProcess
    {
        /// <summary>
        /// This overload passes the struct by reference, so lpData is marshalled as an ANSI string
        /// for the length of the synchronous call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>没有参数的消息，如让已运行的窗口到前面的 1281。</summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>同名的另一个已运行进程的主窗口，没有时为 IntPtr.Zero。</summary>
        public static IntPtr RunningWindow()
        {
            // The current process is excluded by Id, and copies whose MainWindowHandle is zero are
            // skipped. So the first other copy that has a main window wins, and FirstOrDefault
            // yields IntPtr.Zero when none qualifies.
            Process current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).Where(p => p.Id != current.Id)
                .Select(p => p.MainWindowHandle).FirstOrDefault(h => h != IntPtr.Zero);
        }

        public static void SendCopyData(IntPtr window, string data)
        {
            // Example: "abc" in a single-byte code page gives a cbData of 4, the three characters
            // plus the terminator.
            COPYDATASTRUCT cds = new COPYDATASTRUCT { lpData = data, cbData = System.Text.Encoding.Default.GetByteCount(data) + 1 };
            // SendMessage waits until the receiving window has handled the message, so the
            // marshalled string stays valid for the whole transfer.
            SendMessage(window, COPYDATASTRUCT.WM_COPYDATA, IntPtr.Zero, ref cds);
        }

        /// <summary>把本程序的窗口按 showCmd（1 为正常大小）恢复并提到最前。</summary>
        public static void BringToTop(int showCmd)
        {
            // Minimized forms are included even when they are not Visible, and hidden forms that
            // are not minimized are skipped. ToList takes a snapshot of OpenForms before any
            // WindowState is changed.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible || f.WindowState == FormWindowState.Minimized).ToList())
            {
                // Only showCmd 1 restores minimized forms; any other value brings forms forward
                // and leaves their state as it is.
                if (showCmd == 1 && form.WindowState == FormWindowState.Minimized)
                    form.WindowState = FormWindowState.Normal;
                form.BringToFront();
            }
        }
    }

    /// <summary>输入法：密码框不用输入法，其它输入框由系统决定。</summary>
    public class ImeControl
    {
        public static void SetIme(Control parent)
        {
            // A depth-first recursion, so text boxes inside nested containers at any depth are
            // reached.
            foreach (Control ctrl in parent.Controls)
            {
                TextBox box = ctrl as TextBox;
                // A PasswordChar of '\0' means no mask character, so either property marks the box
                // as a password box.
                if (box != null && (box.PasswordChar != '\0' || box.UseSystemPasswordChar))
                    box.ImeMode = ImeMode.Disable;
                SetIme(ctrl);
            }
        }
    }

    /// <summary>运行外部程序。</summary>
    public class CommandTools
    {
        /// <summary>
        /// Created once, when the class is first used, and shared by every caller.
        /// </summary>
        private static readonly CommandTools instance = new CommandTools();

        public static CommandTools Instance
        {
            get { return instance; }
        }

        /// <summary>正在运行的进程及其参数。</summary>
        public readonly ConcurrentDictionary<Process, string> Running = new ConcurrentDictionary<Process, string>();

        /// <summary>运行并等待结束；运行成功且退出码为 0 时返回 true。</summary>
        public bool RunProcess(string exe, string args)
        {
            Process p = new Process();
            // Redirecting standard output needs UseShellExecute set to false, and no console
            // window is shown.
            p.StartInfo = new ProcessStartInfo(exe, args) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true };
            try
            {
                p.Start();
                // The entry is added only after Start succeeds. Its key is the Process object and
                // its value is the argument string, which VarTools.KillProc searches for a path.
                Running[p] = args;
                // Standard output is read to the end before WaitForExit, so the child cannot stall
                // on a full pipe; the text itself is thrown away.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode == 0;
            }
            catch (Exception ex)
            {
                // A failure to start (for example a missing exe) or a read error is logged and
                // reported as false, the same result as a non-zero exit code.
                LogHelper.WriteLog(ex.Message, ex);
                return false;
            }
            finally
            {
                string removed;
                // This runs on every path. TryRemove just returns false when Start threw and
                // nothing was added.
                Running.TryRemove(p, out removed);
                p.Dispose();
            }
        }
    }
}
