/*
 * Drives the sign-in window. It keeps a per-machine list of past user names and their saved-login
 * flags in UserList.ini, sends the entered credentials to ServerTools.InvokeLogin, and on success
 * copies the server's settings into the local config file, fills AppConfig and AppMainConfig, and
 * closes. LoginForm_Load rebuilds the user drop-down from the file and selects the last used name.
 * SetAutoLogin then restores the check boxes for that name. The resetPasswd flag is shared by the
 * text-changed handlers, checkBeforeLogin and btLogin_Click: while it is set, an empty password
 * box means "use the saved password", and a null password is sent. The public AutoLogin() runs the
 * same success path without showing the form.
 */
using NORDENIA.AppCore;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using NORDENIA.Db.Dao.UserServiceReference;
using CCWin.SkinControl;
using CCWin.SkinClass;

namespace NORDENIA.Client.UIManager
{
    public partial class LoginForm : CCWin.SkinMain
    {
        
        /// <summary>
        /// Passed through to InvokeLogin; the value 2 selects BaseMainForm instead of
        /// ClientMainForm as the form type name left in Tag.
        /// </summary>
        int userKind;

        /// <summary>
        /// Holds two sections. UserList has UserCount, ItemIndex (the last selected entry) and
        /// names under keys "0" to UserCount-1. Auto-Login maps a user name to "1" (auto-login),
        /// "0" (remember only) or no value.
        /// </summary>
        IniFiles ini = new IniFiles(AppDomain.CurrentDomain.BaseDirectory + "UserList.ini");

        public LoginForm(int userKind)
        {
            InitializeComponent();
            // Tag stays an empty string unless a login succeeds, so after Close an empty Tag means
            // no user signed in.
            this.Tag = "";
            this.userKind = userKind;
        }

        /// <summary>
        /// Records uName as the selected entry. Menu item positions match the numbered keys because
        /// LoginForm_Load adds items in key order, so an existing name's menu index can be written
        /// as ItemIndex directly.
        /// </summary>
        private void saveInIni(string uName)
        {
            bool find = false;
            // menuStripId.Tag is null when the file had no user list, so the name is then treated
            // as new.
            if (menuStripId.Tag != null)
                find = (menuStripId.Tag as List<string>).Contains(uName);
            if (find)
            {
                //保存传入的值    

                for (int i = 0; i < menuStripId.Items.Count; i++)
                {
                    if (menuStripId.Items[i].Text == uName)
                    {
                        ini.IniWritevalue("UserList", "ItemIndex", i.ToString());
                        break;
                    }
                }
            }
            else
            {
                //保存传入的值    
                int ic = menuStripId.Items.Count + 1;
                // Appends at the key equal to the current item count. Example: 3 items, new name
                // "x": UserCount becomes 4, key "3" gets "x", and ItemIndex becomes 3.
                ini.IniWritevalue("UserList", "UserCount", ic.ToString());
                ini.IniWritevalue("UserList", (ic - 1).ToString(), uName);
                ini.IniWritevalue("UserList", "ItemIndex", (ic - 1).ToString());
            }
        }

        /// <summary>
        /// Runs on the button, the form's AcceptButton and Enter in the password box. Only status 0
        /// from InvokeLogin counts as success; any other status shows the server's errorMessage and
        /// leaves the form open.
        /// </summary>
        private void btLogin_Click(object sender, EventArgs e)
        {
            if (this.checkBeforeLogin())
            {
                int status = 0;
                string loginId = "";
                string errorMessage = "";
                string renderGuid = "";

                string password = PasswdTxtB.SkinTxt.Text;
                // Saved-password mode sends a null password instead of the box text. This happens
                // when auto-login or remember is checked and resetPasswd is still set because
                // nothing has been typed since the saved entry was loaded.
                if (autologincheck.Checked && resetPasswd)
                    password = null;
                else if (checkBoxRememberPwd.Checked && resetPasswd)
                    password = null;
                Dictionary<string, string> serverSysConfigDict = new Dictionary<string, string>();
                // The ref arguments return the status, the error text, the session login id, the
                // GUID string and the server settings dictionary.
                RenderUser ru = ServerTools.InvokeLogin(UserNameTxtB.SkinTxt.Text, password, userKind, ref status, ref errorMessage, ref loginId, ref renderGuid, ref serverSysConfigDict);
                if (status == 0)
                {
                    var serverEnum = serverSysConfigDict.GetEnumerator();

                    //若成功登陆，将远端服务器的字典项放入临地服务配置文件
                    IniFiles local_ini = new IniFiles(AppDomain.CurrentDomain.BaseDirectory + NORDENIA.ConfigTools.AppMainConfig.ConfigFile);
                    // Every key the server returned is copied into the SERVER section of the local
                    // config file, overwriting existing values with the same key.
                    while (serverEnum.MoveNext())
                    {                        
                        local_ini.IniWritevalue("SERVER", serverEnum.Current.Key, serverEnum.Current.Value);
                    }

                    // The name list is updated before the auto-login flags, and both before
                    // AppConfig is filled.
                    saveInIni(UserNameTxtB.SkinTxt.Text);
                    // Uses the user name returned by the server, not the typed text, as the
                    // Auto-Login key.
                    AutoLogin(ru.User_Name);
                    AppConfig.CurrentUser = ru;
                    //这个loginId作为参数往后传递，以简化程序。
                    AppConfig.LoginId = loginId;

                    // The Guid constructor throws unless renderGuid is in a GUID string format.
                    ConfigTools.AppMainConfig.LocalGuid = new Guid(renderGuid);
                    ConfigTools.AppMainConfig.UserId = AppConfig.UserId;
                    ConfigTools.AppMainConfig.UserName = AppConfig.UserName;

                    this.Tag = "NORDENIA.Client.UIManager.ClientMainForm";

                    if (userKind == 2)//管理端享受服务
                    {
                        this.Tag = "NORDENIA.AppCore.BaseMainForm";
                    }

                    this.notifyIcon1.Visible = false;
                    // The tray icon is hidden and disposed before Close so that it disappears with
                    // the form.
                    this.notifyIcon1.Dispose();

                    this.Close();
                }
                else
                    MessageBox.Show(errorMessage, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Writes the saved-login flag for username only when "remember password" is checked.
        /// Otherwise the name's entry is written with null.
        /// </summary>
        private void AutoLogin(string username)
        {
            if (checkBoxRememberPwd.CheckState == CheckState.Checked)
            {
                // The bool becomes "1" or "0" through Convert.ToInt32.
                ini.IniWritevalue("Auto-Login", username, Convert.ToInt32(autologincheck.Checked).ToString());
                if (menuStripId.Tag != null && autologincheck.Checked)
                {
                    (menuStripId.Tag as List<string>).ForEach(
                        (name) =>
                        {
                            string autoname = ini.IniReadvalue("Auto-Login", name);
                            // At most one user keeps "1". Example: list [a, b], b has "1", a logs
                            // in with auto-login: b is set to "0". Names are compared without
                            // case.
                            if (autoname == "1" && name.ToLower() != username.ToLower())
                                ini.IniWritevalue("Auto-Login", name, "0");
                        }
                        );
                }
            }
            else
                ini.IniWritevalue("Auto-Login", username, null);
        }

        /// <summary>
        /// Reads the list from the file rather than the menu. An unknown typed name goes to key
        /// UserCount, and UserCount grows by one. A known name only becomes ItemIndex; the loop
        /// runs on, so the last matching key wins.
        /// </summary>
        private void addUserList()
        {
            if (ini.IniReadvalue("UserList", "UserCount") != "")
            {
                int ic = Convert.ToInt32(ini.IniReadvalue("UserList", "UserCount"));
                bool find = false;
                for (int i = 0; i < ic; i++)
                {
                    string uname = ini.IniReadvalue("UserList", i.ToString());
                    if (uname == UserNameTxtB.SkinTxt.Text)
                    {
                        find = true; break;
                    }
                }
                if (!find)
                {
                    int index = Convert.ToInt32(ini.IniReadvalue("UserList", "UserCount"));
                    ini.IniWritevalue("UserList", index.ToString(), UserNameTxtB.SkinTxt.Text);
                    ini.IniWritevalue("UserList", "UserCount", (index + 1).ToString());
                    ini.IniWritevalue("UserList", "ItemIndex", index.ToString());
                }
                else
                {
                    int iic = Convert.ToInt32(ini.IniReadvalue("UserList", "UserCount"));
                    for (int i = 0; i < iic; i++)
                    {
                        string uname = ini.IniReadvalue("UserList", i.ToString());
                        if (uname == UserNameTxtB.SkinTxt.Text)
                        {
                            ini.IniWritevalue("UserList", "ItemIndex", i.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the registration dialog. On OK, the phone number entered there becomes the user
        /// name; exceptions are logged, not shown.
        /// </summary>
        private void btExit_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterInfoForm id = new RegisterInfoForm();
                if (id.ShowDialog() == DialogResult.OK)
                {
                    //Copy To UserNameTxtB
                    UserNameTxtB.SkinTxt.Text = id.User_Phone.SkinTxt.Text;
                }
            }
            catch (Exception ex) { LogHelper.WriteLog(ex.Message, ex); }
        }

        /// <summary>
        /// An empty password is accepted while resetPasswd is set, because the saved password is
        /// then used.
        /// </summary>
        bool checkBeforeLogin()
        {
            if (UserNameTxtB.SkinTxt.Text == "")
            {
                MessageBox.Show("请输入用登录名", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UserNameTxtB.SkinTxt.Focus();
                return false;
            }
            else if (PasswdTxtB.SkinTxt.Text == "" && !resetPasswd)
            {
                // While focus is still in the user-name box, no message appears and only focus
                // moves to the password box.
                if (!UserNameTxtB.SkinTxt.Focused)
                    MessageBox.Show("请输入密码", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PasswdTxtB.SkinTxt.Focus();
                return false;
            }
            return true;
        }

        private void PasswdTxtB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btLogin_Click(sender, e);
        }

        private void UserNameTxtB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                PasswdTxtB.Focus();
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            this.notifyIcon1.Visible = false;
            this.notifyIcon1.Dispose();
            this.Tag = false;
            this.Close();
        }

        /// <summary>
        /// Menu height starts at the designer's 4 px and grows 25 px per item, matching each item's
        /// fixed 25 px height.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            ImeControl.SetIme(this);
            if (ini.IniReadvalue("UserList", "UserCount") != "")
            {
                int ic = Convert.ToInt32(ini.IniReadvalue("UserList", "UserCount"));
                List<string> listItem = new List<string>();
                for (int i = 0; i < ic; i++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    //属性设置
                    item.AutoSize = false;
                    item.Size = new System.Drawing.Size(182, 25);
                    item.Text = ini.IniReadvalue("UserList", i.ToString());
                    item.Click += new System.EventHandler(toolStripMenuItemID_Click);
                    //添加子项
                    menuStripId.Height += 25;
                    menuStripId.Items.Add(item);
                    listItem.Add(item.Text);
                    // The Tag list is set on each pass, so it stays null when UserCount is 0.
                    menuStripId.Tag = listItem;
                }

                // ItemIndex is read first and used as the key of the name to show. Setting the
                // text also fires usernamewater_TextChanged.
                UserNameTxtB.SkinTxt.Text = ini.IniReadvalue("UserList", ini.IniReadvalue("UserList", "ItemIndex"));
                // Called again here even if the text-changed handler already ran it; both calls
                // apply the same flag.
                SetAutoLogin();
            }
        }

        private void toolStripMenuItemID_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            UserNameTxtB.SkinTxt.Text = item.Text;
        }

        /// <summary>
        /// An empty or missing flag leaves the check boxes and watermark as they are. "0" turns on
        /// remember-only mode with the bullet watermark. "1" checks both boxes, and the auto-login
        /// change keeps remember checked through autologincheck_CheckedChanged.
        /// </summary>
        private void SetAutoLogin()
        {
            string resut = ini.IniReadvalue("Auto-Login", UserNameTxtB.SkinTxt.Text);
            if (resut == null || resut == "")
                return;

            if (resut == "0")
            {
                resetPasswd = true;
                checkBoxRememberPwd.Checked = true;
                autologincheck.Checked = false;
                SetRemPasswd();
            }
            else if (resut == "1")
            {
                resetPasswd = true;
                checkBoxRememberPwd.Checked = true;
                autologincheck.Checked = true;
            }
        }

        /// <summary>
        /// Returns true only if the last selected user's flag is "1" and the server accepts a null
        /// password with status 0. A failed status returns false with no message, and exceptions
        /// are logged and return false.
        /// </summary>
        public bool AutoLogin()
        {
            bool success = false;
            try
            {
                if (ini.IniReadvalue("UserList", "UserCount") != "")
                {
                    // Uses the same ItemIndex lookup as LoginForm_Load, but does not update the
                    // name list or flags, since both are already stored.
                    string username = ini.IniReadvalue("UserList", ini.IniReadvalue("UserList", "ItemIndex"));
                    string result = ini.IniReadvalue("Auto-Login", username);
                    if (result == "1")
                    {
                        int status = 0;
                        string loginId = "";
                        string errorMessage = "";
                        string renderGuid = "";
                        Dictionary<string, string> remoteSysConfigDict = new Dictionary<string, string>();
                        RenderUser ru = ServerTools.InvokeLogin(username, null, userKind, ref status, ref errorMessage, ref loginId, ref renderGuid, ref remoteSysConfigDict);
                        if (status == 0)
                        {
                            var serverEnum = remoteSysConfigDict.GetEnumerator();

                            //若成功登陆，将远端服务器的字典项放入临地服务配置文件
                            IniFiles local_ini = new IniFiles(AppDomain.CurrentDomain.BaseDirectory + NORDENIA.ConfigTools.AppMainConfig.ConfigFile);
                            while (serverEnum.MoveNext())
                            {
                                local_ini.IniWritevalue("SERVER", serverEnum.Current.Key, serverEnum.Current.Value);
                            }


                            AppConfig.CurrentUser = ru;
                            //这个loginId作为参数往后传递，以简化程序。
                            AppConfig.LoginId = loginId;
                            ConfigTools.AppMainConfig.LocalGuid = new Guid(renderGuid);
                            ConfigTools.AppMainConfig.UserId = AppConfig.UserId;
                            ConfigTools.AppMainConfig.UserName = AppConfig.UserName;


                            this.Tag = "NORDENIA.Client.UIManager.ClientMainForm";

                            if (userKind == 2)//管理端享受服务
                            {
                                this.Tag = "NORDENIA.AppCore.BaseMainForm";
                            }

                            this.notifyIcon1.Visible = false;
                            this.notifyIcon1.Dispose();

                            this.Close();
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
                return false;
            }
            return success;
        }

        /// <summary>
        /// Blanks every numbered key, then resets ItemIndex to "-1" and UserCount to "0", emptying
        /// both the menu and its Tag list.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.UserNameTxtB.SkinTxt.Text = "";
            this.menuStripId.Items.Clear();
            this.menuStripId.Tag = null;
            int x = Convert.ToInt32(ini.IniReadvalue("UserList", "UserCount", "0"));
            for (int i = 0; i < x; i++)
                ini.IniWritevalue("UserList", i.ToString(), null);

            ini.IniWritevalue("UserList", "ItemIndex", "-1");
            ini.IniWritevalue("UserList", "UserCount", "0");
        }

        /// <summary>
        /// Intercepts two messages that bring the window forward. Every other message goes to the
        /// base handler.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case NORDENIA.ConfigTools.COPYDATASTRUCT.WM_COPYDATA:
                    NORDENIA.ConfigTools.RuningProcess.BringToTop(1);//将窗口恢复为正常大小显示
                    this.Activate();
                    this.Show();
                    NORDENIA.ConfigTools.COPYDATASTRUCT data = new COPYDATASTRUCT();
                    Type t = data.GetType();
                    // The COPYDATASTRUCT is read from the LParam pointer. Its lpData is kept as
                    // AppConfig.AutoRendFile for later use.
                    data = (COPYDATASTRUCT)m.GetLParam(t);

                    AppConfig.AutoRendFile = data.lpData;
                    break;

                case 1281:
                    NORDENIA.ConfigTools.RuningProcess.BringToTop(1);//将窗口恢复为正常大小显示
                    this.Activate();
                    this.Show();
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }

        }

        /// <summary>
        /// Holds the button's normal image while the drop-down is open, so Closing can restore it.
        /// </summary>
        private Image buttonIdImage;
        private void buttonId_MouseDown(object sender, MouseEventArgs e)
        {
            // With no saved users there is nothing to drop down.
            if (this.menuStripId.Items.Count == 0)
                return;
            // Opens just under the user-name box, 1 px in from its left edge.
            this.menuStripId.Show(UserNameTxtB, 1, UserNameTxtB.Height + 1);

            this.buttonIdImage = this.buttonId.NormlBack;
            this.buttonId.NormlBack = this.buttonId.DownBack;
            // Disabled while the menu is open so another press cannot reopen it;
            // menuStripId_Closing enables it again.
            buttonId.Enabled = false;
        }

        private void menuStripId_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            buttonId.Enabled = true;
            this.buttonId.NormlBack = this.buttonIdImage;
            buttonId.ControlState = ControlState.Normal;
        }

        private void PasswdTxtB_IconClick(object sender, EventArgs e)
        {
            // Places the PassKey window 25 px left of the password box and just below it. The
            // inner text box is passed in, not the skinned wrapper.
            PassKey passkey = new PassKey(this.Left + PasswdTxtB.Left - 25, this.Top + PasswdTxtB.Bottom, PasswdTxtB.SkinTxt);
            passkey.Show(this);
        }

        private void autologincheck_CheckedChanged(object sender, EventArgs e)
        {
            // Checking auto-login forces remember on; unchecking it leaves remember unchanged.
            checkBoxRememberPwd.Checked = autologincheck.Checked || checkBoxRememberPwd.Checked;
        }

        /// <summary>
        /// Shows black bullets as the watermark, so an empty box looks filled while a saved
        /// password is in use.
        /// </summary>
        private void SetRemPasswd()
        {
            PasswdTxtB.SkinTxt.WaterColor = System.Drawing.Color.Black;

            PasswdTxtB.SkinTxt.WaterText = "●●●●●●●●";

            resetPasswd = true;
        }

        /// <summary>
        /// True while saved-password mode is on. The first edit in either text box clears it.
        /// </summary>
        bool resetPasswd = false;
        /// <summary>
        /// On the first edit after saved-password mode, the grey "密码" watermark returns and the
        /// flag clears, so the typed text is sent.
        /// </summary>
        private void BaseText_TextChanged(object sender, EventArgs e)
        {
            if (!resetPasswd)
                return;

            if (resetPasswd)
            {
                PasswdTxtB.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
                PasswdTxtB.SkinTxt.WaterText = "密码";
                resetPasswd = false;
            }
        }

        /// <summary>
        /// Any user-name edit first leaves saved-password mode. If the new text is exactly a known
        /// name, that name's saved flags are reapplied. Example: picking a name flagged "0" from
        /// the menu checks remember and shows the bullets again.
        /// </summary>
        private void usernamewater_TextChanged(object sender, EventArgs e)
        {
            BaseText_TextChanged(sender, e);

            if (menuStripId.Tag != null)
            {
                List<string> list = (List<string>)menuStripId.Tag;
                if (list.Contains(UserNameTxtB.SkinTxt.Text))
                {
                    SetAutoLogin();
                }
            }
        }

        /// <summary>
        /// Both the form and its skin window are hidden; the tray icon's double-click or the "显示"
        /// menu item brings them back.
        /// </summary>
        private void skinButton1_Click(object sender, EventArgs e)
        {
            this.Hide();
            skin.Hide();
            this.WindowState = FormWindowState.Minimized;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.notifyIcon1.Visible = false;
            this.notifyIcon1.Dispose();
            // Ends the UI thread's message loop instead of closing only this form.
            Application.ExitThread();
        }

        /// <summary>
        /// Restores from minimized before showing, then activates and shows the skin window and the
        /// form together.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
            this.skin.Activate();
            this.Activate();
            this.Show();
            this.skin.Show();
        }

        private void 显示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
            this.skin.Activate();
            this.Activate();
            this.Show();
            this.skin.Show();
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.ExitThread();
        }

        /// <summary>
        /// Shared by both radio buttons: the clicked one is checked by Name and the other
        /// unchecked.
        /// </summary>
        private void TRadio_Click(object sender, EventArgs e)
        {
            TRadio.Checked = ((RadioButton)sender).Name == TRadio.Name;
            URadio.Checked = ((RadioButton)sender).Name == URadio.Name;
        }

        /// <summary>
        /// Same pattern as registration: on OK from the reset-password dialog, its phone number
        /// becomes the user name.
        /// </summary>
        private void skinButton4_Click(object sender, EventArgs e)
        {
            try
            {
                ResetPasswdForm rp = new ResetPasswdForm();
                if (rp.ShowDialog() == DialogResult.OK)
                {
                    //Copy To UserNameTxtB
                    UserNameTxtB.SkinTxt.Text = rp.User_Phone.SkinTxt.Text;
                }
            }
            catch (Exception ex) { LogHelper.WriteLog(ex.Message, ex); }
        }
    }
}
