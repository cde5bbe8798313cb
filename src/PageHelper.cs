/*
 * A pager bar control that shows record totals, lets the user step pages with the previous and
 * next buttons, or type a page number and press Enter. Each page change builds a dictionary with
 * PAGE_SIZE and PAGE_NOW and hands it to the callback registered through SetLimitData. The owner
 * then feeds the server's page-state table back through SetPageState. That call sets the totals,
 * the current page and which controls are enabled, so the next request stays in range. The page
 * size is read once from configuration when the control is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDENIA.Client.UIManager
{
    public partial class PageHelper : UserControl
    {
        public PageHelper()
        {
            InitializeComponent();
        }

        #region Feild
        public delegate void CallBackData(ref DataSet dataSet);
        public delegate void GetGridDataHandel();
        public delegate void GetLimitData(Dictionary<string, int> limitdata);
        event GetGridDataHandel GetData;
        event GetLimitData getLimitdata;
        /// <summary>
        /// 设置getlimitdata 函数
        /// </summary>
        /// <param name="limitdata">调用函数</param>
        public void SetLimitData(GetLimitData limitdata)
        {
            // Replaces any earlier callback, so only the most recently registered handler receives
            // page requests.
            this.getLimitdata = limitdata;
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int Total_Count { 
            get {
                return this.total_count;
            }
            set
            {
                // Both total setters refresh the summary label at once, so assigning them is
                // enough to update the display.
                this.total_count = value;
                SetPageInfo(); ;
            }
        }
        int total_count = 0;
        /// <summary>
        /// 总页数
        /// </summary>
        public int Total_Pages { 
            get
            {
                return this.total_pages;
            }
            set{
                this.total_pages = value;
                SetPageInfo(); 
            }
        }
        int total_pages = 0;
        /// <summary>
        /// 每页显示记录数
        /// </summary>
        int page_size = ConfigTools.AppMainConfig.defaultPagesize;
        /// <summary>
        /// 当前页
        /// </summary>
        public int Current_Page { 
            // Unlike the totals, setting the current page does not refresh the label, which never
            // shows the current page.
            get{
                return this.current_page;
            }
            set{
                this.current_page = value;
            }
        }
        int current_page = 0;
        bool IsValidate = true;

        #endregion

        #region 事件方法
        /// <summary>
        /// 统一的获取分页数据
        /// </summary>
        private void GetPageData()
        {
            // PAGE_NOW is the already adjusted current_page, so callers change current_page first
            // and then call this. Without a registered callback nothing is requested.
            Dictionary<string, int> limitdata = new Dictionary<string, int>();
            limitdata.Add("PAGE_SIZE", this.page_size);
            limitdata.Add("PAGE_NOW", this.current_page);
            if (this.getLimitdata != null)
                this.getLimitdata(limitdata);
            Page_Info.Focus();
        }

        private void SetPageInfo()
        {
            // Marshals onto the thread that owns the control, so the total setters can be called
            // from any thread.
            if (this.InvokeRequired)
                this.Invoke(new Action(() => SetPageInfo()));
            else
            {
                // The page count is taken as given and not computed here; with 45 records, page
                // size 20 and 3 pages the label shows 45, 20 and 3.
                this.Page_Info.Text = string.Format("共{0}条记录，每页{1}条，共{2}页", this.total_count, this.page_size, this.total_pages);
            }
        }

        /// <summary>
        /// 根据dataset对应的存储过程的返回值设置分页
        /// </summary>
        /// <param name="dataTable">存储过程返回的值，标示信息，存储过程的第一个表</param>
        public void SetPageState(DataTable dataTable)
        {
            // A null table means no data: all counters reset to zero and every navigation control
            // is disabled.
            if (dataTable == null)
            {
                this.Total_Count = 0;
                this.Total_Pages = 0;
                this.Current_Page = 0;
                this.Current_Bt.SkinTxt.Text = "0";
                this.Prev_Bt.Enabled = false;
                this.Next_Bt.Enabled = false;
                this.Current_Bt.Enabled = false;
                return;
            }
            // A table with any other name is ignored and the previous state is kept.
            if (dataTable.TableName != "Page_Info")
                return;

            // Reads only row 0, so the table must have at least one row with TOTAL_COUNT,
            // TOTAL_PAGE and PAGE_NOW columns.
            this.Total_Count = Convert.ToInt32(dataTable.Rows[0]["TOTAL_COUNT"]);
            this.Total_Pages = Convert.ToInt32(dataTable.Rows[0]["TOTAL_PAGE"]);
            this.Current_Page = Convert.ToInt32(dataTable.Rows[0]["PAGE_NOW"]);
            Current_Bt.SkinTxt.Text = Current_Page.ToString();
            // With 45 records, 3 pages and page 1, previous is disabled and next is enabled; on
            // page 3 it is the reverse.
            this.Prev_Bt.Enabled = (Convert.ToInt32(dataTable.Rows[0]["TOTAL_COUNT"]) > 0 && Convert.ToInt32(dataTable.Rows[0]["PAGE_NOW"]) > 1);
            this.Next_Bt.Enabled = (Convert.ToInt32(dataTable.Rows[0]["TOTAL_COUNT"]) > 0 && Convert.ToInt32(dataTable.Rows[0]["TOTAL_PAGE"]) > Convert.ToInt32(dataTable.Rows[0]["PAGE_NOW"]));
            Current_Bt.Enabled = (Convert.ToInt32(dataTable.Rows[0]["TOTAL_COUNT"]) > 0);
        }


        private void Prev_Bt_Click(object sender, EventArgs e)
        {
            // The counter moves before the request. SetPageState later overwrites it with the
            // server's PAGE_NOW, and it keeps this button disabled on page 1.
            --this.current_page;
            GetPageData();
        }

        private void Next_Bt_Click(object sender, EventArgs e)
        {
            ++this.current_page;
            GetPageData();
        }

        private void Current_Bt_SkinTxt_Validating(object sender, CancelEventArgs e)
        {
            TextBox txt = sender as TextBox;
            int page;
            // Cancelling keeps focus in the box until it holds a whole number from 1 to
            // Total_Pages. With zero pages, every value is rejected.
            if (!int.TryParse(txt.Text, out page) || page < 1 || page > Total_Pages)
                e.Cancel = true;
        }

        private void Current_Bt_SkinTxt_KeyDown(object sender, KeyEventArgs e)
        {
           
            if (e.KeyCode == Keys.Return)
            {
                TextBox txt = sender as TextBox;
                int page;
                // Uses the same range as validation; with 3 pages, typing 4 and pressing Enter
                // does nothing, while 2 requests page 2.
                if (int.TryParse(txt.Text, out page) && page > 0 && !(page > Total_Pages))
                {
                    this.current_page = page;
                    GetPageData();
                }
            }
        }

        #endregion

        private void skinLabel3_Click(object sender, EventArgs e)
        {
            // An empty setting shows a message instead of starting a process with the value.
            string url = Db.Dao.CrmQQConfig.CrmQQ;
            if (url != "")
            {
                System.Diagnostics.Process.Start(url);
            }
            else
                MessageBox.Show("找不到客服QQ连接！");
        }
    }
}
