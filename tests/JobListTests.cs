/*
 * Checks the job list page of the main window: paging, row selection by mouse, type and state
 * filters, text search, the refresh guard, the start, stop and delete buttons, and the
 * paid-records tab. Every test signs in a fresh user through ServerFixture and seeds rows straight
 * into the database. It then opens the main window with OpenMain, takes a page control with Page
 * and polls its grid with Column until the expected rows arrive. Filter and search changes within
 * five seconds of the previous query are refused by the page, so LaterOn resets that guard before
 * each new query. The static helpers are shared with DownloadNotifyTests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CCWin.SkinControl;
using NORDENIA.AppCore;
using Xunit;

namespace NORDENIA.Client.UIManager.Tests
{
    [Collection("server")]
    public class JobListTests
    {
        /// <summary>The main window as the start creates it after sign-in.</summary>
        public static ClientMainForm OpenMain()
        {
            // Created by class name with an empty argument array, the same path the client takes,
            // rather than by calling the constructor.
            ClientMainForm main = (ClientMainForm)AppConfig.CreateByClassName("NORDENIA.Client.UIManager.ClientMainForm", new object[0]);
            main.Show();
            return main;
        }

        public static T Page<T>(ClientMainForm main) where T : RenderBaseCtrl
        {
            // The pages are kept in the private renderctrl_dic keyed by the control type's full
            // name; a type that is not registered there throws.
            return (T)UiDriver.Field<Dictionary<string, RenderBaseCtrl>>(main, "renderctrl_dic")[typeof(T).FullName];
        }

        /// <summary>Waits until the grid's column values satisfy done; returns them.</summary>
        public static List<string> Column(RenderBaseCtrl ctrl, string column, Func<List<string>, bool> done, int seconds = 10)
        {
            SkinDataGridView grid = UiDriver.Field<SkinDataGridView>(ctrl, "GvSrc");
            // Reads the grid anew on each call; Convert.ToString turns an empty cell into an empty
            // string, so a null value never reaches done.
            Func<List<string>> values = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
            // The wait's outcome is ignored: after a timeout the current values are still
            // returned, and callers assert on them, which lets a test prove that the grid did not
            // change.
            UiDriver.WaitFor(() => done(values()), seconds);
            return values();
        }

        public static void Select(AutoRenderCtrl jobs, string jobName)
        {
            SkinDataGridView grid = UiDriver.Field<SkinDataGridView>(jobs, "GvSrc");
            grid.ClearSelection();
            // First throws when no row carries jobName, so a missing job fails here and not at the
            // action.
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Task_JobName"].Value == jobName).Selected = true;
        }

        /// <summary>Lets the 5 s refresh guard pass, as waiting would.</summary>
        static void LaterOn(AutoRenderCtrl jobs)
        {
            // With SearchTime at DateTime.MinValue the time since the last query is far above five
            // seconds, so the next query is allowed.
            UiDriver.Set(jobs, "SearchTime", DateTime.MinValue);
        }

        [Fact]
        public void JobListPagesTheUsersJobsNewestFirst()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            for (int i = 1; i <= 25; i++)
                ServerFixture.NewJob("job" + i.ToString("D2"), 16, 1);
            // A job of user 0 must never appear: the counts below include only the signed-in
            // user's 25 jobs.
            RenderServer.Db.Execute("INSERT INTO RENDER_TASK (Task_UserId, Task_JobName, Task_ServerIp) VALUES (0, 'other', '127.0.0.1')");
            ClientMainForm main = OpenMain();
            AutoRenderCtrl jobs = Page<AutoRenderCtrl>(main);
            PageHelper pager = UiDriver.Field<PageHelper>(main, "pageHelper1");

            // 25 jobs at 20 per page give 2 pages; newest first puts job25 at the top of page 1
            // and leaves job05 down to job01 for page 2.
            List<string> names = Column(jobs, "Task_JobName", n => n.Count == 20);
            Assert.Equal("job25", names[0]);
            Assert.Equal("共25条记录，每页20条，共2页", UiDriver.Field<SkinLabel>(pager, "Page_Info").Text);

            UiDriver.Field<SkinButton>(pager, "Next_Bt").PerformClick();
            Assert.Equal(new[] { "job05", "job04", "job03", "job02", "job01" }, Column(jobs, "Task_JobName", n => n.Count == 5));
            UiDriver.Field<SkinButton>(pager, "Prev_Bt").PerformClick();
            Assert.Equal(20, Column(jobs, "Task_JobName", n => n.Count == 20).Count);

            // A typed page past the last page is not asked for; page 2 is.
            SkinWaterTextBox pageBox = UiDriver.Field<SkinTextBox>(pager, "Current_Bt").SkinTxt;
            // Page 3 is beyond the 2 pages, so the grid must still hold 20 rows once the 3-second
            // wait for a change has run out.
            pageBox.Text = "3";
            UiDriver.Raise(pageBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(20, Column(jobs, "Task_JobName", n => n.Count != 20, 3).Count);
            pageBox.Text = "2";
            UiDriver.Raise(pageBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(5, Column(jobs, "Task_JobName", n => n.Count == 5).Count);
            main.Close();
        }

        /// <summary>Clicks the grid's row as the mouse would.</summary>
        static void Click(SkinDataGridView grid, int row)
        {
            // Column 1 of the row, 5 pixels inside its top-left corner, so the mouse events land
            // within the cell.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, row, false);
            MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
            UiDriver.Raise(grid, "OnMouseDown", at);
            UiDriver.Raise(grid, "OnMouseUp", at);
        }

        [Fact]
        public void ARowClickedOnAShorterPageIsTheOneDeleted()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            for (int i = 1; i <= 24; i++)
                ServerFixture.NewJob("job" + i.ToString("D2"), 16, 1);
            ClientMainForm main = OpenMain();
            AutoRenderCtrl jobs = Page<AutoRenderCtrl>(main);
            SkinDataGridView grid = UiDriver.Field<SkinDataGridView>(jobs, "GvSrc");
            Column(jobs, "Task_JobName", n => n.Count == 20);
            // With 24 jobs newest first, row 0 is job24 and row 5 is job19.
            Click(grid, 5);
            Assert.Equal("job19", grid.SelectedRows[0].Cells["Task_JobName"].Value);

            UiDriver.Field<SkinButton>(UiDriver.Field<PageHelper>(main, "pageHelper1"), "Next_Bt").PerformClick();
            Column(jobs, "Task_JobName", n => n.Count == 4);
            // Page 2 holds job04 down to job01, so row 2 is job02; Single proves that the earlier
            // selection of the longer page has not carried over.
            Click(grid, 2);
            Assert.Equal("job02", grid.SelectedRows.Cast<DataGridViewRow>().Single().Cells["Task_JobName"].Value);
            // MessageOf answers the confirmation with its default, and the delete then goes ahead,
            // leaving job04, job03 and job01.
            Assert.Equal("确定删除所选任务?", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Delete").PerformClick));
            Assert.Equal(new[] { "job04", "job03", "job01" }, Column(jobs, "Task_JobName", n => n.Count == 3));
            main.Close();
        }

        [Fact]
        public void FiltersSearchAndTheRefreshGuard()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            ServerFixture.NewJob("效果图甲", 16, 1);
            ServerFixture.NewJob("动画乙", 8, 2);
            ServerFixture.NewJob("O'Hara", 6, 1);
            ClientMainForm main = OpenMain();
            AutoRenderCtrl jobs = Page<AutoRenderCtrl>(main);
            SkinComboBox kind = UiDriver.Field<SkinComboBox>(jobs, "combo_kind"), stat = UiDriver.Field<SkinComboBox>(jobs, "combo_stat");
            Column(jobs, "Task_JobName", n => n.Count == 3);

            // Kind index 1 shows only the job made with kind 2; a state change straight after it
            // is refused by the refresh guard.
            kind.SelectedIndex = 1;
            Assert.Equal(new[] { "动画乙" }, Column(jobs, "Task_JobName", n => n.Count == 1));
            Assert.Equal("亲，刷新太频繁了！", UiDriver.MessageOf(() => stat.SelectedIndex = 1));

            LaterOn(jobs);
            kind.SelectedIndex = 2;
            Column(jobs, "Task_JobName", n => n.Count == 3);
            LaterOn(jobs);
            stat.SelectedIndex = 2;
            // State index 2 keeps only the job made with status 6.
            Assert.Equal(new[] { "O'Hara" }, Column(jobs, "Task_JobName", n => n.Count == 1));
            LaterOn(jobs);
            stat.SelectedIndex = 0;
            // The predicate also demands that O'Hara be gone, so the wait does not end on the
            // previous one-row result.
            Assert.Equal(new[] { "动画乙" }, Column(jobs, "Task_JobName", n => n.Count == 1 && n[0] != "O'Hara"));
            LaterOn(jobs);
            stat.SelectedIndex = 3;
            Column(jobs, "Task_JobName", n => n.Count == 3);

            LaterOn(jobs);
            SkinWaterTextBox search = UiDriver.Field<SkinWaterTextBox>(jobs, "BaseText");
            // The apostrophe in the search text must still find O'Hara.
            search.Text = "O'H";
            UiDriver.Raise(search, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "O'Hara" }, Column(jobs, "Task_JobName", n => n.Count == 1));
            // The refresh button is refused as well, because the search has just queried.
            Assert.Equal("亲，刷新太频繁了！", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "skinButton1").PerformClick));

            // A kind chosen after a search keeps the search.
            LaterOn(jobs);
            kind.SelectedIndex = 1;
            // The search for O'H stays in force, so kind index 1 together with it matches no job;
            // the wait ends once O'Hara leaves the grid.
            Assert.Empty(Column(jobs, "Task_JobName", n => !n.Contains("O'Hara")));
            main.Close();
        }

        [Fact]
        public void FieldListKeepsAColumnWhoseNameStartsAnother()
        {
            SkinDataGridView grid = new SkinDataGridView();
            foreach (string field in new[] { "Task_CostAll", "Task_Cost", "Other_Id", "Task_Cost" })
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = field });
            // Expects a leading comma, Task_CostAll and Task_Cost each once, no Other_Id, and no
            // loss of Task_Cost although Task_CostAll begins with it.
            Assert.Equal(",Task_CostAll,Task_Cost", UiTools.GetFieldByGrid(grid, "TASK"));
        }

        [Fact]
        public void StartStopAndDeleteMoveTheSelectedJobs()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            int stopped = ServerFixture.NewJob("停止的", 6, 1), rendering = ServerFixture.NewJob("渲染的", 8, 1), done = ServerFixture.NewJob("完成的", 16, 1);
            ClientMainForm main = OpenMain();
            AutoRenderCtrl jobs = Page<AutoRenderCtrl>(main);
            Column(jobs, "Task_JobName", n => n.Count == 3);
            Func<int, object> state = id => RenderServer.Db.Scalar("SELECT Task_StatId FROM RENDER_TASK WHERE Task_Id=@p0", id);

            UiDriver.Field<SkinDataGridView>(jobs, "GvSrc").ClearSelection();
            // With nothing selected both messages show, joined by a line break: the confirmation
            // first, then the request to select a job.
            Assert.Equal("确定开始所选任务?\n请选择任务！", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Start").PerformClick));

            Select(jobs, "停止的");
            Assert.Equal("确定开始所选任务?", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Start").PerformClick));
            Assert.Contains("排队中", Column(jobs, "Task_StatName", s => s.Contains("排队中")));
            // Starting the job made with status 6 sets it to 2 in the database, which the grid
            // names 排队中.
            Assert.Equal(2, state(stopped));

            Select(jobs, "渲染的");
            Assert.Equal("确定停止所选任务?", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Stop").PerformClick));
            // After Stop exactly one job reads 已停止, the started one still reads 排队中 and none reads
            // 渲染中, so two rows are not 已完成; the stopped job's status becomes 6.
            Assert.Equal(2, Column(jobs, "Task_StatName", s => s.Count(x => x == "已停止") == 1 && s.Contains("排队中") && !s.Contains("渲染中")).Count(x => x != "已完成"));
            Assert.Equal(6, state(rendering));

            Select(jobs, "完成的");
            Assert.Equal("确定删除所选任务?", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Delete").PerformClick));
            Assert.Equal(2, Column(jobs, "Task_JobName", n => n.Count == 2).Count);
            // The deleted job's row is gone, so Scalar finds no value.
            Assert.Null(state(done));
            main.Close();
        }

        [Fact]
        public void RecordsTabSearchesThePaidRecordsByDate()
        {
            string name = ServerFixture.NewUser("pw");
            ServerFixture.SignIn(name, "pw");
            // Two paid records (status 16) of 100 and 50, and one of 70 with status 0 that the
            // list must never show, even inside the date range.
            foreach (object[] r in new[] { new object[] { 16, 100, "2026-01-05" }, new object[] { 16, 50, "2026-02-10" }, new object[] { 0, 70, "2026-02-11" } })
                RenderServer.Db.Execute("INSERT INTO RENDER_COSTRECORD (Costrecord_UserId, Costrecord_UserName, Costrecord_StatId, Costrecord_PayKind, Costrecord_KindName, Costrecord_Cost, Costrecord_NotifyTime) VALUES (@p0, @p1, @p2, 1, '充值', @p3, @p4)",
                    AppConfig.UserId, name, r[0], r[1], r[2]);
            ClientMainForm main = OpenMain();
            UiDriver.Field<SkinButton>(main, "BT_Cost").PerformClick();
            // BT_Cost switches the main tab to index 1, the records page.
            Assert.Equal(1, UiDriver.Field<SkinTabControl>(main, "MainTab").SelectedIndex);
            AliPayRecordCtrl records = Page<AliPayRecordCtrl>(main);

            UiDriver.Field<DateTimePicker>(records, "Start_Time").Value = new DateTime(2026, 1, 1);
            UiDriver.Field<DateTimePicker>(records, "End_Time").Value = new DateTime(2026, 2, 28);
            UiDriver.Field<SkinButton>(records, "skinButton2").PerformClick();
            // January 1 to February 28 covers both paid records; the 70 one stays out by its
            // status alone.
            Assert.Equal(new[] { "100.00", "50.00" }, Column(records, "Costrecord_Cost", n => n.Count == 2));

            UiDriver.Field<DateTimePicker>(records, "Start_Time").Value = new DateTime(2026, 2, 10);
            UiDriver.Field<SkinButton>(records, "skinButton2").PerformClick();
            // A start of February 10 still keeps the record dated that day, so the start date
            // counts inclusively.
            Assert.Equal(new[] { "50.00" }, Column(records, "Costrecord_Cost", n => n.Count == 1));

            UiDriver.Field<SkinButton>(main, "BT_Render").PerformClick();
            Assert.Equal(0, UiDriver.Field<SkinTabControl>(main, "MainTab").SelectedIndex);
            // Clicking the pager's skinLabel3 answers with this message box.
            Assert.Equal("找不到客服QQ连接！", UiDriver.MessageOf(() => UiDriver.Raise(UiDriver.Field<SkinLabel>(UiDriver.Field<PageHelper>(main, "pageHelper1"), "skinLabel3"), "OnClick", EventArgs.Empty)));
            main.Close();
        }
    }
}
