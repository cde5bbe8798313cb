/*
 * Recharge dialog. Pay_Click checks the entered amount through RechargeUrl, then opens the
 * resulting page with the shell and closes. A bad amount or a failed launch keeps the dialog open
 * and shows a message.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using NORDENIA.ConfigTools;

namespace NORDENIA.AppCore
{
    /// <summary>
    /// 充值：输入金额后打开配置项 RECHARGE_URL 的充值页面，带上用户和金额。
    /// 付款在充值页面完成，本窗口不记账。
    /// </summary>
    public partial class AliPayFrom : Form
    {
        public AliPayFrom()
        {
            InitializeComponent();
        }

        /// <summary>充值页面地址；金额不是正数时为 null。</summary>
        public static string RechargeUrl(string amountText)
        {
            decimal amount;
            // The text is trimmed before parsing: "abc", "0" and "-5" all give null, while " 12.5
            // " gives a URL ending in amount=12.5.
            if (!decimal.TryParse(amountText.Trim(), out amount) || amount <= 0)
                return null;
            // Only the user name is escaped; the id and amount are appended as they are. With no
            // user logged in, AppConfig gives userid=0 and an empty name.
            return AppMainConfig.GetConfigStr("RECHARGE_URL") + "?userid=" + AppConfig.UserId + "&username=" + Uri.EscapeDataString(AppConfig.UserName) + "&amount=" + amount;
        }

        private void Pay_Click(object sender, EventArgs e)
        {
            string url = RechargeUrl(Amount_Txt.Text);
            if (url == null)
            {
                MessageBox.Show("请输入正确的充值金额！");
                return;
            }
            try
            {
                Process.Start(url);
                Close();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show("无法打开充值页面：" + url);
            }
        }
    }
}
