using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NORDENIA.Client.UIManager.Properties;
using CCWin.SkinControl;

namespace NORDENIA.Client.UIManager
{
    partial class ClientMainForm
    {
        private SkinLabel Current_User;
        private SkinAnimatorImg skinAnimatorImg1;
        private SkinLabel Balance_Lab;
        private SkinButton Alipay_charge;
        private PageHelper pageHelper1;
        private SkinButton BT_Render;
        private SkinButton BT_Cost;
        private SkinTabControl MainTab;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private SkinLabel Donate_Lab;							 
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientMainForm));
            CCWin.SkinControl.Animation animation1 = new CCWin.SkinControl.Animation();
            this.Current_User = new CCWin.SkinControl.SkinLabel();
            this.skinAnimatorImg1 = new CCWin.SkinControl.SkinAnimatorImg();
            this.Balance_Lab = new CCWin.SkinControl.SkinLabel();
            this.Alipay_charge = new CCWin.SkinControl.SkinButton();
            this.pageHelper1 = new PageHelper();
            this.BT_Render = new CCWin.SkinControl.SkinButton();
            this.BT_Cost = new CCWin.SkinControl.SkinButton();
            this.MainTab = new CCWin.SkinControl.SkinTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.Donate_Lab = new CCWin.SkinControl.SkinLabel();
            this.MainTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            // 
            // Current_User
            // 
            this.Current_User.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.Current_User.AutoSize = true;
            this.Current_User.BackColor = System.Drawing.Color.Transparent;
            this.Current_User.BorderColor = System.Drawing.Color.White;
            this.Current_User.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Current_User.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Current_User.ForeColor = System.Drawing.Color.White;
            this.Current_User.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Current_User.Location = new System.Drawing.Point(459, 19);
            this.Current_User.Name = "Current_User";
            this.Current_User.Size = new System.Drawing.Size(26, 17);
            this.Current_User.TabIndex = 0;
            this.Current_User.Text = "xxx";
            this.Current_User.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // skinAnimatorImg1
            // 
            this.skinAnimatorImg1.BackColor = System.Drawing.Color.Transparent;
            this.skinAnimatorImg1.BackgroundImage = global::NORDENIA.Client.UIManager.Properties.Resources.用户图标;
            this.skinAnimatorImg1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.skinAnimatorImg1.Image = null;
            this.skinAnimatorImg1.Location = new System.Drawing.Point(432, 15);
            this.skinAnimatorImg1.Name = "skinAnimatorImg1";
            this.skinAnimatorImg1.OneFrame = 4;
            this.skinAnimatorImg1.Size = new System.Drawing.Size(21, 21);
            this.skinAnimatorImg1.TabIndex = 0;
            // 
            // Balance_Lab
            // 
            this.Balance_Lab.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.Balance_Lab.AutoSize = true;
            this.Balance_Lab.BackColor = System.Drawing.Color.Transparent;
            this.Balance_Lab.BorderColor = System.Drawing.Color.White;
            this.Balance_Lab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Balance_Lab.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Balance_Lab.ForeColor = System.Drawing.Color.White;
            this.Balance_Lab.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Balance_Lab.Location = new System.Drawing.Point(626, 19);
            this.Balance_Lab.Margin = new System.Windows.Forms.Padding(0);
            this.Balance_Lab.Name = "Balance_Lab";
            this.Balance_Lab.Size = new System.Drawing.Size(79, 17);
            this.Balance_Lab.TabIndex = 1;
            this.Balance_Lab.Text = "账号余额 ¥：";
            this.Balance_Lab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Alipay_charge
            // 
            this.Alipay_charge.BackColor = System.Drawing.Color.Transparent;
            this.Alipay_charge.BackgroundImage = global::NORDENIA.Client.UIManager.Properties.Resources.chargeBt_Bg;
            this.Alipay_charge.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Alipay_charge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Alipay_charge.DownBack = null;
            this.Alipay_charge.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.Alipay_charge.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Alipay_charge.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.Alipay_charge.Location = new System.Drawing.Point(564, 15);
            this.Alipay_charge.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.Alipay_charge.MouseBack = null;
            this.Alipay_charge.Name = "Alipay_charge";
            this.Alipay_charge.NormlBack = null;
            this.Alipay_charge.Size = new System.Drawing.Size(59, 25);
            this.Alipay_charge.TabIndex = 0;
            this.Alipay_charge.Text = "充值";
            this.Alipay_charge.UseVisualStyleBackColor = false;
            this.Alipay_charge.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // pageHelper1
            // 
            this.pageHelper1.Current_Page = 0;
            this.pageHelper1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pageHelper1.Location = new System.Drawing.Point(4, 597);
            this.pageHelper1.Name = "pageHelper1";
            this.pageHelper1.Size = new System.Drawing.Size(944, 28);
            this.pageHelper1.TabIndex = 2;
            this.pageHelper1.Total_Count = 0;
            this.pageHelper1.Total_Pages = 0;
            // 
            // BT_Render
            // 
            this.BT_Render.BackColor = System.Drawing.Color.Transparent;
            this.BT_Render.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.BT_Render.DownBack = global::NORDENIA.Client.UIManager.Properties.Resources.已选区域;
            this.BT_Render.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.BT_Render.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.BT_Render.ForeColor = System.Drawing.Color.White;
            this.BT_Render.Location = new System.Drawing.Point(166, 0);
            this.BT_Render.MouseBack = null;
            this.BT_Render.Name = "BT_Render";
            this.BT_Render.NormlBack = null;
            this.BT_Render.Size = new System.Drawing.Size(100, 50);
            this.BT_Render.TabIndex = 3;
            this.BT_Render.Text = "自助渲染";
            this.BT_Render.UseVisualStyleBackColor = false;
            this.BT_Render.Click += new System.EventHandler(this.BT_Render_Click);
            // 
            // BT_Cost
            // 
            this.BT_Cost.BackColor = System.Drawing.Color.Transparent;
            this.BT_Cost.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.BT_Cost.DownBack = global::NORDENIA.Client.UIManager.Properties.Resources.已选区域;
            this.BT_Cost.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.BT_Cost.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.BT_Cost.ForeColor = System.Drawing.Color.White;
            this.BT_Cost.Location = new System.Drawing.Point(268, 0);
            this.BT_Cost.MouseBack = null;
            this.BT_Cost.Name = "BT_Cost";
            this.BT_Cost.NormlBack = null;
            this.BT_Cost.Size = new System.Drawing.Size(100, 50);
            this.BT_Cost.TabIndex = 5;
            this.BT_Cost.Text = "消费管理";
            this.BT_Cost.UseVisualStyleBackColor = false;
            this.BT_Cost.Click += new System.EventHandler(this.BT_Render_Click);
            // 
            // MainTab
            // 
            animation1.AnimateOnlyDifferences = false;
            animation1.BlindCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.BlindCoeff")));
            animation1.LeafCoeff = 0F;
            animation1.MaxTime = 1F;
            animation1.MinTime = 0F;
            animation1.MosaicCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.MosaicCoeff")));
            animation1.MosaicShift = ((System.Drawing.PointF)(resources.GetObject("animation1.MosaicShift")));
            animation1.MosaicSize = 0;
            animation1.Padding = new System.Windows.Forms.Padding(0);
            animation1.RotateCoeff = 0F;
            animation1.RotateLimit = 0F;
            animation1.ScaleCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.ScaleCoeff")));
            animation1.SlideCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.SlideCoeff")));
            animation1.TimeCoeff = 2F;
            animation1.TransparencyCoeff = 0F;
            this.MainTab.Animation = animation1;
            this.MainTab.AnimationStart = false;
            this.MainTab.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.MainTab.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.MainTab.Controls.Add(this.tabPage1);
            this.MainTab.Controls.Add(this.tabPage2);
            this.MainTab.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.MainTab.DrawType = CCWin.SkinControl.DrawStyle.None;
            this.MainTab.HeadBack = null;
            this.MainTab.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.MainTab.ItemSize = new System.Drawing.Size(0, 1);
            this.MainTab.Location = new System.Drawing.Point(4, 53);
            this.MainTab.Name = "MainTab";
            this.MainTab.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("MainTab.PageArrowDown")));
            this.MainTab.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("MainTab.PageArrowHover")));
            this.MainTab.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("MainTab.PageCloseHover")));
            this.MainTab.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("MainTab.PageCloseNormal")));
            this.MainTab.PageDown = ((System.Drawing.Image)(resources.GetObject("MainTab.PageDown")));
            this.MainTab.PageHover = ((System.Drawing.Image)(resources.GetObject("MainTab.PageHover")));
            this.MainTab.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.MainTab.PageNorml = null;
            this.MainTab.SelectedIndex = 0;
            this.MainTab.Size = new System.Drawing.Size(944, 544);
            this.MainTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.MainTab.TabIndex = 0;
            this.MainTab.SelectedIndexChanged += new System.EventHandler(this.MainTab_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Location = new System.Drawing.Point(0, 1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(944, 543);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "NORDENIA.Client.UIManager.AutoRenderCtrl";
            // 
            // tabPage2
            //                
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Location = new System.Drawing.Point(0, 1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(944, 543);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "NORDENIA.Client.UIManager.AliPayRecordCtrl";
            // 
            // Donate_Lab
            // 
            this.Donate_Lab.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.Donate_Lab.AutoSize = true;
            this.Donate_Lab.BackColor = System.Drawing.Color.Transparent;
            this.Donate_Lab.BorderColor = System.Drawing.Color.White;
            this.Donate_Lab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Donate_Lab.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Donate_Lab.ForeColor = System.Drawing.Color.White;
            this.Donate_Lab.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Donate_Lab.Location = new System.Drawing.Point(800, 19);
            this.Donate_Lab.Margin = new System.Windows.Forms.Padding(0);
            this.Donate_Lab.Name = "Donate_Lab";
            this.Donate_Lab.Size = new System.Drawing.Size(79, 17);
            this.Donate_Lab.TabIndex = 6;
            this.Donate_Lab.Text = "赠送余额 ¥：";
            this.Donate_Lab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ClientMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Back = global::NORDENIA.Client.UIManager.Properties.Resources.Main_BG;
            this.BackShade = false;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(952, 629);
            this.CloseNormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.btn_close_disable;
            this.Controls.Add(this.Donate_Lab);
            this.Controls.Add(this.MainTab);
            this.Controls.Add(this.BT_Cost);
            this.Controls.Add(this.Alipay_charge);
            this.Controls.Add(this.BT_Render);
            this.Controls.Add(this.Balance_Lab);
            this.Controls.Add(this.skinAnimatorImg1);
            this.Controls.Add(this.Current_User);
            this.Controls.Add(this.pageHelper1);
            this.EffectCaption = CCWin.TitleType.None;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaxNormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.btn_max_normal;
            this.MiniNormlBack = global::NORDENIA.Client.UIManager.Properties.Resources.btn_mini_normal;
            this.Name = "ClientMainForm";
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.Text = "星辰-云渲染-客户端";
            this.Load += new System.EventHandler(this.ClientMainForm_Load);
            this.SizeChanged += new System.EventHandler(this.ClientMainForm_SizeChanged);
            this.MainTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion




    }
}
