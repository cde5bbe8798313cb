namespace NORDENIA.Client.UIManager
{
    partial class RegisterInfoForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.skinLabel1 = new CCWin.SkinControl.SkinLabel();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.BTN_Register = new CCWin.SkinControl.SkinButton();
            this.User_Passwd = new CCWin.SkinControl.SkinTextBox();
            this.TB_PassWdConFm = new CCWin.SkinControl.SkinTextBox();
            this.User_Email = new CCWin.SkinControl.SkinTextBox();
            this.User_Code = new CCWin.SkinControl.SkinTextBox();
            this.CodeCount = new CCWin.SkinControl.SkinLabel();
            this.SBT_Code = new CCWin.SkinControl.SkinButton();
            this.User_Phone = new CCWin.SkinControl.SkinTextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.skinToolTip1 = new CCWin.SkinToolTip(this.components);
            this.skinLabel2 = new CCWin.SkinControl.SkinLabel();
            this.skinLabel3 = new CCWin.SkinControl.SkinLabel();
            this.skinLabel4 = new CCWin.SkinControl.SkinLabel();
            this.skinLabel5 = new CCWin.SkinControl.SkinLabel();
            this.User_QQ = new CCWin.SkinControl.SkinTextBox();
            this.skinLabel6 = new CCWin.SkinControl.SkinLabel();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            this.User_Passwd.SuspendLayout();
            this.TB_PassWdConFm.SuspendLayout();
            this.User_Email.SuspendLayout();
            this.User_Code.SuspendLayout();
            this.User_Phone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.User_QQ.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.skinLabel1.Location = new System.Drawing.Point(118, 72);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(164, 25);
            this.skinLabel1.TabIndex = 1;
            this.skinLabel1.Text = "星图云渲染注册";
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.BackgroundImage = global::NORDENIA.Client.UIManager.Properties.Resources.净LOGO;
            this.skinPictureBox1.Location = new System.Drawing.Point(188, 31);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(25, 25);
            this.skinPictureBox1.TabIndex = 5;
            this.skinPictureBox1.TabStop = false;
            // 
            // BTN_Register
            // 
            this.BTN_Register.BackColor = System.Drawing.Color.CornflowerBlue;
            this.BTN_Register.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.BTN_Register.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTN_Register.DownBack = null;
            this.BTN_Register.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.BTN_Register.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.BTN_Register.ForeColor = System.Drawing.SystemColors.Window;
            this.BTN_Register.Location = new System.Drawing.Point(70, 382);
            this.BTN_Register.MouseBack = null;
            this.BTN_Register.Name = "BTN_Register";
            this.BTN_Register.NormlBack = null;
            this.BTN_Register.Size = new System.Drawing.Size(260, 41);
            this.BTN_Register.TabIndex = 8;
            this.BTN_Register.Text = "立即注册";
            this.BTN_Register.UseVisualStyleBackColor = false;
            this.BTN_Register.Click += new System.EventHandler(this.BTN_Register_Click);
            // 
            // User_Passwd
            // 
            this.User_Passwd.BackColor = System.Drawing.Color.Transparent;
            this.User_Passwd.DownBack = null;
            this.User_Passwd.Icon = null;
            this.User_Passwd.IconIsButton = false;
            this.User_Passwd.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Passwd.Location = new System.Drawing.Point(70, 162);
            this.User_Passwd.Margin = new System.Windows.Forms.Padding(0);
            this.User_Passwd.MinimumSize = new System.Drawing.Size(28, 28);
            this.User_Passwd.MouseBack = null;
            this.User_Passwd.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Passwd.Name = "User_Passwd";
            this.User_Passwd.NormlBack = null;
            this.User_Passwd.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.User_Passwd.Size = new System.Drawing.Size(260, 41);
            // 
            // 
            // 
            this.User_Passwd.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.User_Passwd.SkinTxt.Dock = System.Windows.Forms.DockStyle.Left;
            this.User_Passwd.SkinTxt.Location = new System.Drawing.Point(5, 10);
            this.User_Passwd.SkinTxt.Multiline = true;
            this.User_Passwd.SkinTxt.Name = "BaseText";
            this.User_Passwd.SkinTxt.PasswordChar = '●';
            this.User_Passwd.SkinTxt.Size = new System.Drawing.Size(250, 26);
            this.User_Passwd.SkinTxt.TabIndex = 0;
            this.User_Passwd.SkinTxt.Tag = "false";
            this.User_Passwd.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.User_Passwd.SkinTxt.WaterText = "密码";
            this.User_Passwd.SkinTxt.Validating += new System.ComponentModel.CancelEventHandler(this.WTB_UserName_Validating);
            this.User_Passwd.TabIndex = 10;
            // 
            // TB_PassWdConFm
            // 
            this.TB_PassWdConFm.BackColor = System.Drawing.Color.Transparent;
            this.TB_PassWdConFm.DownBack = null;
            this.TB_PassWdConFm.Icon = null;
            this.TB_PassWdConFm.IconIsButton = false;
            this.TB_PassWdConFm.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.TB_PassWdConFm.Location = new System.Drawing.Point(70, 203);
            this.TB_PassWdConFm.Margin = new System.Windows.Forms.Padding(0);
            this.TB_PassWdConFm.MinimumSize = new System.Drawing.Size(28, 28);
            this.TB_PassWdConFm.MouseBack = null;
            this.TB_PassWdConFm.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.TB_PassWdConFm.Name = "TB_PassWdConFm";
            this.TB_PassWdConFm.NormlBack = null;
            this.TB_PassWdConFm.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.TB_PassWdConFm.Size = new System.Drawing.Size(260, 41);
            // 
            // 
            // 
            this.TB_PassWdConFm.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TB_PassWdConFm.SkinTxt.Dock = System.Windows.Forms.DockStyle.Left;
            this.TB_PassWdConFm.SkinTxt.Location = new System.Drawing.Point(5, 10);
            this.TB_PassWdConFm.SkinTxt.Multiline = true;
            this.TB_PassWdConFm.SkinTxt.Name = "BaseText";
            this.TB_PassWdConFm.SkinTxt.PasswordChar = '●';
            this.TB_PassWdConFm.SkinTxt.Size = new System.Drawing.Size(250, 26);
            this.TB_PassWdConFm.SkinTxt.TabIndex = 0;
            this.TB_PassWdConFm.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.TB_PassWdConFm.SkinTxt.WaterText = "密码确认";
            this.TB_PassWdConFm.SkinTxt.Tag = "false";
            this.TB_PassWdConFm.SkinTxt.Validating += new System.ComponentModel.CancelEventHandler(this.WTB_UserName_Validating);
            this.TB_PassWdConFm.TabIndex = 11;
            this.TB_PassWdConFm.Load += new System.EventHandler(this.TB_PassWdConFm_Load);
            // 
            // User_Email
            // 
            this.User_Email.BackColor = System.Drawing.Color.Transparent;
            this.User_Email.DownBack = null;
            this.User_Email.Icon = null;
            this.User_Email.IconIsButton = false;
            this.User_Email.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Email.Location = new System.Drawing.Point(70, 285);
            this.User_Email.Margin = new System.Windows.Forms.Padding(0);
            this.User_Email.MinimumSize = new System.Drawing.Size(28, 28);
            this.User_Email.MouseBack = null;
            this.User_Email.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Email.Name = "User_Email";
            this.User_Email.NormlBack = null;
            this.User_Email.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.User_Email.Size = new System.Drawing.Size(260, 41);
            // 
            // 
            // 
            this.User_Email.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.User_Email.SkinTxt.Dock = System.Windows.Forms.DockStyle.Left;
            this.User_Email.SkinTxt.Location = new System.Drawing.Point(5, 10);
            this.User_Email.SkinTxt.Multiline = true;
            this.User_Email.SkinTxt.Name = "BaseText";
            this.User_Email.SkinTxt.Size = new System.Drawing.Size(250, 26);
            this.User_Email.SkinTxt.TabIndex = 0;
            this.User_Email.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.User_Email.SkinTxt.WaterText = "邮箱";
            this.User_Email.TabIndex = 11;
            // 
            // User_Code
            // 
            this.User_Code.BackColor = System.Drawing.Color.Transparent;
            this.User_Code.Controls.Add(this.CodeCount);
            this.User_Code.Controls.Add(this.SBT_Code);
            this.User_Code.DownBack = null;
            this.User_Code.Icon = null;
            this.User_Code.IconIsButton = false;
            this.User_Code.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Code.Location = new System.Drawing.Point(70, 328);
            this.User_Code.Margin = new System.Windows.Forms.Padding(0);
            this.User_Code.MinimumSize = new System.Drawing.Size(28, 28);
            this.User_Code.MouseBack = null;
            this.User_Code.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Code.Name = "User_Code";
            this.User_Code.NormlBack = null;
            this.User_Code.Padding = new System.Windows.Forms.Padding(5);
            this.User_Code.Size = new System.Drawing.Size(260, 41);
            // 
            // 
            // 
            this.User_Code.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.User_Code.SkinTxt.Dock = System.Windows.Forms.DockStyle.Left;
            this.User_Code.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.User_Code.SkinTxt.Multiline = true;
            this.User_Code.SkinTxt.Name = "BaseText";
            this.User_Code.SkinTxt.Size = new System.Drawing.Size(121, 31);
            this.User_Code.SkinTxt.TabIndex = 0;
            this.User_Code.SkinTxt.Tag = "false";
            this.User_Code.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.User_Code.SkinTxt.WaterText = "验证码";
            this.User_Code.SkinTxt.Validating += new System.ComponentModel.CancelEventHandler(this.WTB_UserName_Validating);
            this.User_Code.TabIndex = 11;
            // 
            // CodeCount
            // 
            this.CodeCount.AutoSize = true;
            this.CodeCount.BackColor = System.Drawing.Color.Transparent;
            this.CodeCount.BorderColor = System.Drawing.Color.White;
            this.CodeCount.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.CodeCount.ForeColor = System.Drawing.Color.Red;
            this.CodeCount.Location = new System.Drawing.Point(132, 10);
            this.CodeCount.Name = "CodeCount";
            this.CodeCount.Size = new System.Drawing.Size(36, 20);
            this.CodeCount.TabIndex = 13;
            this.CodeCount.Text = "120";
            this.CodeCount.Visible = false;
            // 
            // SBT_Code
            // 
            this.SBT_Code.BackColor = System.Drawing.Color.Transparent;
            this.SBT_Code.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.SBT_Code.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SBT_Code.Dock = System.Windows.Forms.DockStyle.Right;
            this.SBT_Code.DownBack = null;
            this.SBT_Code.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.SBT_Code.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.SBT_Code.Location = new System.Drawing.Point(165, 5);
            this.SBT_Code.MouseBack = null;
            this.SBT_Code.Name = "SBT_Code";
            this.SBT_Code.NormlBack = null;
            this.SBT_Code.Size = new System.Drawing.Size(90, 31);
            this.SBT_Code.TabIndex = 2;
            this.SBT_Code.Text = "发送验证码";
            this.SBT_Code.UseVisualStyleBackColor = false;
            this.SBT_Code.Click += new System.EventHandler(this.SBT_Code_Click);
            this.SBT_Code.MouseEnter += new System.EventHandler(this.SBT_Code_MouseEnter);
            this.SBT_Code.MouseLeave += new System.EventHandler(this.SBT_Code_MouseLeave);
            // 
            // User_Phone
            // 
            this.User_Phone.BackColor = System.Drawing.Color.Transparent;
            this.User_Phone.DownBack = null;
            this.User_Phone.Icon = null;
            this.User_Phone.IconIsButton = true;
            this.User_Phone.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Phone.Location = new System.Drawing.Point(70, 121);
            this.User_Phone.Margin = new System.Windows.Forms.Padding(0);
            this.User_Phone.MinimumSize = new System.Drawing.Size(28, 28);
            this.User_Phone.MouseBack = null;
            this.User_Phone.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_Phone.Name = "User_Phone";
            this.User_Phone.NormlBack = null;
            this.User_Phone.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.User_Phone.Size = new System.Drawing.Size(260, 41);
            // 
            // 
            // 
            this.User_Phone.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.User_Phone.SkinTxt.Dock = System.Windows.Forms.DockStyle.Left;
            this.User_Phone.SkinTxt.Location = new System.Drawing.Point(5, 10);
            this.User_Phone.SkinTxt.Multiline = true;
            this.User_Phone.SkinTxt.Name = "BaseText";
            this.User_Phone.SkinTxt.Size = new System.Drawing.Size(250, 26);
            this.User_Phone.SkinTxt.TabIndex = 0;
            this.User_Phone.SkinTxt.Tag = "false";
            this.User_Phone.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.User_Phone.SkinTxt.WaterText = "手机号码";
            this.User_Phone.SkinTxt.Validating += new System.ComponentModel.CancelEventHandler(this.WTB_UserName_Validating);
            this.User_Phone.SkinTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WTB_Phone_KeyPress);
            this.User_Phone.TabIndex = 12;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // skinToolTip1
            // 
            this.skinToolTip1.AutoPopDelay = 5000;
            this.skinToolTip1.InitialDelay = 500;
            this.skinToolTip1.OwnerDraw = true;
            this.skinToolTip1.ReshowDelay = 800;
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.skinLabel2.ForeColor = System.Drawing.Color.Red;
            this.skinLabel2.Location = new System.Drawing.Point(333, 131);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(25, 31);
            this.skinLabel2.TabIndex = 13;
            this.skinLabel2.Text = "*";
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.skinLabel3.ForeColor = System.Drawing.Color.Red;
            this.skinLabel3.Location = new System.Drawing.Point(333, 172);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(25, 31);
            this.skinLabel3.TabIndex = 14;
            this.skinLabel3.Text = "*";
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.skinLabel4.ForeColor = System.Drawing.Color.Red;
            this.skinLabel4.Location = new System.Drawing.Point(333, 213);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(25, 31);
            this.skinLabel4.TabIndex = 15;
            this.skinLabel4.Text = "*";
            // 
            // skinLabel5
            // 
            this.skinLabel5.AutoSize = true;
            this.skinLabel5.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel5.BorderColor = System.Drawing.Color.White;
            this.skinLabel5.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.skinLabel5.ForeColor = System.Drawing.Color.Red;
            this.skinLabel5.Location = new System.Drawing.Point(331, 338);
            this.skinLabel5.Name = "skinLabel5";
            this.skinLabel5.Size = new System.Drawing.Size(25, 31);
            this.skinLabel5.TabIndex = 16;
            this.skinLabel5.Text = "*";
            // 
            // User_QQ
            // 
            this.User_QQ.BackColor = System.Drawing.Color.Transparent;
            this.User_QQ.DownBack = null;
            this.User_QQ.Icon = null;
            this.User_QQ.IconIsButton = false;
            this.User_QQ.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_QQ.Location = new System.Drawing.Point(70, 244);
            this.User_QQ.Margin = new System.Windows.Forms.Padding(0);
            this.User_QQ.MinimumSize = new System.Drawing.Size(28, 28);
            this.User_QQ.MouseBack = null;
            this.User_QQ.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.User_QQ.Name = "User_QQ";
            this.User_QQ.NormlBack = null;
            this.User_QQ.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.User_QQ.Size = new System.Drawing.Size(260, 41);
            // 
            // 
            // 
            this.User_QQ.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.User_QQ.SkinTxt.Dock = System.Windows.Forms.DockStyle.Left;
            this.User_QQ.SkinTxt.Location = new System.Drawing.Point(5, 10);
            this.User_QQ.SkinTxt.Multiline = true;
            this.User_QQ.SkinTxt.Name = "BaseText";
            this.User_QQ.SkinTxt.Size = new System.Drawing.Size(250, 26);
            this.User_QQ.SkinTxt.TabIndex = 0;
            this.User_QQ.SkinTxt.Tag = "false";
            this.User_QQ.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.User_QQ.SkinTxt.WaterText = "QQ号码";
            this.User_QQ.SkinTxt.Validating += new System.ComponentModel.CancelEventHandler(this.WTB_UserName_Validating);
            this.User_QQ.TabIndex = 17;
            // 
            // skinLabel6
            // 
            this.skinLabel6.AutoSize = true;
            this.skinLabel6.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel6.BorderColor = System.Drawing.Color.White;
            this.skinLabel6.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.skinLabel6.ForeColor = System.Drawing.Color.Red;
            this.skinLabel6.Location = new System.Drawing.Point(333, 254);
            this.skinLabel6.Name = "skinLabel6";
            this.skinLabel6.Size = new System.Drawing.Size(25, 31);
            this.skinLabel6.TabIndex = 18;
            this.skinLabel6.Text = "*";
            // 
            // RegisterInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 445);
            this.CloseBoxSize = new System.Drawing.Size(24, 24);
            this.CloseDownBack = global::NORDENIA.Client.UIManager.Properties.Resources.close_24px_1181276_easyicon_net;
            this.CloseMouseBack = global::NORDENIA.Client.UIManager.Properties.Resources.close_24px_1181276_easyicon_net;
            this.CloseNormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.close_alt_24px_1143364_easyicon_net;
            this.ControlBoxOffset = new System.Drawing.Point(6, 6);
            this.Controls.Add(this.skinLabel6);
            this.Controls.Add(this.User_QQ);
            this.Controls.Add(this.skinLabel5);
            this.Controls.Add(this.skinLabel4);
            this.Controls.Add(this.skinLabel3);
            this.Controls.Add(this.skinLabel2);
            this.Controls.Add(this.User_Phone);
            this.Controls.Add(this.User_Code);
            this.Controls.Add(this.User_Email);
            this.Controls.Add(this.TB_PassWdConFm);
            this.Controls.Add(this.User_Passwd);
            this.Controls.Add(this.BTN_Register);
            this.Controls.Add(this.skinPictureBox1);
            this.Controls.Add(this.skinLabel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterInfoForm";
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.RegisterInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            this.User_Passwd.ResumeLayout(false);
            this.User_Passwd.PerformLayout();
            this.TB_PassWdConFm.ResumeLayout(false);
            this.TB_PassWdConFm.PerformLayout();
            this.User_Email.ResumeLayout(false);
            this.User_Email.PerformLayout();
            this.User_Code.ResumeLayout(false);
            this.User_Code.PerformLayout();
            this.User_Phone.ResumeLayout(false);
            this.User_Phone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.User_QQ.ResumeLayout(false);
            this.User_QQ.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CCWin.SkinControl.SkinLabel skinLabel1;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox1;
        private CCWin.SkinControl.SkinButton BTN_Register;
        private CCWin.SkinControl.SkinTextBox User_Passwd;
        private CCWin.SkinControl.SkinTextBox TB_PassWdConFm;
        private CCWin.SkinControl.SkinTextBox User_Email;
        private CCWin.SkinControl.SkinTextBox User_Code;
        private CCWin.SkinControl.SkinButton SBT_Code;
        private CCWin.SkinControl.SkinLabel CodeCount;
        public CCWin.SkinControl.SkinTextBox User_Phone;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private CCWin.SkinToolTip skinToolTip1;
        private CCWin.SkinControl.SkinLabel skinLabel5;
        private CCWin.SkinControl.SkinLabel skinLabel4;
        private CCWin.SkinControl.SkinLabel skinLabel3;
        private CCWin.SkinControl.SkinLabel skinLabel2;
        private CCWin.SkinControl.SkinLabel skinLabel6;
        private CCWin.SkinControl.SkinTextBox User_QQ;
    }
}
