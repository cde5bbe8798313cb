namespace NORDENIA.Client.UIManager
{
    partial class LoginForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CCWin.SkinControl.SkinButton BtnMin;
        private CCWin.SkinControl.SkinButton BtnClose;
        private CCWin.SkinControl.SkinTextBox UserNameTxtB;
        private CCWin.SkinControl.SkinButton buttonId;
        private CCWin.SkinControl.SkinTextBox PasswdTxtB;
        private CCWin.SkinControl.SkinButton skinButton3;
        private CCWin.SkinControl.SkinButton skinButton4;
        private CCWin.SkinControl.SkinCheckBox checkBoxRememberPwd;
        private CCWin.SkinControl.SkinCheckBox autologincheck;
        private CCWin.SkinControl.SkinButton btLogin;
        private CCWin.SkinControl.SkinContextMenuStrip menuStripId;
        protected System.Windows.Forms.NotifyIcon notifyIcon1;
        protected System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 显示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private CCWin.SkinControl.SkinRadioButton TRadio;
        private CCWin.SkinControl.SkinRadioButton URadio;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.BtnMin = new CCWin.SkinControl.SkinButton();
            this.BtnClose = new CCWin.SkinControl.SkinButton();
            this.UserNameTxtB = new CCWin.SkinControl.SkinTextBox();
            this.buttonId = new CCWin.SkinControl.SkinButton();
            this.PasswdTxtB = new CCWin.SkinControl.SkinTextBox();
            this.skinButton3 = new CCWin.SkinControl.SkinButton();
            this.skinButton4 = new CCWin.SkinControl.SkinButton();
            this.checkBoxRememberPwd = new CCWin.SkinControl.SkinCheckBox();
            this.autologincheck = new CCWin.SkinControl.SkinCheckBox();
            this.btLogin = new CCWin.SkinControl.SkinButton();
            this.menuStripId = new CCWin.SkinControl.SkinContextMenuStrip();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.显示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TRadio = new CCWin.SkinControl.SkinRadioButton();
            this.URadio = new CCWin.SkinControl.SkinRadioButton();
            this.UserNameTxtB.SuspendLayout();
            this.PasswdTxtB.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnMin
            // 
            this.BtnMin.BackColor = System.Drawing.Color.Transparent;
            this.BtnMin.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.BtnMin.DownBack = null;
            this.BtnMin.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.BtnMin.Location = new System.Drawing.Point(306, 0);
            this.BtnMin.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.缩小__鼠标经过时__整体;
            this.BtnMin.Name = "BtnMin";
            this.BtnMin.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.缩小整体;
            this.BtnMin.Size = new System.Drawing.Size(32, 28);
            this.BtnMin.TabIndex = 0;
            this.BtnMin.TabStop = false;
            this.BtnMin.UseVisualStyleBackColor = false;
            this.BtnMin.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.BackColor = System.Drawing.Color.Transparent;
            this.BtnClose.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.BtnClose.DownBack = null;
            this.BtnClose.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.BtnClose.Location = new System.Drawing.Point(343, 0);
            this.BtnClose.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.关闭__鼠标经过时_整体;
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.关闭整体;
            this.BtnClose.Size = new System.Drawing.Size(32, 28);
            this.BtnClose.TabIndex = 1;
            this.BtnClose.TabStop = false;
            this.BtnClose.UseVisualStyleBackColor = false;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // UserNameTxtB
            // 
            this.UserNameTxtB.BackColor = System.Drawing.Color.Transparent;
            this.UserNameTxtB.Controls.Add(this.buttonId);
            this.UserNameTxtB.DownBack = null;
            this.UserNameTxtB.Icon = null;
            this.UserNameTxtB.IconIsButton = false;
            this.UserNameTxtB.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.UserNameTxtB.Location = new System.Drawing.Point(99, 108);
            this.UserNameTxtB.Margin = new System.Windows.Forms.Padding(0);
            this.UserNameTxtB.MinimumSize = new System.Drawing.Size(28, 28);
            this.UserNameTxtB.MouseBack = null;
            this.UserNameTxtB.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.UserNameTxtB.Name = "UserNameTxtB";
            this.UserNameTxtB.NormlBack = null;
            this.UserNameTxtB.Padding = new System.Windows.Forms.Padding(5);
            this.UserNameTxtB.Size = new System.Drawing.Size(181, 28);
            // 
            // 
            // 
            this.UserNameTxtB.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserNameTxtB.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UserNameTxtB.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.UserNameTxtB.SkinTxt.Name = "BaseText";
            this.UserNameTxtB.SkinTxt.Size = new System.Drawing.Size(149, 14);
            this.UserNameTxtB.SkinTxt.TabIndex = 0;
            this.UserNameTxtB.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.UserNameTxtB.SkinTxt.WaterText = "手机号码";
            this.UserNameTxtB.SkinTxt.TextChanged += new System.EventHandler(this.usernamewater_TextChanged);
            this.UserNameTxtB.SkinTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserNameTxtB_KeyDown);
            this.UserNameTxtB.TabIndex = 0;
            // 
            // buttonId
            // 
            this.buttonId.BackColor = System.Drawing.Color.White;
            this.buttonId.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonId.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(118)))), ((int)(((byte)(156)))));
            this.buttonId.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.buttonId.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonId.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonId.DownBack = global::NORDENIA.Client.UIManager.Properties.Resources.login_inputbtn_down;
            this.buttonId.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.buttonId.Location = new System.Drawing.Point(154, 5);
            this.buttonId.Margin = new System.Windows.Forms.Padding(0);
            this.buttonId.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.login_inputbtn_highlight;
            this.buttonId.Name = "buttonId";
            this.buttonId.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.login_inputbtn_normal;
            this.buttonId.Size = new System.Drawing.Size(22, 18);
            this.buttonId.TabIndex = 35;
            this.buttonId.TabStop = false;
            this.buttonId.UseVisualStyleBackColor = false;
            this.buttonId.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonId_MouseDown);
            // 
            // PasswdTxtB
            // 
            this.PasswdTxtB.BackColor = System.Drawing.Color.Transparent;
            this.PasswdTxtB.DownBack = null;
            this.PasswdTxtB.Icon = global::NORDENIA.Client.UIManager.Properties.Resources.小键盘;
            this.PasswdTxtB.IconIsButton = true;
            this.PasswdTxtB.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.PasswdTxtB.Location = new System.Drawing.Point(99, 142);
            this.PasswdTxtB.Margin = new System.Windows.Forms.Padding(0);
            this.PasswdTxtB.MinimumSize = new System.Drawing.Size(28, 28);
            this.PasswdTxtB.MouseBack = null;
            this.PasswdTxtB.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.PasswdTxtB.Name = "PasswdTxtB";
            this.PasswdTxtB.NormlBack = null;
            this.PasswdTxtB.Padding = new System.Windows.Forms.Padding(5, 5, 28, 5);
            this.PasswdTxtB.Size = new System.Drawing.Size(181, 28);
            // 
            // 
            // 
            this.PasswdTxtB.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PasswdTxtB.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PasswdTxtB.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.PasswdTxtB.SkinTxt.Name = "BaseText";
            this.PasswdTxtB.SkinTxt.PasswordChar = '●';
            this.PasswdTxtB.SkinTxt.Size = new System.Drawing.Size(148, 14);
            this.PasswdTxtB.SkinTxt.TabIndex = 1;
            this.PasswdTxtB.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.PasswdTxtB.SkinTxt.WaterText = "密码";
            this.PasswdTxtB.SkinTxt.TextChanged += new System.EventHandler(this.BaseText_TextChanged);
            this.PasswdTxtB.SkinTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PasswdTxtB_KeyDown);
            this.PasswdTxtB.TabIndex = 1;
            this.PasswdTxtB.IconClick += new System.EventHandler(this.PasswdTxtB_IconClick);
            // 
            // skinButton3
            // 
            this.skinButton3.BackColor = System.Drawing.Color.Transparent;
            this.skinButton3.BaseColor = System.Drawing.Color.Transparent;
            this.skinButton3.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.skinButton3.DownBack = null;
            this.skinButton3.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.skinButton3.FadeGlow = false;
            this.skinButton3.ForeColor = System.Drawing.Color.Silver;
            this.skinButton3.GlowColor = System.Drawing.Color.Transparent;
            this.skinButton3.Location = new System.Drawing.Point(293, 116);
            this.skinButton3.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.注册账号__鼠标经过时_;
            this.skinButton3.Name = "skinButton3";
            this.skinButton3.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.注册账号;
            this.skinButton3.Size = new System.Drawing.Size(48, 13);
            this.skinButton3.TabIndex = 7;
            this.skinButton3.TabStop = false;
            this.skinButton3.UseVisualStyleBackColor = false;
            this.skinButton3.Click += new System.EventHandler(this.btExit_Click);
            // 
            // skinButton4
            // 
            this.skinButton4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.skinButton4.BackColor = System.Drawing.Color.Transparent;
            this.skinButton4.BaseColor = System.Drawing.Color.Transparent;
            this.skinButton4.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.skinButton4.DownBack = null;
            this.skinButton4.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.skinButton4.FadeGlow = false;
            this.skinButton4.ForeColor = System.Drawing.Color.Silver;
            this.skinButton4.GlowColor = System.Drawing.Color.Transparent;
            this.skinButton4.Location = new System.Drawing.Point(293, 152);
            this.skinButton4.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.找回密码__鼠标经过时_;
            this.skinButton4.Name = "skinButton4";
            this.skinButton4.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.找回密码;
            this.skinButton4.Size = new System.Drawing.Size(48, 13);
            this.skinButton4.TabIndex = 8;
            this.skinButton4.TabStop = false;
            this.skinButton4.UseVisualStyleBackColor = true;
            this.skinButton4.Click += new System.EventHandler(this.skinButton4_Click);
            // 
            // checkBoxRememberPwd
            // 
            this.checkBoxRememberPwd.AutoSize = true;
            this.checkBoxRememberPwd.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRememberPwd.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.checkBoxRememberPwd.DefaultCheckButtonWidth = 15;
            this.checkBoxRememberPwd.DownBack = null;
            this.checkBoxRememberPwd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxRememberPwd.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.checkBoxRememberPwd.LightEffect = false;
            this.checkBoxRememberPwd.Location = new System.Drawing.Point(104, 180);
            this.checkBoxRememberPwd.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框__鼠标经过时_;
            this.checkBoxRememberPwd.Name = "checkBoxRememberPwd";
            this.checkBoxRememberPwd.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框;
            this.checkBoxRememberPwd.SelectedDownBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框_勾选后_;
            this.checkBoxRememberPwd.SelectedMouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框_勾选后_;
            this.checkBoxRememberPwd.SelectedNormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框_勾选后_;
            this.checkBoxRememberPwd.Size = new System.Drawing.Size(75, 21);
            this.checkBoxRememberPwd.TabIndex = 3;
            this.checkBoxRememberPwd.TabStop = false;
            this.checkBoxRememberPwd.Text = "记住密码";
            this.checkBoxRememberPwd.UseVisualStyleBackColor = false;
            // 
            // autologincheck
            // 
            this.autologincheck.AutoSize = true;
            this.autologincheck.BackColor = System.Drawing.Color.Transparent;
            this.autologincheck.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.autologincheck.DefaultCheckButtonWidth = 15;
            this.autologincheck.DownBack = null;
            this.autologincheck.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.autologincheck.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.autologincheck.LightEffect = false;
            this.autologincheck.Location = new System.Drawing.Point(200, 180);
            this.autologincheck.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框__鼠标经过时_;
            this.autologincheck.Name = "autologincheck";
            this.autologincheck.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框;
            this.autologincheck.SelectedDownBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框_勾选后_;
            this.autologincheck.SelectedMouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框_勾选后_;
            this.autologincheck.SelectedNormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.选框_勾选后_;
            this.autologincheck.Size = new System.Drawing.Size(75, 21);
            this.autologincheck.TabIndex = 3;
            this.autologincheck.TabStop = false;
            this.autologincheck.Text = "自动登录";
            this.autologincheck.UseVisualStyleBackColor = false;
            this.autologincheck.CheckedChanged += new System.EventHandler(this.autologincheck_CheckedChanged);
            // 
            // btLogin
            // 
            this.btLogin.BackColor = System.Drawing.Color.Transparent;
            this.btLogin.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btLogin.DownBack = global::NORDENIA.Client.UIManager.Properties.Resources.登录按钮__按下时_;
            this.btLogin.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btLogin.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btLogin.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.btLogin.Location = new System.Drawing.Point(83, 207);
            this.btLogin.MouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.登录按钮__弹起时_;
            this.btLogin.Name = "btLogin";
            this.btLogin.NormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.登录按钮__弹起时_;
            this.btLogin.Size = new System.Drawing.Size(210, 39);
            this.btLogin.TabIndex = 4;
            this.btLogin.Text = "登 录";
            this.btLogin.UseVisualStyleBackColor = false;
            this.btLogin.Click += new System.EventHandler(this.btLogin_Click);
            // 
            // menuStripId
            // 
            this.menuStripId.Arrow = System.Drawing.Color.Black;
            this.menuStripId.AutoSize = false;
            this.menuStripId.Back = System.Drawing.Color.White;
            this.menuStripId.BackColor = System.Drawing.Color.White;
            this.menuStripId.BackRadius = 4;
            this.menuStripId.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.menuStripId.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(147)))), ((int)(((byte)(209)))));
            this.menuStripId.Fore = System.Drawing.Color.Black;
            this.menuStripId.HoverFore = System.Drawing.Color.White;
            this.menuStripId.ImageScalingSize = new System.Drawing.Size(0, 0);
            this.menuStripId.ItemAnamorphosis = false;
            this.menuStripId.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menuStripId.ItemBorderShow = false;
            this.menuStripId.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menuStripId.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menuStripId.ItemRadius = 4;
            this.menuStripId.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.menuStripId.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.menuStripId.Name = "MenuId";
            this.menuStripId.RadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.menuStripId.Size = new System.Drawing.Size(183, 4);
            this.menuStripId.SkinAllColor = true;
            this.menuStripId.TitleAnamorphosis = false;
            this.menuStripId.TitleColor = System.Drawing.Color.White;
            this.menuStripId.TitleRadius = 4;
            this.menuStripId.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.menuStripId.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.menuStripId_Closing);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.显示ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 48);
            // 
            // 显示ToolStripMenuItem
            // 
            this.显示ToolStripMenuItem.Name = "显示ToolStripMenuItem";
            this.显示ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.显示ToolStripMenuItem.Text = "显示";
            this.显示ToolStripMenuItem.Click += new System.EventHandler(this.显示ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // TRadio
            // 
            this.TRadio.AutoSize = true;
            this.TRadio.BackColor = System.Drawing.Color.Transparent;
            this.TRadio.Checked = true;
            this.TRadio.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.TRadio.DownBack = null;
            this.TRadio.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TRadio.Location = new System.Drawing.Point(129, 249);
            this.TRadio.MouseBack = null;
            this.TRadio.Name = "TRadio";
            this.TRadio.NormlBack = null;
            this.TRadio.SelectedDownBack = null;
            this.TRadio.SelectedMouseBack = null;
            this.TRadio.SelectedNormlBack = null;
            this.TRadio.Size = new System.Drawing.Size(50, 21);
            this.TRadio.TabIndex = 5;
            this.TRadio.TabStop = true;
            this.TRadio.Tag = "TServerServiceEndPoint";
            this.TRadio.Text = "电信";
            this.TRadio.UseVisualStyleBackColor = false;
            this.TRadio.Visible = false;
            this.TRadio.Click += new System.EventHandler(this.TRadio_Click);
            // 
            // URadio
            // 
            this.URadio.AutoSize = true;
            this.URadio.BackColor = System.Drawing.Color.Transparent;
            this.URadio.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.URadio.DownBack = null;
            this.URadio.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.URadio.Location = new System.Drawing.Point(200, 249);
            this.URadio.MouseBack = null;
            this.URadio.Name = "URadio";
            this.URadio.NormlBack = null;
            this.URadio.SelectedDownBack = null;
            this.URadio.SelectedMouseBack = null;
            this.URadio.SelectedNormlBack = null;
            this.URadio.Size = new System.Drawing.Size(50, 21);
            this.URadio.TabIndex = 6;
            this.URadio.Tag = "UServerServiceEndPoint";
            this.URadio.Text = "联通";
            this.URadio.UseVisualStyleBackColor = false;
            this.URadio.Visible = false;
            this.URadio.Click += new System.EventHandler(this.TRadio_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(378, 282);
            this.Controls.Add(this.URadio);
            this.Controls.Add(this.TRadio);
            this.Controls.Add(this.btLogin);
            this.Controls.Add(this.autologincheck);
            this.Controls.Add(this.checkBoxRememberPwd);
            this.Controls.Add(this.skinButton4);
            this.Controls.Add(this.skinButton3);
            this.Controls.Add(this.PasswdTxtB);
            this.Controls.Add(this.UserNameTxtB);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnMin);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainPosition = new System.Drawing.Point(7, 7);
            this.Name = "LoginForm";
            this.SkinBack = global::NORDENIA.Client.UIManager.Properties.Resources.窗口BJ;
            this.SkinSize = new System.Drawing.Size(394, 403);
            this.Text = "示例云渲染登录";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.UserNameTxtB.ResumeLayout(false);
            this.UserNameTxtB.PerformLayout();
            this.PasswdTxtB.ResumeLayout(false);
            this.PasswdTxtB.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
