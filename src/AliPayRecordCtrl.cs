/*
 * A WinForms user control that pages through the current user's records from RENDER_COSTRECORD,
 * fixed to Costrecord_StatId=16 and the configured user id through the base-class constructor. On
 * load it styles the grid and presets the two date pickers to the current month. The query button
 * builds a date-range and user-name filter, hands it to the base class with SetQueryStr, then
 * fetches. Both the base-driven GetLimitData path and the query button end in GetLimitDataRemote,
 * whose SQL reaches the server through InvokeGetData.
 */
using NORDENIA.AppCore;
using NORDENIA.Db.Dao;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORDENIA.Client.UIManager
{
    public partial class AliPayRecordCtrl : RenderBaseCtrl
    {
        public AliPayRecordCtrl()
            : base("RENDER_COSTRECORD", "Costrecord_Id,Costrecord_PayKind*Costrecord_Cost as Pay_Cost", "Costrecord_StatId=16 AND Costrecord_UserId=" + AppConfig.UserId, "", " ORDER BY Costrecord_Id ASC ", null)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because GvSrc is only created there; assigning it
            // earlier would pass null to GridView.
            this.GridView = GvSrc;
        }

        public AliPayRecordCtrl(PageHelper pagehelper)
            : base("RENDER_COSTRECORD", "Costrecord_Id,Costrecord_PayKind*Costrecord_Cost as Pay_Cost", "Costrecord_StatId=16 AND Costrecord_UserId=" + AppConfig.UserId, "", " ORDER BY Costrecord_Id ASC ", pagehelper)
        {
            InitializeComponent();
            this.GridView = GvSrc;
        }

        public override void GetLimitData(Dictionary<string, int> limitdata)
        {
            GetLimitDataRemote(limitdata);
        }
        protected override void InvokeGetData(string sql, Dictionary<string, int> limitparam)
        {
            // Passes this control as the last argument along with MainKey and the paging limits;
            // no filter object is given.
            ServerTools.InvokeGetRemoteData(sql, MainKey, null, limitparam, this);
        }

        private void skinButton1_Click(object sender, EventArgs e)
        {
            RefreshTaskCallBack(true, "");
        }

        #region "加载"

        private void UploadedCtrl_Load(object sender, EventArgs e)
        {
            InitGridViewStyle();
            InstallDateTime();
        }

        private void InitGridViewStyle()
        {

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

        private void InstallDateTime()
        {
            // Subtracts one less than today's day number, so on the 15th it adds -14 days and
            // lands on the 1st of the month, keeping the current time of day.
            Start_Time.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day);
            // From the 1st, one month forward then one day back gives the month's last day, such
            // as the 31st for a 31-day month.
            End_Time.Value = Start_Time.Value.AddMonths(1).AddDays(-1);
        } 
        #endregion

        private void skinButton2_Click(object sender, EventArgs e)
        {
            string mSql = "";
            if (Start_Time.Text == "" || End_Time.Text == "")
            {
                MessageBox.Show("开始时间和结束时间必须选择！");
                return;
            };
            // Records timestamped on the end day itself are kept by running the upper bound to
            // midnight after End_Time, exclusive. For example, an end of 2024-03-31 compares
            // against 2024-04-01 00:00, so the whole last day is included and that midnight is not.
            mSql = "Costrecord_NotifyTime >= str_to_date('" + Start_Time.Value.ToString("yyyy-MM-dd") + "','%Y-%m-%d') "
                + "and Costrecord_NotifyTime<date_add(str_to_date('" + End_Time.Value.ToString("yyyy-MM-dd") + "','%Y-%m-%d'), INTERVAL 1 day) ";
            mSql = mSql + " AND Costrecord_UserName  ='" + EscapeSqlLiteral(AppConfig.UserName) + "'";
           
            // The filter is set before the fetch so GetLimitDataRemote runs with the new date and
            // user conditions.
            base.SetQueryStr(mSql);
            GetLimitDataRemote();
        }

        private static string EscapeSqlLiteral(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Backslashes are doubled first so the quote doubling adds none that would be escaped
            // again; a null name is returned as is and concatenates as an empty string.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
