/*
 * A base control for grid screens. It builds a SELECT statement from the table name, extra fields,
 * the grid-derived field list, a fixed condition, a filter and an order clause. It passes that
 * statement, with optional paging parameters, to the overridable InvokeGetData inside a BeginWait.
 * Results come back through initPage, also reached as a service callback, which ends the wait and
 * binds the data. With navigation on, table 0 holds page state for the pager and table 1 the rows.
 * The asynchronous Begin/End callback forms throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDENIA.Db.Dao;
using System.Data;
using NORDENIA.Db.Dao.TaskServiceReference;
using CCWin.SkinControl;
using NORDENIA.ConfigTools;
using System.ServiceModel;

namespace NORDENIA.Client.UIManager
{
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public partial class RenderBaseCtrl : WaitCtrl, ITaskServiceCallback
    {
        protected PageHelper pageHelper;
        protected String TableName;
        protected String TablePreFix;
        protected String MainKey;
        protected BindingSource SrcBin;
        public DataTable PageDt = null;
        /// <summary>
        /// The default keeps the WHERE clause valid when no filter is supplied.
        /// </summary>
        protected String QueryStr = " 1=1 ";   //条件查询过滤
        protected String ExtraField = "";
        /// <summary>
        /// Stored with a trailing AND so it can sit directly before QueryStr in the WHERE clause.
        /// </summary>
        protected String ConstWhere = "";
        private SkinDataGridView gridView = null;
        public bool EndabelNavi = true;
        protected string OrderStr = "";

        public RenderBaseCtrl()
        {
            InitializeComponent();
        }

        public RenderBaseCtrl(String tableName, String extraField, String constwhere, String queryStr, String orderstr, PageHelper pagehelper, bool enablenavi)
        {
            InitializeComponent();

            this.TableName = tableName;
            // Takes the text after the last underscore: "T_RENDER_TASK" gives "TASK" and a MainKey
            // of "TASK_ID"; a name without an underscore is used whole.
            this.TablePreFix = this.TableName.Substring(this.TableName.LastIndexOf("_") + 1);
            this.MainKey = this.TablePreFix + "_ID";
            this.ExtraField = extraField;
            this.ConstWhere = constwhere == "" ? "" : constwhere + " AND ";
            this.SetQueryStr(queryStr);
            this.OrderStr = orderstr;
            this.pageHelper = pagehelper;
            this.EndabelNavi = enablenavi;
            // The pager is hidden when navigation is off. Its callback is wired to the overridable
            // GetLimitData only when navigation is on.
            if (this.pageHelper != null)
            {
                this.pageHelper.Visible = this.EndabelNavi;
                if (this.EndabelNavi)
                    this.pageHelper.SetLimitData(new PageHelper.GetLimitData(GetLimitData));
            }
        }

        public RenderBaseCtrl(String tableName, String extraField, String constwhere, String queryStr, String orderstr, PageHelper pagehelper)
            : this(tableName, extraField, constwhere, queryStr, orderstr, pagehelper, true)
        {

        }

        public RenderBaseCtrl(String tableName, String extraField, String constwhere, String queryStr, String orderstr, PageHelper pagehelper, string[] hideColumns)
            : this(tableName, extraField, constwhere, queryStr, orderstr, pagehelper, true)
        {
          
        }

        /// <summary>
        /// Matches on DataPropertyName and hides only the first matching column; names without a
        /// match are skipped. GridView must be set first.
        /// </summary>
        public void HideSpecColumn(string[] hideColumns)
        {
            //隐藏指定列
            if (hideColumns != null)
            {
                hideColumns.ToList().ForEach(columnname =>
                {
                    var q = GridView.Columns.Cast<DataGridViewColumn>().Where(col => col.DataPropertyName == columnname);
                    if (q != null && q.Count() > 0)
                        q.First().Visible = false;
                });
            }
        } 

        /// <summary>
        /// Receives page requests from the pager and from RefreshTaskCallBack; this base version
        /// does nothing, so derived screens supply the paged fetch.
        /// </summary>
        public virtual void GetLimitData(Dictionary<string, int> limitdata)
        { }
 
        /// <summary>
        /// The field list in the generated SQL and the selected-row copy both read this grid, so a
        /// derived control sets it before fetching.
        /// </summary>
        protected SkinDataGridView GridView
        {
            get { return this.gridView; }
            set { this.gridView = value; }
        }

        /// <summary>
        /// Always requests page 1 with the configured page size, so the overloads that use it
        /// restart at the first page.
        /// </summary>
        public Dictionary<String, int> Getlimitparam()
        {
            Dictionary<String, int> limitparam = new Dictionary<string, int>();
            limitparam.Add("PAGE_NOW", 1);
            //* 将当前页设置为1 *//
            limitparam.Add("PAGE_SIZE", AppMainConfig.defaultPagesize);
            return limitparam;
        }

        public void SetQueryStr(String queryStr)
        {
            // An empty string keeps the previous filter rather than restoring the default; after
            // "A=1", SetQueryStr("") leaves "A=1".
            this.QueryStr = queryStr == "" ? this.QueryStr : queryStr;
        }

        #region 获取数据集 接口定义
        public void GetDataRemote()
        {
            BeginWait(new Action(() =>
            {
                // With no extra fields, fields "X,Y", table T_A, no fixed condition and the
                // default filter, this yields "SELECT X,Y FROM T_A WHERE  1=1 " followed by the
                // order clause.
                String sql = "SELECT " + this.ExtraField + UiTools.GetFieldByGrid(this.gridView, this.TablePreFix) + " FROM " + this.TableName + " WHERE " + this.ConstWhere + this.QueryStr + " " + this.OrderStr;
                // A null parameter dictionary marks an unpaged request.
                InvokeGetData(sql, null);
            }));
        }

        public void GetDataRemote(String queryStr)
        {
            SetQueryStr(queryStr);
            GetDataRemote();
        }

        public void GetDataLocal()
        {
        }

        public void GetDataLocal(String queryStr)
        {
            SetQueryStr(queryStr);
            GetDataLocal();
        }

        protected void GetLimitDataLoacl(Dictionary<string, int> limitparam)
        {
        }

        public void GetLimitDataLoacl(String queryStr)
        {
            SetQueryStr(queryStr);
            this.GetLimitDataLoacl(Getlimitparam());
        }

        public void GetLimitDataLoacl()
        {
            this.GetLimitDataLoacl(Getlimitparam());
        }

        protected void GetLimitDataRemote(Dictionary<string, int> limitparam)
        {
            BeginWait(new Action(() =>
            {
                String sql = "SELECT " + this.ExtraField + UiTools.GetFieldByGrid(this.gridView, this.TablePreFix) + " FROM " + this.TableName + " WHERE " + this.ConstWhere + this.QueryStr + " " + this.OrderStr;
                InvokeGetData(sql, limitparam);
            }));
         }

        public void GetLimitDataRemote()
        {
            this.GetLimitDataRemote(Getlimitparam());
        }

        public void GetLimitDataRemote(String queryStr)
        {
            SetQueryStr(queryStr);
            this.GetLimitDataRemote(Getlimitparam());
        }

        /// <summary>
        /// The base does nothing; rows reach the grid only when initPage runs, which also ends the
        /// wait begun by BeginWait.
        /// </summary>
        protected virtual void InvokeGetData(string sql, Dictionary<string, int> limitparam) { }

        private void GetDataCallBack(ref DataSet dataSet)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new Action<DataSet>((ds) => this.initPage(ds)), dataSet);
            }
            else
                GetDataCallBack(ref dataSet);
        }

        /// <summary>
        /// Service callbacks may arrive off the UI thread (the attribute disables the
        /// synchronization context), hence the Invoke. Because EndWait skips its action when no
        /// wait is running, a result that arrives without a pending BeginWait is not bound.
        /// </summary>
        protected void initPage(DataSet dataSet)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<DataSet>((ds) => this.initPage(ds)), dataSet);
            else
            {
                EndWait(new Action(() =>
                {
                    // A null or table-less result clears the grid and the page state and resets
                    // the pager.
                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        // With navigation on, the result must hold two tables: page state first,
                        // rows second.
                        if (EndabelNavi)
                        {
                            if (pageHelper != null)
                                pageHelper.SetPageState(dataSet.Tables[0]);
                            this.PageDt = dataSet.Tables[0];
                            this.SrcBin.DataSource = dataSet.Tables[1];
                        }
                        else
                            this.SrcBin.DataSource = dataSet.Tables[0];
                    }
                    else
                    {
                        this.PageDt = null;
                        this.SrcBin.DataSource = null;
                        if (EndabelNavi && pageHelper != null)
                            pageHelper.SetPageState(null);
                    }
                }));
            }
        }

        #endregion

        #region ITaskServiceCallback 成员

        /// <summary>
        /// Pushed results take the same binding path as requested ones.
        /// </summary>
        public void GetTasksCallBack(DataSet dataSet)
        {
            this.initPage(dataSet);
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise it clones the bound table's schema and
        /// copies each selected row's values in SelectedRows order, so the data source must be a
        /// DataTable.
        /// </summary>
        public DataTable GetCheckTable()
        {
            DataTable dt;
            if (this.gridView.SelectedRows.Count == 0)
                return null;
            else
            {
                dt = ((DataTable)this.SrcBin.DataSource).Clone();
                this.gridView.SelectedRows.Cast<DataGridViewRow>().ToList().ForEach(select_handle => dt.Rows.Add(((DataRowView)select_handle.DataBoundItem).Row.ItemArray));
                return dt;
            }

        }

        public void EndTaskCallBack(NORDENIA.Db.Dao.TaskServiceReference.RenderTask task)
        {
        }

        /// <summary>
        /// On success, a visible pager reloads the current page through GetLimitData, with page 0
        /// (after an empty result) sent as page 1; otherwise an unpaged refetch runs. On failure
        /// the message is shown.
        /// </summary>
        public void RefreshTaskCallBack(bool issuccess, string msg)
        {
        #region 刷新任务列表
            if (issuccess)
            {

                if (pageHelper != null && pageHelper.Visible)
                {   //如果当前界面有分页地址栏
                    Dictionary<String, int> limitparam = new Dictionary<string, int>();
                    limitparam["PAGE_SIZE"] = AppMainConfig.defaultPagesize;
                    limitparam["PAGE_NOW"] = pageHelper.Current_Page <= 0 ? 1 : pageHelper.Current_Page;
                    GetLimitData(limitparam);
                }
                else
                    GetDataRemote();
            }
            else
            {
                MessageBox.Show(msg);
            }
        #endregion
        }
#region 上传暂停
        /// <summary>
        /// The overridable callbacks here and below are no-ops in this base, and derived controls
        /// override what they need.
        /// </summary>
        public virtual void StopUploadFile(NORDENIA.Db.Dao.TaskServiceReference.RenderUserFile[] filelist, bool deleteflag)
        {
          
        }
#endregion
        #endregion

        #region ITaskServiceCallback 成员


        /// <summary>
        /// Only the synchronous callback forms are supported; each asynchronous Begin/End member
        /// throws.
        /// </summary>
        public IAsyncResult BeginGetTasksCallBack(DataSet dataSet, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndGetTasksCallBack(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public IAsyncResult BeginEndTaskCallBack(RenderTask task, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndEndTaskCallBack(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public IAsyncResult BeginRefreshTaskCallBack(bool issuccess, string msg, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndRefreshTaskCallBack(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public IAsyncResult BeginStopUploadFile(RenderUserFile[] filelist, bool deleteflag, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndStopUploadFile(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ITaskServiceCallback 成员

        public virtual void ComPressFile(RenderUserFile[] filelist)
        {
        }

        #endregion

        #region ITaskServiceCallback 成员

        public IAsyncResult BeginComPressFile(RenderUserFile[] filelist, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndComPressFile(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ITaskServiceCallback 成员


        public virtual void StartUploadFile(int[] userfile_list)
        {
        }

        #endregion
        #region ITaskServiceCallback 成员


        public IAsyncResult BeginStartUploadFile(int[] userfile_list, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public void EndStartUploadFile(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ITaskServiceCallback 成员


        /// <summary>
        /// Both the synchronous and the Begin form close the current channel; the Begin form does
        /// it at once and returns null.
        /// </summary>
        public void CloseCallBack()
        {
            VarTools.Instance.CloseCurrntChannel();
        }

        public IAsyncResult BeginCloseCallBack(AsyncCallback callback, object asyncState)
        {
            VarTools.Instance.CloseCurrntChannel();
            return null;
        }

        public void EndCloseCallBack(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
