/*
 * Shows the current user's render tasks from the RENDER_TASK table in a paged grid and acts on the
 * selected rows. The base class fetches the data; this control narrows it by kind, status and
 * task-name search, and draws a status icon and a screenshot link in each row. Start, stop and
 * delete send one remote call per server IP, with the task ids grouped from the selected rows.
 * Downloads, uploads and compression go through a TransferManager that is only created in the Load
 * handler, so AutoRend, ComPressFile, StartUploadFile and StopUploadFile need Load to have run
 * first. The refresh, search and filter handlers share one SearchTime stamp, which limits them to
 * one accepted request every five seconds.
 */
namespace NORDENIA.Client.UIManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using NORDENIA.AppCore;
    using NORDENIA.Db.Dao;
    using NORDENIA.Db.Dao.TaskServiceReference;
    using NORDENIA.ConfigTools;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows.Forms;
    using System.Data;

    public class AutoRenderCtrl : RenderBaseCtrl
    {
        private CCWin.SkinControl.SkinButton Btn_Delete;
        private CCWin.SkinControl.SkinButton Btn_Download;
        private CCWin.SkinControl.SkinComboBox combo_kind;
        private CCWin.SkinControl.SkinComboBox combo_stat;
        private FolderBrowserDialog DownloadDir;
        private SaveFileDialog DownLoadFile;
        private CCWin.SkinControl.SkinDataGridView GvSrc;
        private DataGridViewProgressColumn Process;
        private CCWin.SkinControl.SkinContextMenuStrip RowOp_ContextMenuStrip;
        private DataGridViewLinkColumn Screen_Shot;
        private FlowLayoutPanel skinFlowLayoutPanel1;
        private CCWin.SkinControl.SkinPanel skinPanel1;
        /// <summary>
        /// Static, so every AutoRenderCtrl instance locks the same object in
        /// GvSrc_DataBindingComplete, and no two grids fill icons and links at the same time.
        /// </summary>
        private static object SynObj = new object();
        private DataGridViewTextBoxColumn Task_Cost;
        private DataGridViewTextBoxColumn Task_CreateTime;
        private DataGridViewTextBoxColumn Task_ExpTime;
        private DataGridViewTextBoxColumn Task_FuncCost;
        private DataGridViewTextBoxColumn Task_JobName;
        private DataGridViewTextBoxColumn Task_RenderResult;
        private DataGridViewTextBoxColumn Task_StatName;
        private DataGridViewTextBoxColumn Task_ThreadNum;
        private DataGridViewTextBoxColumn Tran_Speed;
        private NotifyInfoForm notifyinfoform = new NotifyInfoForm();
        private DataGridViewImageColumn Stat_Pic;
        private CCWin.SkinControl.SkinWaterTextBox BaseText;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first throttle check sees a gap of years and is
        /// accepted.
        /// </summary>
        private DateTime SearchTime = new DateTime();
        /// <summary>
        /// The neutral predicate " 1=1 " keeps the ConstWhere built in SearchData and
        /// combo_kind_SelectedIndexChanged valid when no name search is active.
        /// </summary>
        private string SearchStr = " 1=1 ";
        private CCWin.SkinControl.SkinButton Btn_Start;
        private CCWin.SkinControl.SkinButton Btn_Stop;
        private CCWin.SkinControl.SkinButton skinButton1;
        private CCWin.SkinControl.SkinTextBox skinTextBox1;
        private ImageList imageList;
        /// <summary>
        /// Stays null until AutoRenderCtrl_Load runs, and every upload or download path
        /// dereferences it.
        /// </summary>
        private TransferManager uploadmanager = null;
        private OpenFileDialog UploadFile;
        private ToolStripMenuItem Menu_Delete;
        private ToolStripMenuItem Menu_Start;
        private ToolStripMenuItem Menu_Stop;
        private ToolStripMenuItem Menu_Download;
        private CCWin.SkinControl.SkinContextMenuStrip Download_ContextMenuStrip;
        private ToolStripMenuItem 下载ToolStripMenuItem2;
        private ToolStripMenuItem 另存ToolStripMenuItem1;
        private ToolStripMenuItem 默认位置ToolStripMenuItem;
        private IContainer components = null;

        /// <summary>
        /// The select list adds two computed columns, "0 Process" and a blank char(32)
        /// "Tran_Speed", so the grid's Process and Tran_Speed columns have fields to bind to. Rows
        /// are ordered by TASK_ID descending, newest first, and the user condition is built from
        /// AppConfig.UserId once, at construction.
        /// </summary>
        public AutoRenderCtrl() : base("RENDER_TASK", "Task_Id,Task_StatId,Task_KindId,Task_FileId,Task_Name,Task_AliFlag,Task_ServerIp,0 Process,CAST('' as char(32))  Tran_Speed,Task_ClientPath", "Task_UserId=" + AppConfig.UserId.ToString(), "1=1", " ORDER BY TASK_ID DESC ", null)
        {
            this.InitializeComponent();
            // Assigned after InitializeComponent because GvSrc is created there and is null before
            // it.
            base.GridView = this.GvSrc;
        }

        /// <summary>
        /// Same arguments as the parameterless constructor, plus the given page helper, so the two
        /// base calls must be kept in step when the query changes.
        /// </summary>
        public AutoRenderCtrl(PageHelper pagehelper) : base("RENDER_TASK", "Task_Id,Task_StatId,Task_KindId,Task_FileId,Task_Name,Task_AliFlag,Task_ServerIp,0 Process,CAST('' as char(32))  Tran_Speed,Task_ClientPath", "Task_UserId=" + AppConfig.UserId.ToString(), "1=1", " ORDER BY TASK_ID DESC ", pagehelper)
        {
            this.InitializeComponent();
            base.GridView = this.GvSrc;
        }

        public override void GetLimitData(Dictionary<string, int> limitdata)
        {
            base.GetLimitDataRemote(limitdata);
        }

        protected override void InvokeGetData(string sql, Dictionary<string, int> limitparam)
        {
            try
            {
                // If the remote call throws, EndWait(null) is still called and the error is
                // logged, so the control does not stay waiting for data that will never arrive.
                ServerTools.InvokeGetRemoteData(sql, base.MainKey, null, limitparam, this);
            }
            catch (Exception ex)
            {
                base.EndWait(null);
                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        private void 另存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks the selection first, so the folder dialog only opens when at least one task
            // row is selected.
            DataTable checkTable = this.GetCheckTable();
            if ((checkTable == null) || (checkTable.Rows.Count == 0))
            {
                MessageBox.Show("请选择要下载的任务！");
            }
            else if (this.DownloadDir.ShowDialog(this) == DialogResult.OK)
            {
                this.DownLoadFiles(checkTable, this.DownloadDir.SelectedPath);
            }
        }

        private void 下载ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // With no DOWNLOADDIR setting, the user picks a folder through DownLoadSelect, and the
            // dialog's SelectedPath is written to the ini file under SERVER so the next download
            // skips the dialog.
            string defaultDir = AppMainConfig.GetConfigStr("DOWNLOADDIR");
            if ((defaultDir == null) || (defaultDir == ""))
            {
                this.DownLoadSelect();
                IniFiles files = new IniFiles(AppDomain.CurrentDomain.BaseDirectory + AppMainConfig.ConfigFile);
                files.IniWritevalue("SERVER", "DOWNLOADDIR", this.DownloadDir.SelectedPath);
            }
            else
            {
                DataTable checkTable = this.GetCheckTable();
                if ((checkTable == null) || (checkTable.Rows.Count == 0))
                {
                    MessageBox.Show("请选择要下载的任务！");
                }
                else
                {
                    // Creates the configured folder if it is missing, so a stored path that was
                    // removed since is rebuilt instead of failing the download.
                    if (!Directory.Exists(defaultDir))
                    {
                        Directory.CreateDirectory(defaultDir);
                    }
                    this.DownLoadFiles(checkTable, defaultDir);
                }
            }
        }

        /// <summary>
        /// Order matters: the grid is styled, data is requested, the combos are filled, and only
        /// then is the TransferManager built over GvSrc and SrcBin. ContinueUpload(null) then runs
        /// at once; StartUploadFile passes a list of ids there instead of null.
        /// </summary>
        private void AutoRenderCtrl_Load(object sender, EventArgs e)
        {
            this.InitGridViewStyle();
            base.GetLimitDataRemote();
            this.InstallComboBox();
            this.uploadmanager = new TransferManager(this.GvSrc, base.SrcBin, this);
            this.uploadmanager.ContinueUpload(null);
        }

        private void InitGridViewStyle()
        {
            // Header cells get only top and bottom borders and body cells only a bottom border, so
            // rows are separated by horizontal lines with no vertical grid.
            this.GvSrc.AdvancedColumnHeadersBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            this.GvSrc.AdvancedColumnHeadersBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
            this.GvSrc.AdvancedColumnHeadersBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            this.GvSrc.AdvancedColumnHeadersBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            this.GvSrc.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            this.GvSrc.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
            this.GvSrc.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            this.GvSrc.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            this.GvSrc.RowHeadersVisible = false;
        }

        private void InstallComboBox()
        {
            // The name and where-clause arrays are parallel; index i pairs a display name with its
            // SQL condition inside ListItemData. The arrays must stay the same length, and the
            // last entry of each is the 1=1 catch-all.
            string[] kindnames = new string[] { "效果图", "动画", "全部" };
            string[] kindwheres = new string[] { "Task_KindId=1", "Task_KindId=2", "1=1" };
            string[] statnames = new string[] { "未完", "已完", "停止", "全部" };
            // The first status clause matches every id below 16 except 6: for example 8 matches,
            // while 6 and 16 do not and are matched by their own entries.
            string[] statwheres = new string[] { "Task_StatId<16 and Task_StatId<>6", "Task_StatId=16", "Task_StatId=6", "1=1" };
            this.combo_kind.Items.Clear();
            for (int i = 0; i < kindnames.Length; i++)
            {
                this.combo_kind.Items.Add(new ListItemData(kindwheres[i], kindnames[i]));
            }
            this.combo_stat.Items.Clear();
            for (int i = 0; i < statnames.Length; i++)
            {
                this.combo_stat.Items.Add(new ListItemData(statwheres[i], statnames[i]));
            }
        }

        public void RefreshData()
        {
            // Refreshes through the base class's task callback with true and an empty string; it
            // bypasses the five-second throttle, which only skinButton1_Click applies.
            base.RefreshTaskCallBack(true, "");
        }

        public void AutoRend(string filepath, string taskname)
        {
            // Passes the path and task name straight to the TransferManager, so it fails if called
            // before the Load handler has created it.
            this.uploadmanager.DoUpLoad(filepath, taskname);
        }

        private void Btn_Delete_Click(object sender, EventArgs e)
        {
            // Any answer other than No proceeds, which includes a dialog closed without choosing.
            if (MessageBox.Show(this, "确定删除所选任务?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
            {
                DataTable checkTable = this.GetCheckTable();
                // Only null is rejected. An empty table yields no groups and therefore sends no
                // remove calls.
                if (checkTable == null)
                {
                    MessageBox.Show("请选择任务！");
                }
                else
                {
                    // Rows are grouped by Task_ServerIp so each server gets one call with its own
                    // ids; for example rows (1,"A"), (2,"B"), (3,"A") give A:[1,3] and B:[2].
                    var list = from grouprow in checkTable.AsEnumerable().GroupBy(row => row["Task_ServerIp"].ToString()) select new { ids = grouprow.Select<DataRow, int>(row => Convert.ToInt32(row["TASK_ID"])).ToArray<int>(), serverip = grouprow.Key };
                    list.ToList().ForEach(grouprow => ServerTools.InvokeRemoveTask(grouprow.ids.ToList<int>(), this, grouprow.serverip));
                }
            }
        }

        private void Btn_Download_Click(object sender, EventArgs e)
        {
        }

        private void Btn_Download_MouseClick(object sender, MouseEventArgs e)
        {
            // Any mouse click on the button opens the download menu anchored at the button's
            // bottom-right corner, at (Width, Height) in button coordinates.
            this.Btn_Download.ContextMenuStrip.Show(this.Btn_Download, new Point(this.Btn_Download.Width, this.Btn_Download.Height));
        }

        public override void ComPressFile(RenderUserFile[] filelist)
        {
            // Logs the count, then starts one compression per file on a thread-pool thread through
            // the delegate's BeginInvoke. The lambda parameter is fresh on each ForEach call, so
            // each action captures its own file.
            LogHelper.WriteLog(base.GetType(), "=====filelist======" + filelist.Length.ToString());
            filelist.ToList<RenderUserFile>().ForEach(delegate (RenderUserFile userfile) {
                Action action = () => this.uploadmanager.CompressFile(userfile.UserFile_ClientPath, userfile.UserFile_Id, userfile.UserFile_ServerIp);
                action.BeginInvoke(null, null);
            });
        }

        private void combo_kind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compared against the SearchTime shared with refresh and search, so a filter change
            // within five seconds of any of them is refused.
            if (((DateTime.Now - this.SearchTime).TotalSeconds < 5.0))
            {
                MessageBox.Show("亲，刷新太频繁了！");
            }
            else
            {
                // The stamp is only moved on accepted requests, so refused clicks do not extend
                // the wait.
                this.SearchTime = DateTime.Now;
                if (this.combo_kind.SelectedItem != null)
                {
                    // The whole constant where-clause is rebuilt, user restriction and name search
                    // included, so changing the kind drops neither. The trailing " AND " lets the
                    // base class append its own condition.
                    base.ConstWhere = "Task_UserId=" + AppConfig.UserId.ToString() + " AND " + ((ListItemData) this.combo_kind.SelectedItem).ID + " AND " + this.SearchStr + " AND ";
                    // For example, user 7 with kind Task_KindId=2 and no search gives
                    // "Task_UserId=7 AND Task_KindId=2 AND  1=1  AND ".
                    base.GetLimitDataRemote();
                }
            }
        }

        private void combo_stat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((DateTime.Now - this.SearchTime).TotalSeconds < 5.0))
            {
                MessageBox.Show("亲，刷新太频繁了！");
            }
            else
            {
                this.SearchTime = DateTime.Now;
                if (this.combo_stat.SelectedItem != null)
                {
                    // The status condition is passed as an argument and is not written into
                    // ConstWhere, unlike the kind and search conditions.
                    base.GetLimitDataRemote(((ListItemData) this.combo_stat.SelectedItem).ID);
                }
            }
        }

        private void CreateDirtory(string path)
        {
            // Creates the parent directory of a file path, but only when the file itself does not
            // exist yet.
            if (!File.Exists(path))
            {
                string directoryName = Path.GetDirectoryName(path);
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
            }
        }

        private void DownLoadFiles(DataTable checkdt, string dir)
        {
            // Hands the selected rows and target folder to the TransferManager together with the
            // flag true.
            this.uploadmanager.DoDownload(checkdt, dir, true);
        }

        private void DownLoadSelect()
        {
            // If the dialog is cancelled, nothing is downloaded and no message is shown.
            DataTable checkTable = this.GetCheckTable();
            if ((checkTable == null) || (checkTable.Rows.Count == 0))
            {
                MessageBox.Show("请选择要下载的任务！");
            }
            else if (this.DownloadDir.ShowDialog(this) == DialogResult.OK)
            {
                this.DownLoadFiles(checkTable, this.DownloadDir.SelectedPath);
            }
        }

        private void 默认目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DownloadDir().ShowDialog(this);
        }

        private void GvSrc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so header clicks are ignored, and only the
            // Screen_Shot column reacts.
            if (e.RowIndex >= 0 && this.GvSrc.Columns[e.ColumnIndex].Name == "Screen_Shot")
            {
                object cellValue = this.GvSrc.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                // The link text is only written for rows with status 8 in
                // GvSrc_DataBindingComplete, so only those rows start a screenshot.
                if ((cellValue != null) && (cellValue.ToString() == "截屏"))
                {
                    if (base.SrcBin.DataSource != null)
                    {
                        // The row is read from CurrentRow and not from e.RowIndex, and its
                        // Task_ServerIp, Task_Name and TASK_ID drive the request.
                        DataRow row = ((DataRowView) this.GvSrc.CurrentRow.DataBoundItem).Row;
                        if (row != null)
                        {
                            // A new proxy is made for each click and pointed at the task's server
                            // IP; the completion handler closes it.
                            NORDENIA.Db.Dao.TranferServiceReference.TransferServiceClient serviceProxy = new NORDENIA.Db.Dao.TranferServiceReference.TransferServiceClient("TranferServiceEndPoint");
                            VarTools.Instance.SetEndPointVia(serviceProxy.Endpoint, 0, row["Task_ServerIp"].ToString(), 1);
                            serviceProxy.CheckScreenEnableCompleted += new EventHandler<NORDENIA.Db.Dao.TranferServiceReference.CheckScreenEnableCompletedEventArgs>(this.ServiceProxy_CheckScreenEnableCompleted);
                            // The server and task name are stored before the async call, so they
                            // are in place when the completion handler asks for the screenshot.
                            ScreenShotCallback.Instance.SetScreenInfo(row["Task_ServerIp"].ToString(), row["Task_Name"].ToString());
                            serviceProxy.CheckScreenEnableAsync(Convert.ToInt32(row["TASK_ID"]));
                        }
                    }
                }
            }
        }

        private void GvSrc_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Held for the whole pass, so concurrent binding completions on any instance are
            // serialised.
            lock (SynObj)
            {
                try
                {
                    foreach (DataGridViewRow row in this.GvSrc.Rows)
                    {
                        // Rows without a bound DataRowView are skipped before their Task_StatId is
                        // read.
                        if (row.DataBoundItem != null)
                        {
                            DataRowView databounditem = (DataRowView) row.DataBoundItem;
                            int statId = Convert.ToInt32(databounditem.Row["Task_StatId"]);
                            string statColumn = "Stat_Pic";
                            // Only status 8 rows get the link text; other rows keep a null link
                            // cell, which GvSrc_CellClick ignores.
                            if (statId == 8)  //渲染中状态
                            {
                                if (row.Cells["Screen_Shot"].Value == null)
                                {
                                    row.Cells["Screen_Shot"].Value = "截屏";
                                }
                            }
                            // The icon is only set while the cell is empty, so repeated binding
                            // completions do not replace it. A status id outside the listed cases
                            // leaves the cell empty, and ids -2 and 6 share the same icon.
                            if (row.Cells[statColumn].Value == null)
                            {
                                switch (statId)
                                {
                                    case -2:
                                        row.Cells[statColumn].Value = Properties.Resources.control_pause_16px_512917_easyicon_net;
                                        break;

                                    case -1:
                                        row.Cells[statColumn].Value = Properties.Resources.packing;
                                        break;

                                    case 0:
                                        row.Cells[statColumn].Value = Properties.Resources.file_upload;
                                        break;

                                    case 1:
                                        row.Cells[statColumn].Value = Properties.Resources.draft;
                                        break;

                                    case 2:
                                        row.Cells[statColumn].Value = Properties.Resources.traffic_lights_16px_562876_easyicon_net;
                                        break;

                                    case 4:
                                        row.Cells[statColumn].Value = Properties.Resources.analyse;
                                        break;

                                    case 6:
                                        row.Cells[statColumn].Value = Properties.Resources.control_pause_16px_512917_easyicon_net;
                                        break;

                                    case 8:
                                        row.Cells[statColumn].Value = Properties.Resources.rendering;
                                        break;

                                    case 16:
                                        row.Cells[statColumn].Value = Properties.Resources.doc_picture_16px_1086914_easyicon_net;
                                        break;

                                    case 32:
                                        row.Cells[statColumn].Value = Properties.Resources.clear;
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed so a bad row does not break binding; rows
                    // after it in that pass are left unfilled.
                    LogHelper.WriteLog(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// With AutoGenerateColumns off, only the columns added here appear, and each
        /// DataPropertyName must match a field name in the query result for that column to bind.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoRenderCtrl));
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.GvSrc = new CCWin.SkinControl.SkinDataGridView();
            this.Stat_Pic = new DataGridViewImageColumn();
            this.Task_JobName = new DataGridViewTextBoxColumn();
            this.Task_StatName = new DataGridViewTextBoxColumn();
            this.Task_CreateTime = new DataGridViewTextBoxColumn();
            this.Screen_Shot = new DataGridViewLinkColumn();
            this.Task_RenderResult = new DataGridViewTextBoxColumn();
            this.Task_Cost = new DataGridViewTextBoxColumn();
            this.Task_FuncCost = new DataGridViewTextBoxColumn();
            this.Task_ExpTime = new DataGridViewTextBoxColumn();
            this.Task_ThreadNum = new DataGridViewTextBoxColumn();
            this.Process = new DataGridViewProgressColumn();
            this.Tran_Speed = new DataGridViewTextBoxColumn();
            this.RowOp_ContextMenuStrip = new CCWin.SkinControl.SkinContextMenuStrip();
            this.Menu_Start = new ToolStripMenuItem();
            this.Menu_Stop = new ToolStripMenuItem();
            this.Menu_Delete = new ToolStripMenuItem();
            this.Menu_Download = new ToolStripMenuItem();
            this.skinFlowLayoutPanel1 = new FlowLayoutPanel();
            this.Btn_Start = new CCWin.SkinControl.SkinButton();
            this.imageList = new ImageList();
            this.Btn_Download = new CCWin.SkinControl.SkinButton();
            this.Download_ContextMenuStrip = new CCWin.SkinControl.SkinContextMenuStrip();
            this.下载ToolStripMenuItem2 = new ToolStripMenuItem();
            this.另存ToolStripMenuItem1 = new ToolStripMenuItem();
            this.默认位置ToolStripMenuItem = new ToolStripMenuItem();
            this.Btn_Stop = new CCWin.SkinControl.SkinButton();
            this.Btn_Delete = new CCWin.SkinControl.SkinButton();
            this.skinButton1 = new CCWin.SkinControl.SkinButton();
            this.combo_kind = new CCWin.SkinControl.SkinComboBox();
            this.combo_stat = new CCWin.SkinControl.SkinComboBox();
            this.skinTextBox1 = new CCWin.SkinControl.SkinTextBox();
            this.BaseText = new CCWin.SkinControl.SkinWaterTextBox();
            this.UploadFile = new OpenFileDialog();
            this.DownLoadFile = new SaveFileDialog();
            this.DownloadDir = new FolderBrowserDialog();
            ((ISupportInitialize) base.SrcBin).BeginInit();
            this.skinPanel1.SuspendLayout();
            ((ISupportInitialize) this.GvSrc).BeginInit();
            this.RowOp_ContextMenuStrip.SuspendLayout();
            this.skinFlowLayoutPanel1.SuspendLayout();
            this.Download_ContextMenuStrip.SuspendLayout();
            this.skinTextBox1.SuspendLayout();
            base.SuspendLayout();
            this.skinPanel1.BackColor = Color.White;
            this.skinPanel1.Controls.Add(this.GvSrc);
            this.skinPanel1.Controls.Add(this.skinFlowLayoutPanel1);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new Size(920, 511);
            this.skinPanel1.TabIndex = 0;
            this.GvSrc.AllowUserToAddRows = false;
            this.GvSrc.AllowUserToDeleteRows = false;
            this.GvSrc.AllowUserToOrderColumns = true;
            this.GvSrc.AllowUserToResizeRows = false;
            this.GvSrc.AlternatingCellBackColor = Color.White;
            style.BackColor = Color.White;
            this.GvSrc.AlternatingRowsDefaultCellStyle = style;
            this.GvSrc.AutoGenerateColumns = false;
            this.GvSrc.BackgroundColor = SystemColors.Window;
            this.GvSrc.BorderStyle = BorderStyle.None;
            this.GvSrc.ColumnFont = null;
            this.GvSrc.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = Color.FromArgb(247, 246, 239);
            style2.Font = new Font("微软雅黑", 9f);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.GvSrc.ColumnHeadersDefaultCellStyle = style2;
            this.GvSrc.ColumnHeadersHeight = 35;
            this.GvSrc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GvSrc.Columns.AddRange(new DataGridViewColumn[] { this.Stat_Pic, this.Task_JobName, this.Task_StatName, this.Task_CreateTime, this.Screen_Shot, this.Task_RenderResult, this.Task_Cost, this.Task_FuncCost, this.Task_ExpTime, this.Task_ThreadNum, this.Process, this.Tran_Speed });
            this.GvSrc.ColumnSelectForeColor = SystemColors.HighlightText;
            this.GvSrc.ContextMenuStrip = this.RowOp_ContextMenuStrip;
            this.GvSrc.DataSource = base.SrcBin;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = Color.White;
            style3.Font = new Font("微软雅黑", 9f);
            style3.ForeColor = SystemColors.ControlText;
            style3.SelectionBackColor = Color.FromArgb(59, 188, 240);
            style3.SelectionForeColor = Color.White;
            style3.WrapMode = DataGridViewTriState.False;
            this.GvSrc.DefaultCellStyle = style3;
            this.GvSrc.Dock = DockStyle.Fill;
            this.GvSrc.EnableHeadersVisualStyles = false;
            this.GvSrc.Font = new Font("微软雅黑", 9f);
            this.GvSrc.GridColor = SystemColors.GradientActiveCaption;
            this.GvSrc.HeadFont = new Font("微软雅黑", 9f);
            this.GvSrc.HeadSelectForeColor = SystemColors.HighlightText;
            this.GvSrc.Location = new Point(0, 87);
            this.GvSrc.Margin = new Padding(0);
            this.GvSrc.Name = "GvSrc";
            this.GvSrc.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.GvSrc.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            style4.ForeColor = SystemColors.WindowText;
            style4.SelectionBackColor = SystemColors.Highlight;
            style4.SelectionForeColor = SystemColors.HighlightText;
            this.GvSrc.RowsDefaultCellStyle = style4;
            this.GvSrc.RowTemplate.Height = 30;
            this.GvSrc.RowTemplate.ReadOnly = true;
            this.GvSrc.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GvSrc.Size = new Size(920, 424);
            this.GvSrc.TabIndex = 5;
            this.GvSrc.TitleBack = null;
            this.GvSrc.TitleBackColorBegin = Color.White;
            this.GvSrc.TitleBackColorEnd = Color.White;
            this.GvSrc.CellClick += new DataGridViewCellEventHandler(this.GvSrc_CellClick);
            this.GvSrc.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.GvSrc_DataBindingComplete);
            this.Stat_Pic.DataPropertyName = "Stat_Pic";
            this.Stat_Pic.HeaderText = "";
            this.Stat_Pic.Name = "Stat_Pic";
            this.Stat_Pic.Resizable = DataGridViewTriState.True;
            this.Stat_Pic.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Stat_Pic.Width = 37;
            this.Task_JobName.DataPropertyName = "Task_JobName";
            this.Task_JobName.HeaderText = "任务名称";
            this.Task_JobName.Name = "Task_JobName";
            this.Task_JobName.Width = 190;
            this.Task_StatName.DataPropertyName = "Task_StatName";
            this.Task_StatName.HeaderText = "状态";
            this.Task_StatName.Name = "Task_StatName";
            this.Task_StatName.Width = 52;
            this.Task_CreateTime.DataPropertyName = "Task_CreateTime";
            this.Task_CreateTime.HeaderText = "提交时间";
            this.Task_CreateTime.Name = "Task_CreateTime";
            this.Task_CreateTime.Width = 133;
            this.Screen_Shot.ActiveLinkColor = Color.Blue;
            this.Screen_Shot.DataPropertyName = "Screen_Shot";
            this.Screen_Shot.HeaderText = "截屏";
            this.Screen_Shot.Name = "Screen_Shot";
            this.Screen_Shot.Resizable = DataGridViewTriState.True;
            this.Screen_Shot.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Screen_Shot.VisitedLinkColor = Color.Blue;
            this.Screen_Shot.Width = 40;
            this.Task_RenderResult.DataPropertyName = "Task_RenderResult";
            this.Task_RenderResult.HeaderText = "渲染耗时";
            this.Task_RenderResult.Name = "Task_RenderResult";
            this.Task_RenderResult.Width = 88;
            this.Task_Cost.DataPropertyName = "Task_Cost";
            this.Task_Cost.HeaderText = "应收";
            this.Task_Cost.Name = "Task_Cost";
            this.Task_Cost.Width = 64;
            this.Task_FuncCost.DataPropertyName = "Task_FuncCost";
            this.Task_FuncCost.HeaderText = "实收";
            this.Task_FuncCost.Name = "Task_FuncCost";
            this.Task_FuncCost.Width = 64;
            this.Task_ExpTime.DataPropertyName = "Task_ExpTime";
            this.Task_ExpTime.HeaderText = "有效下载时间";
            this.Task_ExpTime.Name = "Task_ExpTime";
            this.Task_ExpTime.Width = 88;
            this.Task_ThreadNum.DataPropertyName = "Task_ThreadNum";
            this.Task_ThreadNum.HeaderText = "线程数";
            this.Task_ThreadNum.Name = "Task_ThreadNum";
            this.Task_ThreadNum.Resizable = DataGridViewTriState.True;
            this.Task_ThreadNum.Width = 55;
            this.Process.DataPropertyName = "Process";
            this.Process.HeaderText = "进度";
            this.Process.Name = "Process";
            this.Process.Resizable = DataGridViewTriState.True;
            this.Process.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Process.Width = 90;
            this.Tran_Speed.DataPropertyName = "Tran_Speed";
            this.Tran_Speed.HeaderText = "速度";
            this.Tran_Speed.Name = "Tran_Speed";
            this.Tran_Speed.ReadOnly = true;
            this.Tran_Speed.Width = 75;
            this.RowOp_ContextMenuStrip.Arrow = Color.Black;
            this.RowOp_ContextMenuStrip.Back = Color.White;
            this.RowOp_ContextMenuStrip.BackRadius = 4;
            this.RowOp_ContextMenuStrip.Base = Color.FromArgb(105, 200, 254);
            this.RowOp_ContextMenuStrip.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
            this.RowOp_ContextMenuStrip.Fore = Color.Black;
            this.RowOp_ContextMenuStrip.HoverFore = Color.White;
            this.RowOp_ContextMenuStrip.ItemAnamorphosis = true;
            this.RowOp_ContextMenuStrip.ItemBorder = Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.ItemBorderShow = true;
            this.RowOp_ContextMenuStrip.ItemHover = Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.ItemPressed = Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.ItemRadius = 4;
            this.RowOp_ContextMenuStrip.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.RowOp_ContextMenuStrip.Items.AddRange(new ToolStripItem[] { this.Menu_Start, this.Menu_Stop, this.Menu_Delete, this.Menu_Download });
            this.RowOp_ContextMenuStrip.ItemSplitter = Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.Name = "RowOp_ContextMenuStrip";
            this.RowOp_ContextMenuStrip.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.RowOp_ContextMenuStrip.Size = new Size(101, 92);
            this.RowOp_ContextMenuStrip.SkinAllColor = true;
            this.RowOp_ContextMenuStrip.TitleAnamorphosis = true;
            this.RowOp_ContextMenuStrip.TitleColor = Color.FromArgb(209, 228, 236);
            this.RowOp_ContextMenuStrip.TitleRadius = 4;
            this.RowOp_ContextMenuStrip.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.Menu_Start.Name = "menu_start";
            this.Menu_Start.Size = new Size(100, 22);
            this.Menu_Start.Text = "开始";
            this.Menu_Start.Click += new EventHandler(this.Btn_Start_Click);
            this.Menu_Stop.Name = "menu_stop";
            this.Menu_Stop.Size = new Size(100, 22);
            this.Menu_Stop.Text = "停止";
            this.Menu_Stop.Click += new EventHandler(this.Btn_Stop_Click);
            this.Menu_Delete.Name = "menu_del";
            this.Menu_Delete.Size = new Size(100, 22);
            this.Menu_Delete.Text = "删除";
            this.Menu_Delete.Click += new EventHandler(this.Btn_Delete_Click);
            this.Menu_Download.Name = "menu_download";
            this.Menu_Download.Size = new Size(100, 22);
            this.Menu_Download.Text = "下载";
            this.Menu_Download.Click += new EventHandler(this.下载ToolStripMenuItem1_Click);
            this.skinFlowLayoutPanel1.BackColor = Color.Transparent;
            this.skinFlowLayoutPanel1.Controls.Add(this.Btn_Start);
            this.skinFlowLayoutPanel1.Controls.Add(this.Btn_Download);
            this.skinFlowLayoutPanel1.Controls.Add(this.Btn_Stop);
            this.skinFlowLayoutPanel1.Controls.Add(this.Btn_Delete);
            this.skinFlowLayoutPanel1.Controls.Add(this.skinButton1);
            this.skinFlowLayoutPanel1.Controls.Add(this.combo_kind);
            this.skinFlowLayoutPanel1.Controls.Add(this.combo_stat);
            this.skinFlowLayoutPanel1.Controls.Add(this.skinTextBox1);
            this.skinFlowLayoutPanel1.Dock = DockStyle.Top;
            this.skinFlowLayoutPanel1.Location = new Point(0, 0);
            this.skinFlowLayoutPanel1.Name = "skinFlowLayoutPanel1";
            this.skinFlowLayoutPanel1.Size = new Size(920, 87);
            this.skinFlowLayoutPanel1.TabIndex = 3;
            this.skinFlowLayoutPanel1.WrapContents = false;
            this.Btn_Start.BackColor = Color.Transparent;
            this.Btn_Start.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Btn_Start.DownBack = null;
            this.Btn_Start.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.Btn_Start.Font = new Font("微软雅黑", 9f);
            this.Btn_Start.ImageAlign = ContentAlignment.TopCenter;
            this.Btn_Start.ImageIndex = 0;
            this.Btn_Start.ImageList = this.imageList;
            this.Btn_Start.Location = new Point(20, 9);
            this.Btn_Start.Margin = new Padding(20, 9, 3, 3);
            this.Btn_Start.MouseBack = null;
            this.Btn_Start.Name = "Btn_Start";
            this.Btn_Start.NormlBack = null;
            this.Btn_Start.Size = new Size(42, 70);
            this.Btn_Start.TabIndex = 1;
            this.Btn_Start.Text = "开始";
            this.Btn_Start.TextAlign = ContentAlignment.BottomCenter;
            this.Btn_Start.UseVisualStyleBackColor = false;
            this.Btn_Start.Click += new EventHandler(this.Btn_Start_Click);
            this.imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "开始.png");
            this.imageList.Images.SetKeyName(1, "删除.png");
            this.imageList.Images.SetKeyName(2, "刷新.png");
            this.imageList.Images.SetKeyName(3, "下载.png");
            this.imageList.Images.SetKeyName(4, "圆形.png");
            this.imageList.Images.SetKeyName(5, "暂停.png");
            this.Btn_Download.BackColor = Color.Transparent;
            this.Btn_Download.ContextMenuStrip = this.Download_ContextMenuStrip;
            this.Btn_Download.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Btn_Download.DownBack = null;
            this.Btn_Download.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.Btn_Download.Font = new Font("微软雅黑", 9f);
            this.Btn_Download.ImageAlign = ContentAlignment.TopCenter;
            this.Btn_Download.ImageIndex = 3;
            this.Btn_Download.ImageList = this.imageList;
            this.Btn_Download.Location = new Point(74, 9);
            this.Btn_Download.Margin = new Padding(9, 9, 3, 3);
            this.Btn_Download.MouseBack = null;
            this.Btn_Download.Name = "Btn_Download";
            this.Btn_Download.NormlBack = null;
            this.Btn_Download.Size = new Size(42, 70);
            this.Btn_Download.TabIndex = 16;
            this.Btn_Download.Text = "下载";
            this.Btn_Download.TextAlign = ContentAlignment.BottomCenter;
            this.Btn_Download.UseVisualStyleBackColor = false;
            this.Btn_Download.Click += new EventHandler(this.Btn_Download_Click);
            this.Btn_Download.MouseClick += new MouseEventHandler(this.Btn_Download_MouseClick);
            this.Download_ContextMenuStrip.Arrow = Color.Black;
            this.Download_ContextMenuStrip.Back = Color.White;
            this.Download_ContextMenuStrip.BackRadius = 4;
            this.Download_ContextMenuStrip.Base = Color.FromArgb(105, 200, 254);
            this.Download_ContextMenuStrip.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
            this.Download_ContextMenuStrip.Fore = Color.Black;
            this.Download_ContextMenuStrip.HoverFore = Color.White;
            this.Download_ContextMenuStrip.ItemAnamorphosis = true;
            this.Download_ContextMenuStrip.ItemBorder = Color.FromArgb(60, 148, 212);
            this.Download_ContextMenuStrip.ItemBorderShow = true;
            this.Download_ContextMenuStrip.ItemHover = Color.FromArgb(60, 148, 212);
            this.Download_ContextMenuStrip.ItemPressed = Color.FromArgb(60, 148, 212);
            this.Download_ContextMenuStrip.ItemRadius = 4;
            this.Download_ContextMenuStrip.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.Download_ContextMenuStrip.Items.AddRange(new ToolStripItem[] { this.下载ToolStripMenuItem2, this.另存ToolStripMenuItem1, this.默认位置ToolStripMenuItem });
            this.Download_ContextMenuStrip.ItemSplitter = Color.FromArgb(60, 148, 212);
            this.Download_ContextMenuStrip.Name = "Download_ContextMenuStrip";
            this.Download_ContextMenuStrip.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.Download_ContextMenuStrip.Size = new Size(125, 70);
            this.Download_ContextMenuStrip.SkinAllColor = true;
            this.Download_ContextMenuStrip.TitleAnamorphosis = true;
            this.Download_ContextMenuStrip.TitleColor = Color.FromArgb(209, 228, 236);
            this.Download_ContextMenuStrip.TitleRadius = 4;
            this.Download_ContextMenuStrip.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.下载ToolStripMenuItem2.Name = "下载ToolStripMenuItem2";
            this.下载ToolStripMenuItem2.Size = new Size(124, 22);
            this.下载ToolStripMenuItem2.Text = "下载";
            this.下载ToolStripMenuItem2.Click += new EventHandler(this.下载ToolStripMenuItem2_Click);
            this.另存ToolStripMenuItem1.Name = "另存ToolStripMenuItem1";
            this.另存ToolStripMenuItem1.Size = new Size(124, 22);
            this.另存ToolStripMenuItem1.Text = "另存";
            this.另存ToolStripMenuItem1.Click += new EventHandler(this.另存ToolStripMenuItem1_Click);
            this.默认位置ToolStripMenuItem.Name = "默认位置ToolStripMenuItem";
            this.默认位置ToolStripMenuItem.Size = new Size(124, 22);
            this.默认位置ToolStripMenuItem.Text = "默认位置";
            this.默认位置ToolStripMenuItem.Click += new EventHandler(this.默认位置ToolStripMenuItem_Click);
            this.Btn_Stop.BackColor = Color.Transparent;
            this.Btn_Stop.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Btn_Stop.DownBack = null;
            this.Btn_Stop.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.Btn_Stop.Font = new Font("微软雅黑", 9f);
            this.Btn_Stop.ImageAlign = ContentAlignment.TopCenter;
            this.Btn_Stop.ImageIndex = 5;
            this.Btn_Stop.ImageList = this.imageList;
            this.Btn_Stop.Location = new Point(128, 9);
            this.Btn_Stop.Margin = new Padding(9, 9, 3, 3);
            this.Btn_Stop.MouseBack = null;
            this.Btn_Stop.Name = "Btn_Stop";
            this.Btn_Stop.NormlBack = null;
            this.Btn_Stop.Size = new Size(42, 70);
            this.Btn_Stop.TabIndex = 2;
            this.Btn_Stop.Text = "停止";
            this.Btn_Stop.TextAlign = ContentAlignment.BottomCenter;
            this.Btn_Stop.UseVisualStyleBackColor = false;
            this.Btn_Stop.Click += new EventHandler(this.Btn_Stop_Click);
            this.Btn_Delete.BackColor = Color.Transparent;
            this.Btn_Delete.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Btn_Delete.DownBack = null;
            this.Btn_Delete.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.Btn_Delete.Font = new Font("微软雅黑", 9f);
            this.Btn_Delete.ImageAlign = ContentAlignment.TopCenter;
            this.Btn_Delete.ImageIndex = 1;
            this.Btn_Delete.ImageList = this.imageList;
            this.Btn_Delete.Location = new Point(182, 9);
            this.Btn_Delete.Margin = new Padding(9, 9, 3, 3);
            this.Btn_Delete.MouseBack = null;
            this.Btn_Delete.Name = "Btn_Delete";
            this.Btn_Delete.NormlBack = null;
            this.Btn_Delete.Size = new Size(42, 70);
            this.Btn_Delete.TabIndex = 3;
            this.Btn_Delete.Text = "删除";
            this.Btn_Delete.TextAlign = ContentAlignment.BottomCenter;
            this.Btn_Delete.UseVisualStyleBackColor = false;
            this.Btn_Delete.Click += new EventHandler(this.Btn_Delete_Click);
            this.skinButton1.BackColor = Color.Transparent;
            this.skinButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton1.DownBack = null;
            this.skinButton1.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.skinButton1.Font = new Font("微软雅黑", 9f);
            this.skinButton1.ImageAlign = ContentAlignment.TopCenter;
            this.skinButton1.ImageIndex = 2;
            this.skinButton1.ImageList = this.imageList;
            this.skinButton1.Location = new Point(236, 9);
            this.skinButton1.Margin = new Padding(9, 9, 3, 3);
            this.skinButton1.MouseBack = null;
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = null;
            this.skinButton1.Size = new Size(42, 70);
            this.skinButton1.TabIndex = 5;
            this.skinButton1.Text = "刷新";
            this.skinButton1.TextAlign = ContentAlignment.BottomCenter;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new EventHandler(this.skinButton1_Click);
            this.combo_kind.BaseColor = Color.LightCyan;
            this.combo_kind.DrawMode = DrawMode.OwnerDrawFixed;
            this.combo_kind.Font = new Font("微软雅黑", 9f);
            this.combo_kind.FormattingEnabled = true;
            this.combo_kind.Location = new Point(581, 30);
            this.combo_kind.Margin = new Padding(300, 30, 3, 3);
            this.combo_kind.Name = "combo_kind";
            this.combo_kind.Size = new Size(70, 24);
            this.combo_kind.TabIndex = 6;
            this.combo_kind.WaterText = "类型";
            this.combo_kind.SelectedIndexChanged += new EventHandler(this.combo_kind_SelectedIndexChanged);
            this.combo_stat.BaseColor = Color.LightCyan;
            this.combo_stat.DrawMode = DrawMode.OwnerDrawFixed;
            this.combo_stat.Font = new Font("微软雅黑", 9f);
            this.combo_stat.FormattingEnabled = true;
            this.combo_stat.Location = new Point(663, 30);
            this.combo_stat.Margin = new Padding(9, 30, 3, 3);
            this.combo_stat.Name = "combo_stat";
            this.combo_stat.Size = new Size(70, 24);
            this.combo_stat.TabIndex = 7;
            this.combo_stat.WaterText = "状态";
            this.combo_stat.SelectedIndexChanged += new EventHandler(this.combo_stat_SelectedIndexChanged);
            this.skinTextBox1.BackColor = Color.Transparent;
            this.skinTextBox1.Controls.Add(this.BaseText);
            this.skinTextBox1.DownBack = null;
            this.skinTextBox1.Icon = NORDENIA.Client.UIManager.Properties.Resources.Search_16px_1154210_easyicon_net;
            this.skinTextBox1.IconIsButton = true;
            this.skinTextBox1.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.skinTextBox1.Location = new Point(745, 30);
            this.skinTextBox1.Margin = new Padding(9, 30, 3, 3);
            this.skinTextBox1.MinimumSize = new Size(28, 24);
            this.skinTextBox1.MouseBack = null;
            this.skinTextBox1.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.skinTextBox1.Name = "skinTextBox1";
            this.skinTextBox1.NormlBack = null;
            this.skinTextBox1.Padding = new Padding(5, 5, 51, 5);
            this.skinTextBox1.Size = new Size(156, 24);
            this.skinTextBox1.SkinTxt.BorderStyle = BorderStyle.None;
            this.skinTextBox1.SkinTxt.Dock = DockStyle.Fill;
            this.skinTextBox1.SkinTxt.Font = new Font("微软雅黑", 9.75f);
            this.skinTextBox1.SkinTxt.Location = new Point(129, 5);
            this.skinTextBox1.SkinTxt.Name = "BaseText";
            this.skinTextBox1.SkinTxt.Size = new Size(0, 18);
            this.skinTextBox1.SkinTxt.TabIndex = 0;
            this.skinTextBox1.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.skinTextBox1.SkinTxt.WaterText = "";
            this.skinTextBox1.TabIndex = 13;
            this.skinTextBox1.IconClick += new EventHandler(this.skinTextBox1_IconClick);
            this.BaseText.BorderStyle = BorderStyle.None;
            this.BaseText.Dock = DockStyle.Left;
            this.BaseText.Location = new Point(5, 5);
            this.BaseText.Name = "BaseText";
            this.BaseText.Size = new Size(124, 14);
            this.BaseText.TabIndex = 1;
            this.BaseText.WaterColor = Color.FromArgb(127, 127, 127);
            this.BaseText.WaterText = "任务名称";
            this.BaseText.KeyDown += new KeyEventHandler(this.SearchWater_KeyDown);
            this.UploadFile.FileName = "openFileDialog1";
            this.UploadFile.Multiselect = true;
            base.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.skinPanel1);
            base.Name = "AutoRenderCtrl";
            base.Size = new Size(920, 511);
            base.Load += new EventHandler(this.AutoRenderCtrl_Load);
            ((ISupportInitialize) base.SrcBin).EndInit();
            this.skinPanel1.ResumeLayout(false);
            ((ISupportInitialize) this.GvSrc).EndInit();
            this.RowOp_ContextMenuStrip.ResumeLayout(false);
            this.skinFlowLayoutPanel1.ResumeLayout(false);
            this.Download_ContextMenuStrip.ResumeLayout(false);
            this.skinTextBox1.ResumeLayout(false);
            this.skinTextBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// On success the proxy is closed first. An empty result string lets the screenshot go
        /// ahead with the returned main IP; any other text is shown to the user as is. On error the
        /// proxy is closed through the exception path instead.
        /// </summary>
        private void ServiceProxy_CheckScreenEnableCompleted(object sender, NORDENIA.Db.Dao.TranferServiceReference.CheckScreenEnableCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                VarTools.Instance.CloseProxy(sender as ICommunicationObject);
                string result = e.Result;
                if ((result == ""))
                {
                    ScreenShotCallback.Instance.MainIp = e.mainip;
                    ScreenShotCallback.Instance.GetScreenShot();
                }
                else
                {
                    MessageBox.Show(result);
                }
            }
            else
            {
                VarTools.Instance.CloseProxyByException(e.Error, sender as ICommunicationObject);
            }
        }

        private void skinButton1_Click(object sender, EventArgs e)
        {
            // Shares the five-second throttle with search and the filter combos.
            if (((DateTime.Now - this.SearchTime).TotalSeconds < 5.0))
            {
                MessageBox.Show("亲，刷新太频繁了！");
            }
            else
            {
                this.SearchTime = DateTime.Now;
                this.RefreshData();
            }
        }

        private void skinTextBox1_IconClick(object sender, EventArgs e)
        {
            // Clicking the search icon goes through the same throttle as pressing Enter in the
            // text box.
            if ((DateTime.Now - this.SearchTime).TotalSeconds < 5.0)
            {
                MessageBox.Show("亲，刷新太频繁了！");
            }
            else
            {
                this.SearchTime = DateTime.Now;
                this.SearchData(this.BaseText.Text);
            }
        }

        private void SearchData(string searchitem)
        {
            // Blank or whitespace-only text clears the name filter back to " 1=1 ".
            if (searchitem.Trim() == "")
            {
                this.SearchStr = " 1=1 ";
            }
            else
            {
                // Single quotes are doubled inside the LIKE pattern; for example "a'b" becomes
                // Task_JobName LIKE '%a''b%'.
                this.SearchStr = "Task_JobName LIKE '%" + searchitem.Replace("'", "''") + "%'";
            }
            // Keeps the chosen kind filter when a search runs, falling back to 1=1 when no kind
            // has been picked.
            string kindWhere = "1=1";
            if (this.combo_kind.SelectedItem != null)
            {
                kindWhere = ((ListItemData) this.combo_kind.SelectedItem).ID;
            }
            // Built in the same shape as in combo_kind_SelectedIndexChanged, so search and kind
            // changes keep each other's conditions.
            base.ConstWhere = "Task_UserId=" + AppConfig.UserId.ToString() + " AND " + kindWhere + " AND " + this.SearchStr + " AND ";
            base.GetLimitDataRemote();
        }

        private void SearchWater_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key triggers a search; every other key just types.
            if (e.KeyCode == Keys.Return)
            {
                if ((DateTime.Now - this.SearchTime).TotalSeconds < 5.0)
                {
                    MessageBox.Show("亲，刷新太频繁了！");
                }
                else
                {
                    this.SearchTime = DateTime.Now;
                    this.SearchData(this.BaseText.Text);
                }
            }
        }

        private void 下载ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Wired to the first item of the download menu; it reads DOWNLOADDIR from the config
            // on each click.
            string defaultDir = AppMainConfig.GetConfigStr("DOWNLOADDIR");
            if ((defaultDir == null) || (defaultDir == ""))
            {
                this.DownLoadSelect();
                IniFiles files = new IniFiles(AppDomain.CurrentDomain.BaseDirectory + AppMainConfig.ConfigFile);
                files.IniWritevalue("SERVER", "DOWNLOADDIR", this.DownloadDir.SelectedPath);
            }
            else
            {
                DataTable checkTable = this.GetCheckTable();
                if ((checkTable == null) || (checkTable.Rows.Count == 0))
                {
                    MessageBox.Show("请选择要下载的任务！");
                }
                else
                {
                    if (!Directory.Exists(defaultDir))
                    {
                        Directory.CreateDirectory(defaultDir);
                    }
                    this.DownLoadFiles(checkTable, defaultDir);
                }
            }
        }

        /// <summary>
        /// Always asks for a folder, whatever DOWNLOADDIR holds, and never writes the choice back
        /// to the config.
        /// </summary>
        private void 另存ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DataTable checkTable = this.GetCheckTable();
            if ((checkTable == null) || (checkTable.Rows.Count == 0))
            {
                MessageBox.Show("请选择要下载的任务！");
            }
            else if (this.DownloadDir.ShowDialog(this) == DialogResult.OK)
            {
                this.DownLoadFiles(checkTable, this.DownloadDir.SelectedPath);
            }
        }

        private void 默认位置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Here DownloadDir names a form type, not the FolderBrowserDialog field with the same
            // name; a new expression only looks up types.
            new DownloadDir().ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components before the base class releases the control
            // itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Btn_Start_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "确定开始所选任务?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
            {
                DataTable checkTable = this.GetCheckTable();
                // Only null is rejected; an empty selection produces no groups and sends no begin
                // calls.
                if (checkTable == null)
                {
                    MessageBox.Show("请选择任务！");
                }
                else
                {
                    // Each group's ids stay a deferred query until ToArray runs inside the
                    // ForEach, once per server.
                    var list = from grouprow in checkTable.AsEnumerable().GroupBy(row => row["Task_ServerIp"].ToString()) select new { ids = from row in grouprow select Convert.ToInt32(row["TASK_ID"]), serverip = grouprow.Key };
                    list.ToList().ForEach(grouprow => ServerTools.InvokeBeginTask(grouprow.ids.ToArray<int>(), this, grouprow.serverip));
                }
            }
        }

        private void Btn_Stop_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "确定停止所选任务?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
            {
                DataTable checkTable = this.GetCheckTable();
                if (checkTable == null)
                {
                    MessageBox.Show("请选择任务！");
                }
                else
                {
                    // Grouped by server IP the same way as start and delete, so each server
                    // receives only its own task ids.
                    var list = from grouprow in checkTable.AsEnumerable().GroupBy(row => row["Task_ServerIp"].ToString()) select new { ids = grouprow.Select<DataRow, int>(row => Convert.ToInt32(row["TASK_ID"])).ToList<int>(), serverip = grouprow.Key };
                    list.ToList().ForEach(grouprow => ServerTools.InvokeStopTask(grouprow.ids.ToList<int>(), this, grouprow.serverip));
                }
            }
        }

        public override void StartUploadFile(int[] userfile_list)
        {
            // Runs on a thread-pool thread so resuming these uploads does not block the caller.
            Action action = () => this.uploadmanager.ContinueUpload(userfile_list.ToList<int>());
            action.BeginInvoke(null, null);
        }

        public override void StopUploadFile(RenderUserFile[] filelist, bool deleteflag)
        {
            // Files with status -1 are handled by ending the 7z process for that client path and,
            // if deleteflag is set, deleting that folder. All other files are stopped through the
            // TransferManager, which receives the same delete flag.
            Action action = delegate
            {
                filelist.ToList<RenderUserFile>().ForEach(delegate (RenderUserFile usefile) {
                    if (usefile.UserFile_StatId == -1)
                    {
                        VarTools.Instance.KillProc("7z", usefile.UserFile_ClientPath);
                        if (deleteflag)
                        {
                            VarTools.Instance.DeleteFolder(usefile.UserFile_ClientPath);
                        }
                    }
                    else
                    {
                        this.uploadmanager.StopUploadFile(usefile.UserFile_ClientPath, deleteflag);
                    }
                });
            };
            // The whole list runs one file after another on a single background thread, so this
            // method returns before any file has been stopped.
            action.BeginInvoke(null, null);
        }
    }
}
