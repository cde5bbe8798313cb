/*
 * Popup that makes the tray icon of the first open SkinNotifyForm blink. IconFlicker moves to the
 * UI thread, fills the title and list, saves the icon's original image, and starts a 500 ms timer
 * that toggles the icon. IconFlicker does not set the static IconFlickerFlag, so a caller must set
 * it to true first; otherwise the first tick restores the icon and stops. Seen clears the flag,
 * and the next tick then restores the icon. If no SkinNotifyForm is open, ticks return at once.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace NORDENIA.AppCore
{
    /// <summary>任务通知：显示标题和任务名，并让托盘图标闪烁，直到用户看过（点击或关闭本窗口）。</summary>
    public partial class NotifyInfoForm : Form
    {
        /// <summary>为 true 时托盘图标闪烁。</summary>
        public static bool IconFlickerFlag = false;

        private readonly SynchronizationContext uiContext;
        private NotifyIcon trayIcon;
        private Icon trayIconImage;

        public NotifyInfoForm()
        {
            InitializeComponent();
            // Captures the context of the constructing thread so IconFlicker can be posted from
            // service callback threads; create the form on the UI thread.
            uiContext = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
        }

        /// <summary>可在任意线程调用：在界面线程显示通知并开始闪烁。</summary>
        public void IconFlicker(string title, string[] lines)
        {
            uiContext.Post(state =>
            {
                Title_Lab.Text = title;
                Job_List.Items.Clear();
                Job_List.Items.AddRange(lines ?? new string[0]);
                trayIcon = Application.OpenForms.OfType<SkinNotifyForm>().Select(f => f.TrayIcon).FirstOrDefault();
                // The original image is saved only once, so a later call made while the icon is
                // blank does not record null as the original.
                if (trayIcon != null && trayIconImage == null)
                    trayIconImage = trayIcon.Icon;
                Show();
                FlickerTimer.Start();
            }, null);
        }

        private void FlickerTimer_Tick(object sender, EventArgs e)
        {
            if (trayIcon == null)
                return;
            if (!IconFlickerFlag)
            {
                FlickerTimer.Stop();
                trayIcon.Icon = trayIconImage;
                return;
            }
            // Each tick alternates between the saved image and no icon.
            trayIcon.Icon = trayIcon.Icon == trayIconImage ? null : trayIconImage;
        }

        /// <summary>看过了：停止闪烁。</summary>
        private void Seen(object sender, EventArgs e)
        {
            IconFlickerFlag = false;
            Hide();
        }

        private void NotifyInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // A user close is cancelled and turned into Seen, so the form is only hidden and
                // can be reused; closes for other reasons go ahead.
                e.Cancel = true;
                Seen(sender, e);
            }
        }
    }
}
