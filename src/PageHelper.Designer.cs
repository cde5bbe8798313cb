namespace NORDENIA.Client.UIManager
{
    partial class PageHelper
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Current_Bt = new CCWin.SkinControl.SkinTextBox();
            this.Page_Info = new CCWin.SkinControl.SkinLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.Next_Bt = new CCWin.SkinControl.SkinButton();
            this.Prev_Bt = new CCWin.SkinControl.SkinButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.skinLabel3 = new CCWin.SkinControl.SkinLabel();
            this.Current_Bt.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Current_Bt
            // 
            this.Current_Bt.BackColor = System.Drawing.Color.Transparent;
            this.Current_Bt.DownBack = null;
            this.Current_Bt.Icon = null;
            this.Current_Bt.IconIsButton = false;
            this.Current_Bt.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.Current_Bt.Location = new System.Drawing.Point(511, 0);
            this.Current_Bt.Margin = new System.Windows.Forms.Padding(0);
            this.Current_Bt.MinimumSize = new System.Drawing.Size(28, 28);
            this.Current_Bt.MouseBack = null;
            this.Current_Bt.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.Current_Bt.Name = "Current_Bt";
            this.Current_Bt.NormlBack = null;
            this.Current_Bt.Padding = new System.Windows.Forms.Padding(5);
            this.Current_Bt.Size = new System.Drawing.Size(40, 28);
            // 
            // Current_Bt.SkinTxt
            // 
            this.Current_Bt.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Current_Bt.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Current_Bt.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Current_Bt.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.Current_Bt.SkinTxt.Name = "BaseText";
            this.Current_Bt.SkinTxt.Size = new System.Drawing.Size(30, 16);
            this.Current_Bt.SkinTxt.TabIndex = 0;
            this.Current_Bt.SkinTxt.Text = "0";
            this.Current_Bt.SkinTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Current_Bt.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.Current_Bt.SkinTxt.WaterText = "";
            this.Current_Bt.SkinTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Current_Bt_SkinTxt_KeyDown);
            this.Current_Bt.SkinTxt.Validating += new System.ComponentModel.CancelEventHandler(this.Current_Bt_SkinTxt_Validating);
            this.Current_Bt.TabIndex = 6;
            // 
            // Page_Info
            // 
            this.Page_Info.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.Page_Info.AutoSize = true;
            this.Page_Info.BackColor = System.Drawing.Color.Transparent;
            this.Page_Info.BorderColor = System.Drawing.Color.White;
            this.Page_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page_Info.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Page_Info.Location = new System.Drawing.Point(416, 0);
            this.Page_Info.Name = "Page_Info";
            this.Page_Info.Size = new System.Drawing.Size(69, 28);
            this.Page_Info.TabIndex = 5;
            this.Page_Info.Text = "skinLabel1";
            this.Page_Info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.Next_Bt);
            this.flowLayoutPanel1.Controls.Add(this.Current_Bt);
            this.flowLayoutPanel1.Controls.Add(this.Prev_Bt);
            this.flowLayoutPanel1.Controls.Add(this.Page_Info);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(166, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(574, 27);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // Next_Bt
            // 
            this.Next_Bt.BackColor = System.Drawing.Color.Transparent;
            this.Next_Bt.BackgroundImage = global::NORDENIA.Client.UIManager.Properties.Resources.Next_8_8px_1166461_easyicon_net;
            this.Next_Bt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Next_Bt.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Next_Bt.DownBack = null;
            this.Next_Bt.DrawType = CCWin.SkinControl.DrawStyle.Bitmap;
            this.Next_Bt.Location = new System.Drawing.Point(554, 3);
            this.Next_Bt.MouseBack = null;
            this.Next_Bt.Name = "Next_Bt";
            this.Next_Bt.NormlBack = null;
            this.Next_Bt.Size = new System.Drawing.Size(17, 20);
            this.Next_Bt.TabIndex = 3;
            this.Next_Bt.UseVisualStyleBackColor = false;
            this.Next_Bt.Click += new System.EventHandler(this.Next_Bt_Click);
            // 
            // Prev_Bt
            // 
            this.Prev_Bt.BackColor = System.Drawing.Color.Transparent;
            this.Prev_Bt.BackgroundImage = global::NORDENIA.Client.UIManager.Properties.Resources.Previous_8_8px_1166472_easyicon_net;
            this.Prev_Bt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Prev_Bt.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Prev_Bt.DownBack = null;
            this.Prev_Bt.DrawType = CCWin.SkinControl.DrawStyle.Bitmap;
            this.Prev_Bt.Location = new System.Drawing.Point(491, 3);
            this.Prev_Bt.MouseBack = null;
            this.Prev_Bt.Name = "Prev_Bt";
            this.Prev_Bt.NormlBack = null;
            this.Prev_Bt.Size = new System.Drawing.Size(17, 20);
            this.Prev_Bt.TabIndex = 4;
            this.Prev_Bt.UseVisualStyleBackColor = false;
            this.Prev_Bt.Click += new System.EventHandler(this.Prev_Bt_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel2.Controls.Add(this.skinLabel3);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(166, 27);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // skinLabel3
            // 
            this.skinLabel3.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.skinLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.ForeColor = System.Drawing.Color.Blue;
            this.skinLabel3.Location = new System.Drawing.Point(12, 5);
            this.skinLabel3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(151, 17);
            this.skinLabel3.TabIndex = 7;
            this.skinLabel3.Text = "联系客服QQ：12345678";
            this.skinLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.skinLabel3.Click += new System.EventHandler(this.skinLabel3_Click);
            // 
            // PageHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Name = "PageHelper";
            this.Size = new System.Drawing.Size(740, 27);
            this.Current_Bt.ResumeLayout(false);
            this.Current_Bt.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CCWin.SkinControl.SkinButton Next_Bt;
        private CCWin.SkinControl.SkinButton Prev_Bt;
        private CCWin.SkinControl.SkinLabel Page_Info;
        private CCWin.SkinControl.SkinTextBox Current_Bt;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private CCWin.SkinControl.SkinLabel skinLabel3;
    }
}
