/*
 * Main client window. It hosts tab pages whose content controls are built by class name on first
 * use, switches pages through two header buttons, and receives server notifications as a WCF
 * callback. Load clips the tab control to its page area, selects the first page, creates that
 * page's control, requests notifications, starts a three-minute polling timer, and then consumes
 * any pending auto-render request. Callbacks can run off the UI thread, so the balance labels are
 * updated through Invoke. Another process can pass a file path and job name by WM_COPYDATA, which
 * goes through the same auto-render path used at startup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using NORDENIA.Db.Dao;
using NORDENIA.Db.Dao.NotifyServiceReference;
using NORDENIA.AppCore;
using NORDENIA.ConfigTools;
using NORDENIA.Client.UIManager.Properties;
namespace NORDENIA.Client.UIManager
{
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public partial class ClientMainForm : SkinNotifyForm, BasePlugin, INotifyServiceCallback
    {

        public ClientMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Explicit plugin implementation that reports this form's full type name.
        /// </summary>
        string BasePlugin.GetPluginClassName()
        {
            return this.GetType().FullName;
        }

        #region 变量

        /// <summary>
        /// Keyed by a tab page's Tag, which holds the full class name of the control shown on that
        /// page, so each page gets at most one control instance.
        /// </summary>
        Dictionary<string, RenderBaseCtrl> renderctrl_dic = new Dictionary<string, RenderBaseCtrl>();//附件载入控件Dictionary

        /// <summary>
        /// One popup instance is reused for every notification reply.
        /// </summary>
        private NotifyInfoForm notifyinfoform = new NotifyInfoForm();

        System.Windows.Forms.Timer NotifyTimer = new System.Windows.Forms.Timer();//定时器
        //跨线程更新UI成员变量
        System.Threading.SynchronizationContext SyncContext = null;


        /// <summary>
        /// The order must match the tab page order, because a button's index in this list is used
        /// as the tab index to select.
        /// </summary>
        List<SkinButton> TabHeadBt_List = new List<SkinButton>();//Tab按钮管理集合
        #endregion

        private void ClientMainForm_Load(object sender, EventArgs e)
        {
     

            // The region is the first page's rectangle in MainTab coordinates, (0, 1, 944, 543),
            // so only the page area is painted and the one-pixel tab strip stays hidden.
            this.MainTab.Region = new Region(new RectangleF(this.tabPage1.Left, this.tabPage1.Top, this.tabPage1.Width, this.tabPage1.Height ));//设置SkinTabControl的控件范围
            // This must run before the click below, because BT_Render_Click looks up the button's
            // index in this list.
            SetTabHeadList();//设置Tabhead集合

            ImeControl.SetIme(this);//设置输出法
            BT_Render_Click(BT_Render, new EventArgs());
         
            // Builds the first page's control so that LoadAutoRend below finds it in
            // renderctrl_dic.
            CreateCtrlByXtraPage(tabPage1);
            //======================定时器加载
            ServerTools.InvokeNotifyService(this);
            // 3 * 60 * 1000 = 180000 ms.
            this.NotifyTimer.Interval = 3 * 60 * 1000;//3分钟应用通知
            this.NotifyTimer.Tick += new EventHandler(NotifyTimer_Tick);
            this.NotifyTimer.Start();
            this.NotifyTimer.Enabled = true;
            //==================================

            this.Current_User.Text = AppConfig.UserName;//客户端主界面左上角显示用户名
            // Runs last because it depends on the first page's control created above.
            LoadAutoRend();//加载应用激活启动渲染文件
        }



        /// <summary>
        /// 将Tab头按钮集合成员设置
        /// </summary>
        private void SetTabHeadList()
        {
            TabHeadBt_List.Add(this.BT_Render);
            TabHeadBt_List.Add(this.BT_Cost);
        }
        /// <summary>
        /// 把自动激活启动的渲染文件地址赋值给用户静态类AppConfig
        /// </summary>
        /// <param name="autorendfile"></param>
        public void SetAutoRend(string autorendfile)
        {
            AppConfig.AutoRendFile = autorendfile;
        }
        /// <summary>
        /// 加载应用激活启动渲染文件
        /// </summary>
        private void LoadAutoRend()
        {
            // A null or empty value means no request is pending.
            if (AppConfig.AutoRendFile != null && AppConfig.AutoRendFile != "")
            {
                // The value holds the file path before the last space and the job name after it,
                // so the path may contain spaces. A value without a space names no job and is
                // dropped.
                int sep = AppConfig.AutoRendFile.LastIndexOf(' ');
                // A separator at index 0 would give an empty path, so it is rejected along with
                // the case where no space is found. For example, "C:\a b\scene.max job1" gives the
                // path "C:\a b\scene.max" and the job "job1".
                if (sep > 0)
                    AutoRend(AppConfig.AutoRendFile.Substring(0, sep), AppConfig.AutoRendFile.Substring(sep + 1));
                // The value is cleared even when it was rejected, so a bad value is never retried.
                AppConfig.AutoRendFile = null;//自动渲染文件只进入客户端激活一次
            }


        }
        /// <summary>
        /// 定时器事件，每一定时间获取一次通知消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NotifyTimer_Tick(object sender, EventArgs e)
        {
            ServerTools.InvokeNotifyService(this);
        }

        private void ClientMainForm_SizeChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// 响应IPC Service Hosted回调事件
        /// </summary>
        /// <param name="notifylist"></param>
        public void ReplyNotifyInfo(RenderNotify[] notifylist)
        {
            // Finished tasks (status 16) take priority. If any are present, only they are
            // reported, and started tasks (status 8) in the same batch are ignored.
            bool anyFinished = notifylist.Any<RenderNotify>(notify => notify.Notify_StatId == 16);
            string Notify_Title = "";
            string[] notify_body = null;
            if (anyFinished)
            {
                // For statuses [8, 16, 16] the title counts 2, and the body lists the two finished
                // job names.
                int renderingfinishcount = notifylist.Count<RenderNotify>(notify => notify.Notify_StatId == 16);//渲染结束的数量
                Notify_Title = "你有" + renderingfinishcount + "个任务已渲染完成！";
                notify_body = notifylist.Where(notify => notify.Notify_StatId == 16).Select(notify => notify.Notify_JobName).ToArray();
            }
            else
            {
                // An empty list reaches this branch and produces a title with a count of 0 and an
                // empty body.
                int renderingcount = notifylist.Count<RenderNotify>(notify => notify.Notify_StatId == 8);//正在渲染的数量
                Notify_Title = "你有" + renderingcount + "个任务已开始渲染！";
                notify_body = notifylist.Where(notify => notify.Notify_StatId == 8).Select(notify => notify.Notify_JobName).ToArray();
            }
  
            NotifyInfoForm.IconFlickerFlag = true;
            notifyinfoform.IconFlicker(Notify_Title, notify_body);
        }
        /// <summary>
        /// 远程通知更新界面用户附件事件
        /// </summary>
        public void RefreshData()
        {
            // Only the self-render page's control is refreshed, and only if it has already been
            // created.
            if (renderctrl_dic.ContainsKey(tabPage1.Tag.ToString()))
            {
                ((AutoRenderCtrl)renderctrl_dic[tabPage1.Tag.ToString()]).RefreshData();
            }
        }

        /// <summary>
        /// 响应IPC Service Hosted回调事件
        /// </summary>
        /// <param name="infoType">回调参数 0刷新界面，1提醒消息，2刷新界面+提醒消息,3余额赠款</param>
        /// <param name="balance">余额</param>
        /// <param name="donatecost">奖励金</param>
        public override IAsyncResult BeginOnMessageReceived(int infoType, double balance, double donatecost, AsyncCallback callback, object asyncState)
        {
            // The callback behavior has no synchronization context and allows concurrent calls, so
            // the handler is run on a thread-pool thread through the delegate's BeginInvoke, and
            // that result is returned.
            Action action = delegate()
            {
                this.OnMessageReceived(infoType, balance, donatecost);
            };

            return action.BeginInvoke(null, null);
        }

        /// <summary>
        /// 通知消息中继，线程同步
        /// </summary>
        /// <param name="infoType">通知消息类型0刷新界面，1提醒消息，2刷新界面+提醒消息，3余额赠款</param>
        /// <param name="balance">余额</param>
        /// <param name="donatecost">奖励金</param>
        public override void OnMessageReceived(int infoType, double balance, double donatecost)
        {
            // Unknown infoType values are ignored.
            switch (infoType)//回调刷新界面
            {
                case 0: this.RefreshData(); break;//0刷新界面
                case 1: ServerTools.InvokeNotifyService(this); break;//1提醒消息
                // The balance is updated first, then notifications are requested again, then the
                // self-render page is refreshed.
                case 2: SetBalance(balance, donatecost); ServerTools.InvokeNotifyService(this); this.RefreshData(); break;//2刷新界面+提醒消息
                case 3: SetBalance(balance, donatecost); ; break;//3余额赠款
            }
        }
        /// <summary>
        /// 设置余额和赠款
        /// </summary>
        /// <param name="balance">余额</param>
        /// <param name="donatecost">奖励金</param>
        public void SetBalance(double balance, double donatecost)
        {
            // Callbacks arrive on non-UI threads. In that case the call re-enters itself on the UI
            // thread through Invoke and sets the labels there.
            if (InvokeRequired)
                this.Invoke(new Action(() => { SetBalance(balance, donatecost); }));
            else
            {
                // The label prefix is followed by balance.ToString(), so 12.5 shows as "账号余额
                // ¥：12.5", formatted with the current culture.
                this.Balance_Lab.Text = "账号余额 ¥：" + balance.ToString();
                this.Donate_Lab.Text = "赠送余额 ¥：" + donatecost.ToString();
            }

        }
        /// <summary>
        /// 支付宝充值
        /// </summary>
        private void skinButton1_Click(object sender, EventArgs e)
        {
            AliPayFrom Alipay = new AliPayFrom();
            Alipay.Show(this);
        }
        #region WindowMsg of Protected Method

        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    // The sender's lpData carries the same "path jobname" string that LoadAutoRend
                    // parses. It is stored and then consumed at once.
                    case COPYDATASTRUCT.WM_COPYDATA://跨进程消息处理
                        this.ShowMaxSize();//激活最大化窗体
                        COPYDATASTRUCT cds = new COPYDATASTRUCT();
                        Type t = cds.GetType();
                        cds = (COPYDATASTRUCT)m.GetLParam(t);

                        SetAutoRend(cds.lpData);
                        LoadAutoRend();

                        break;
                    // Carries no payload and only shows the window maximized.
                    case 1281: //最大化 

                        this.ShowMaxSize();//激活最大化窗体

                        break;
                    default:
                        base.DefWndProc(ref m);
                        break;
                }


            }
            catch (Exception e)
            {

                // Exceptions are logged and swallowed, so a bad message does not escape the window
                // procedure.
                LogHelper.WriteLog(e.Message, e);
            }
        }

        #endregion


        public void AutoRend(string filepath, string taskname)
        {
            //应用激活启动渲染文件

            LogHelper.WriteLog(this.GetType(), "==========filepath=====" + filepath + "===jobname==" + taskname);
            // Switches to the self-render page before handing off the request.
            MainTab.SelectedIndex = 0;//载入自助渲染tab
            // If that page's control has not been created, the request is only logged and then
            // dropped.
            if (renderctrl_dic.ContainsKey(tabPage1.Tag.ToString()))
            {
                ((AutoRenderCtrl)renderctrl_dic[tabPage1.Tag.ToString()]).AutoRend(filepath, taskname);
            }

        }


        /// <summary>
        /// 把页面放到集合中来
        /// </summary>
        /// <param name="selectedpage"></param>
        private void CreateCtrlByXtraPage(TabPage selectedpage)
        {
            // Controls are built lazily and only once per Tag. Each control receives the shared
            // pageHelper1 as its constructor argument.
            if (!renderctrl_dic.ContainsKey(selectedpage.Tag.ToString()))
            {
                object o = AppConfig.CreateByClassName(selectedpage.Tag.ToString(), new object[] { pageHelper1 });
                // A null result leaves the page empty and uncached, so a later selection tries to
                // create it again.
                if (o != null)
                {
                    RenderBaseCtrl ctrl = (RenderBaseCtrl)o;
                    ctrl.Dock = DockStyle.Fill;
                    renderctrl_dic[selectedpage.Tag.ToString()] = ctrl;
                    selectedpage.Controls.Add(ctrl);
                }
            }
        }
        /// <summary>
        /// Both header buttons use this handler. The clicked button keeps its pressed image and
        /// turns blue, the others are reset to white with no image, and then the tab at the clicked
        /// button's list index is selected.
        /// </summary>
        private void BT_Render_Click(object sender, EventArgs e)
        {
            SkinButton Bt = sender as SkinButton;
            Bt.NormlBack = Bt.DownBack;
            Bt.MouseBack = Bt.DownBack;
            Bt.ForeColor = Color.CornflowerBlue;
            TabHeadBt_List.ForEach((bt) =>
            {
                if (bt != Bt)
                {
                    bt.NormlBack = null;
                    bt.MouseBack = null;
                    bt.ForeColor = Color.White;
                }
            });

            // Selecting a different index raises MainTab_SelectedIndexChanged, which builds that
            // page's control.
            MainTab.SelectedIndex = TabHeadBt_List.IndexOf(Bt);
        }

        /// <summary>
        /// 禁用Ctrl + Tab 组合键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // Returning true marks Ctrl+Tab as handled, so the tab control cannot change pages
                // without the header buttons being updated.
                case Keys.Control | Keys.Tab:
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //改变Tab的显示
        private void MainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex can be -1 when no page is selected.
            if (MainTab.SelectedIndex < 0) return;

            TabPage selectedpage = MainTab.SelectedTab;
            CreateCtrlByXtraPage(selectedpage);
            if (selectedpage.Tag != null)//不为Null才可以进行修改
            {
                RenderBaseCtrl ctrl = renderctrl_dic[selectedpage.Tag.ToString()];
                // The shared pager's visibility, limit and page state are taken from whichever
                // page's control is now shown.
                pageHelper1.Visible = ctrl.EndabelNavi;
                pageHelper1.SetLimitData(ctrl.GetLimitData);
                pageHelper1.SetPageState(ctrl.PageDt);
            }

        }

        public void CloseCallBack()
        {
            // Closes the channel held by VarTools.Instance.
            VarTools.Instance.CloseCurrntChannel();

        }

    }
}
