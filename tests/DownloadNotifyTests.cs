/*
 * Exercises the job grid's download action, the screenshot viewer, the notification window with
 * the balance labels, and the recharge form's amount check. Each test first shapes the data
 * through RenderServer.Db and files under RenderServer.Storage, then opens the main window through
 * JobListTests' helpers. It then drives private controls found by UiDriver.Field and reads the
 * text of each message box through UiDriver.MessageOf. Results that arrive from the server later
 * are awaited with UiDriver.WaitFor, which pumps the message loop so the client's completions run
 * on the test thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CCWin.SkinControl;
using NORDENIA.AppCore;
using NORDENIA.ConfigTools;
using Xunit;

namespace NORDENIA.Client.UIManager.Tests
{
    [Collection("server")]
    public class DownloadNotifyTests
    {
        /// <summary>
        /// Reads Task_Name, which ServerFixture.NewJob fills with UUID(), so every job gets its own
        /// result and screenshot directory under storage.
        /// </summary>
        static string TaskName(int taskId)
        {
            return (string)RenderServer.Db.Scalar("SELECT Task_Name FROM RENDER_TASK WHERE Task_Id=@p0", taskId);
        }

        /// <summary>
        /// Task_FuncCost is the amount paid; a job counts as unpaid in the download test when it is
        /// below Task_Cost, as with 10 against 5.
        /// </summary>
        static void Cost(int taskId, decimal cost, decimal paid)
        {
            RenderServer.Db.Execute("UPDATE RENDER_TASK SET Task_Cost=@p0, Task_FuncCost=@p1 WHERE Task_Id=@p2", cost, paid, taskId);
        }

        /// <summary>
        /// With no names the grid ends with nothing selected; otherwise every row whose job name is
        /// in the list is selected and all others are cleared.
        /// </summary>
        static void Select(AutoRenderCtrl jobs, params string[] names)
        {
            SkinDataGridView grid = UiDriver.Field<SkinDataGridView>(jobs, "GvSrc");
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = names.Contains((string)row.Cells["Task_JobName"].Value);
        }

        [Fact]
        public void DownloadSavesTheResultAndSkipsUnpaidJobs()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            int paid = ServerFixture.NewJob("成品", 16, 1), unpaid = ServerFixture.NewJob("欠费", 16, 1), empty = ServerFixture.NewJob("无结果", 16, 1);
            Cost(paid, 10, 10);
            Cost(unpaid, 10, 5);
            // 200000 bytes from a fixed seed give a payload whose exact length and content can be
            // checked after the download.
            byte[] result = new byte[200000];
            new Random(4).NextBytes(result);
            // Only the paid and the unpaid jobs get a result.zip; the third job has none, which
            // drives the last case.
            File.WriteAllBytes(Path.Combine(RenderServer.Storage.Dir("results", TaskName(paid)), "result.zip"), result);
            File.WriteAllBytes(Path.Combine(RenderServer.Storage.Dir("results", TaskName(unpaid)), "result.zip"), result);
            // A fresh directory per run, so no file left over from an earlier run can satisfy the
            // existence checks below.
            string dir = Path.Combine(Path.GetTempPath(), "download_" + Guid.NewGuid().ToString("N"));

            ClientMainForm main = JobListTests.OpenMain();
            AutoRenderCtrl jobs = JobListTests.Page<AutoRenderCtrl>(main);
            // Waits until all three jobs are in the grid, so the selections below find their rows.
            JobListTests.Column(jobs, "Task_JobName", n => n.Count == 3);
            new IniFiles(AppDomain.CurrentDomain.BaseDirectory + AppMainConfig.ConfigFile).IniWritevalue("SERVER", "DOWNLOADDIR", dir);
            ToolStripMenuItem download = UiDriver.Field<ToolStripMenuItem>(jobs, "下载ToolStripMenuItem2");

            Select(jobs);
            Assert.Equal("请选择要下载的任务！", UiDriver.MessageOf(download.PerformClick));

            Select(jobs, "成品", "欠费");
            // The message names the one unpaid job while the paid one is still fetched in the
            // background.
            Assert.Equal("有1个任务未付清，请充值后再下载！", UiDriver.MessageOf(download.PerformClick));
            string saved = Path.Combine(dir, "成品.zip");
            // Waits for the full 200000 bytes before comparing, because the file can already exist
            // while it is still being written.
            Assert.True(UiDriver.WaitFor(() => File.Exists(saved) && new FileInfo(saved).Length == result.Length, 30));
            Assert.Equal(result, File.ReadAllBytes(saved));
            Assert.False(File.Exists(Path.Combine(dir, "欠费.zip")));

            Select(jobs, "无结果");
            // The message for a job without a result comes after the click returns, so the action
            // keeps pumping for 3 seconds (a WaitFor on false always runs to its limit) while
            // MessageOf's timer looks for the box.
            Assert.Equal("没有可下载的文件！", UiDriver.MessageOf(() => { download.PerformClick(); UiDriver.WaitFor(() => false, 3); }));
            main.Close();
        }

        [Fact]
        public void ScreenshotShowsBothImagesOfARenderingJob()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            int job = ServerFixture.NewJob("渲染中", 8, 1);
            RenderServer.Db.Execute("UPDATE RENDER_TASK SET Task_MainIp='127.0.0.1' WHERE Task_Id=@p0", job);
            string screens = RenderServer.Storage.Dir("screens", TaskName(job));
            // Text in a .png file cannot be decoded as an image, which produces the first, empty
            // screenshot.
            File.WriteAllText(Path.Combine(screens, "1.png"), "not yet written");
            File.WriteAllText(Path.Combine(screens, "2.png"), "not yet written");

            ClientMainForm main = JobListTests.OpenMain();
            AutoRenderCtrl jobs = JobListTests.Page<AutoRenderCtrl>(main);
            JobListTests.Column(jobs, "Screen_Shot", s => s.Contains("截屏"));
            SkinDataGridView grid = UiDriver.Field<SkinDataGridView>(jobs, "GvSrc");
            grid.CurrentCell = grid.Rows[0].Cells["Screen_Shot"];
            // Clicks the Screen_Shot cell of row 0 and waits up to seconds for a ScreenView to
            // open; asserts that no message box shows meanwhile and returns null when no view
            // appears in time.
            Func<int, ScreenView> shoot = seconds =>
            {
                ScreenView shown = null;
                Assert.Null(UiDriver.MessageOf(() =>
                {
                    UiDriver.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.Columns["Screen_Shot"].Index, 0));
                    shown = UiDriver.WaitFor(() => Application.OpenForms.OfType<ScreenView>().FirstOrDefault(), seconds);
                }));
                return shown;
            };
            // Images that cannot be read show nothing; the next screenshot shows the new ones.
            Assert.Null(shoot(5));
            // Distinct sizes tie each picture box to its file: 64×48 must land in the first box
            // and 32×24 in the second.
            new Bitmap(64, 48).Save(Path.Combine(screens, "1.png"), ImageFormat.Png);
            new Bitmap(32, 24).Save(Path.Combine(screens, "2.png"), ImageFormat.Png);
            ScreenView view = shoot(20);
            Assert.NotNull(view);
            Assert.Equal(new Size(64, 48), UiDriver.Field<SkinPictureBox>(view, "skinPictureBox1").Image.Size);
            Assert.Equal(new Size(32, 24), UiDriver.Field<SkinPictureBox>(view, "skinPictureBox2").Image.Size);
            view.Close();
            main.Close();
        }

        [Fact]
        public void NotificationsAndBalancePushesReachTheMainWindow()
        {
            string name = ServerFixture.NewUser("pw");
            // Balance and donated amount are set before sign-in so the labels show 12.5 and 3.
            RenderServer.Db.Execute("UPDATE RENDER_USER SET User_Balance=12.5, User_DonateCost=3 WHERE User_Name=@p0", name);
            ServerFixture.SignIn(name, "pw");
            ServerFixture.NewJob("完成一", 16, 1);
            ServerFixture.NewJob("完成二", 16, 1);
            ServerFixture.NewJob("开始了", 8, 1);

            ClientMainForm main = JobListTests.OpenMain();
            NotifyInfoForm info = UiDriver.Field<NotifyInfoForm>(main, "notifyinfoform");
            Assert.True(UiDriver.WaitFor(() => info.Visible, 20));
            Assert.Equal("你有2个任务已渲染完成！", UiDriver.Field<Label>(info, "Title_Lab").Text);
            // Sorted before comparing, since the list's order is not what is checked; only the two
            // jobs made with status 16 are expected.
            Assert.Equal(new[] { "完成一", "完成二" }, UiDriver.Field<ListBox>(info, "Job_List").Items.Cast<string>().OrderBy(s => s));
            Assert.True(NotifyInfoForm.IconFlickerFlag);
            info.Hide();

            // The static interval is lowered to 1000 ms before the subscription is created and
            // started, so changes surface within the waits below; being static, it stays lowered
            // for later tests.
            NotifyManager.C_HeartbeatInterval = 1000;
            NotifyManager subscription = new NotifyManager(main);
            subscription.Start();
            SkinLabel balance = UiDriver.Field<SkinLabel>(main, "Balance_Lab"), donate = UiDriver.Field<SkinLabel>(main, "Donate_Lab");
            Assert.True(UiDriver.WaitFor(() => balance.Text == "账号余额 ¥：12.5", 20));
            Assert.Equal("赠送余额 ¥：3", donate.Text);

            // A job starts on the farm: the heartbeat finds the change, the labels and the notification follow.
            RenderServer.Db.Execute("UPDATE RENDER_USER SET User_Balance=8 WHERE User_Name=@p0", name);
            // Moves the status-8 job to 16 with a fresh Task_StatTime; the expected title then
            // counts only this one job, not the two earlier ones.
            RenderServer.Db.Execute("UPDATE RENDER_TASK SET Task_StatId=16, Task_StatTime=NOW() WHERE Task_JobName='开始了' AND Task_UserId=@p0", AppConfig.UserId);
            Assert.True(UiDriver.WaitFor(() => balance.Text == "账号余额 ¥：8", 30));
            Assert.True(UiDriver.WaitFor(() => UiDriver.Field<Label>(info, "Title_Lab").Text == "你有1个任务已渲染完成！" && info.Visible, 20));
            subscription.Stop();
            main.Close();
        }

        [Fact]
        public void RechargeAsksForAPositiveAmount()
        {
            // Needs no sign-in: the amount check fails before anything reaches the server, and an
            // empty and a negative amount give the same message.
            AliPayFrom pay = new AliPayFrom();
            pay.Show();
            TextBox amount = UiDriver.Field<TextBox>(pay, "Amount_Txt");
            Button go = UiDriver.Field<Button>(pay, "Pay_Bt");
            amount.Text = "";
            Assert.Equal("请输入正确的充值金额！", UiDriver.MessageOf(go.PerformClick));
            amount.Text = "-5";
            Assert.Equal("请输入正确的充值金额！", UiDriver.MessageOf(go.PerformClick));
            pay.Close();
        }
    }
}
