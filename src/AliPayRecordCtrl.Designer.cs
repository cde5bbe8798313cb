namespace NORDENIA.Client.UIManager
{
    partial class AliPayRecordCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AliPayRecordCtrl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.GvSrc = new CCWin.SkinControl.SkinDataGridView();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.skinLabel1 = new CCWin.SkinControl.SkinLabel();
            this.Start_Time = new System.Windows.Forms.DateTimePicker();
            this.skinLabel2 = new CCWin.SkinControl.SkinLabel();
            this.End_Time = new System.Windows.Forms.DateTimePicker();
            this.skinButton2 = new CCWin.SkinControl.SkinButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.RowOp_ContextMenuStrip = new CCWin.SkinControl.SkinContextMenuStrip(this.components);
            this.menu_start = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_stop = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.Costrecord_NotifyTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costrecord_KindName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costrecord_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Banlance_DonateCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costrecord_Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costrecord_RenderCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SrcBin)).BeginInit();
            this.skinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GvSrc)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.RowOp_ContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.Controls.Add(this.GvSrc);
            this.skinPanel1.Controls.Add(this.flowLayoutPanel1);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(920, 511);
            this.skinPanel1.TabIndex = 0;
            // 
            // GvSrc
            // 
            this.GvSrc.AllowUserToAddRows = false;
            this.GvSrc.AllowUserToDeleteRows = false;
            this.GvSrc.AllowUserToOrderColumns = true;
            this.GvSrc.AllowUserToResizeRows = false;
            this.GvSrc.AlternatingCellBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.GvSrc.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GvSrc.AutoGenerateColumns = false;
            this.GvSrc.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GvSrc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GvSrc.ColumnFont = null;
            this.GvSrc.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GvSrc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GvSrc.ColumnHeadersHeight = 35;
            this.GvSrc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GvSrc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Costrecord_NotifyTime,
            this.Costrecord_KindName,
            this.Costrecord_Cost,
            this.Banlance_DonateCost,
            this.Costrecord_Balance,
            this.Costrecord_RenderCost});
            this.GvSrc.ColumnSelectBackColor = System.Drawing.Color.FromArgb(9, 163, 220);
            this.GvSrc.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.GvSrc.DataSource = this.SrcBin;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(59, 188, 240);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GvSrc.DefaultCellStyle = dataGridViewCellStyle3;
            this.GvSrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GvSrc.EnableHeadersVisualStyles = false;
            this.GvSrc.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.GvSrc.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.GvSrc.HeadFont = new System.Drawing.Font("微软雅黑", 9F);
            this.GvSrc.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.GvSrc.Location = new System.Drawing.Point(0, 45);
            this.GvSrc.Name = "GvSrc";
            this.GvSrc.ReadOnly = true;
            this.GvSrc.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.GvSrc.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(9, 163, 220);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.GvSrc.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.GvSrc.RowTemplate.Height = 28;
            this.GvSrc.Size = new System.Drawing.Size(920, 466);
            this.GvSrc.TabIndex = 1;
            this.GvSrc.TitleBack = null;
            this.GvSrc.TitleBackColorBegin = System.Drawing.Color.White;
            this.GvSrc.TitleBackColorEnd = System.Drawing.Color.White;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.skinLabel1);
            this.flowLayoutPanel1.Controls.Add(this.Start_Time);
            this.flowLayoutPanel1.Controls.Add(this.skinLabel2);
            this.flowLayoutPanel1.Controls.Add(this.End_Time);
            this.flowLayoutPanel1.Controls.Add(this.skinButton2);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(920, 45);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // skinLabel1
            // 
            this.skinLabel1.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.Location = new System.Drawing.Point(9, 12);
            this.skinLabel1.Margin = new System.Windows.Forms.Padding(9, 12, 0, 3);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(56, 17);
            this.skinLabel1.TabIndex = 14;
            this.skinLabel1.Text = "开始时间";
            // 
            // Start_Time
            // 
            this.Start_Time.Location = new System.Drawing.Point(65, 9);
            this.Start_Time.Margin = new System.Windows.Forms.Padding(0, 9, 3, 3);
            this.Start_Time.Name = "Start_Time";
            this.Start_Time.Size = new System.Drawing.Size(125, 21);
            this.Start_Time.TabIndex = 16;
            // 
            // skinLabel2
            // 
            this.skinLabel2.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.Location = new System.Drawing.Point(213, 12);
            this.skinLabel2.Margin = new System.Windows.Forms.Padding(20, 12, 0, 3);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(56, 17);
            this.skinLabel2.TabIndex = 15;
            this.skinLabel2.Text = "结束时间";
            // 
            // End_Time
            // 
            this.End_Time.Location = new System.Drawing.Point(269, 9);
            this.End_Time.Margin = new System.Windows.Forms.Padding(0, 9, 3, 3);
            this.End_Time.Name = "End_Time";
            this.End_Time.Size = new System.Drawing.Size(125, 21);
            this.End_Time.TabIndex = 17;
            // 
            // skinButton2
            // 
            this.skinButton2.BackColor = System.Drawing.Color.LightCyan;
            this.skinButton2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton2.DownBack = null;
            this.skinButton2.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.skinButton2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.skinButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.skinButton2.ImageIndex = 3;
            this.skinButton2.ImageList = this.imageList;
            this.skinButton2.Location = new System.Drawing.Point(417, 9);
            this.skinButton2.Margin = new System.Windows.Forms.Padding(20, 9, 3, 3);
            this.skinButton2.MouseBack = null;
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.NormlBack = null;
            this.skinButton2.Size = new System.Drawing.Size(58, 25);
            this.skinButton2.TabIndex = 11;
            this.skinButton2.Text = "查询";
            this.skinButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.skinButton2.UseVisualStyleBackColor = false;
            this.skinButton2.Click += new System.EventHandler(this.skinButton2_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Cancel_15.972366148532px_1154171_easyicon.net.png");
            this.imageList.Images.SetKeyName(1, "Pause_15.972366148532px_1154204_easyicon.net.png");
            this.imageList.Images.SetKeyName(2, "Play_16px_1154206_easyicon.net.png");
            this.imageList.Images.SetKeyName(3, "Search_16px_1154210_easyicon.net.png");
            this.imageList.Images.SetKeyName(4, "Shuffle_16px_1154216_easyicon.net.png");
            this.imageList.Images.SetKeyName(5, "download_cloud_16.842105263158px_1164616_easyicon.net.png");
            // 
            // RowOp_ContextMenuStrip
            // 
            this.RowOp_ContextMenuStrip.Arrow = System.Drawing.Color.Black;
            this.RowOp_ContextMenuStrip.Back = System.Drawing.Color.White;
            this.RowOp_ContextMenuStrip.BackRadius = 4;
            this.RowOp_ContextMenuStrip.Base = System.Drawing.Color.FromArgb(105, 200, 254);
            this.RowOp_ContextMenuStrip.DropDownImageSeparator = System.Drawing.Color.FromArgb(197, 197, 197);
            this.RowOp_ContextMenuStrip.Fore = System.Drawing.Color.Black;
            this.RowOp_ContextMenuStrip.HoverFore = System.Drawing.Color.White;
            this.RowOp_ContextMenuStrip.ItemAnamorphosis = true;
            this.RowOp_ContextMenuStrip.ItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.ItemBorderShow = true;
            this.RowOp_ContextMenuStrip.ItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.ItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.ItemRadius = 4;
            this.RowOp_ContextMenuStrip.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.RowOp_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_start,
            this.menu_stop,
            this.menu_del});
            this.RowOp_ContextMenuStrip.ItemSplitter = System.Drawing.Color.FromArgb(60, 148, 212);
            this.RowOp_ContextMenuStrip.Name = "RowOp_ContextMenuStrip";
            this.RowOp_ContextMenuStrip.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.RowOp_ContextMenuStrip.Size = new System.Drawing.Size(101, 70);
            this.RowOp_ContextMenuStrip.SkinAllColor = true;
            this.RowOp_ContextMenuStrip.TitleAnamorphosis = true;
            this.RowOp_ContextMenuStrip.TitleColor = System.Drawing.Color.FromArgb(209, 228, 236);
            this.RowOp_ContextMenuStrip.TitleRadius = 4;
            this.RowOp_ContextMenuStrip.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // menu_start
            // 
            this.menu_start.Name = "menu_start";
            this.menu_start.Size = new System.Drawing.Size(100, 22);
            this.menu_start.Text = "开始";
            // 
            // menu_stop
            // 
            this.menu_stop.Name = "menu_stop";
            this.menu_stop.Size = new System.Drawing.Size(100, 22);
            this.menu_stop.Text = "停止";
            // 
            // menu_del
            // 
            this.menu_del.Name = "menu_del";
            this.menu_del.Size = new System.Drawing.Size(100, 22);
            this.menu_del.Text = "删除";
            // 
            // Costrecord_NotifyTime
            // 
            this.Costrecord_NotifyTime.DataPropertyName = "Costrecord_NotifyTime";
            dataGridViewCellStyle5.Format = "G";
            dataGridViewCellStyle5.NullValue = null;
            this.Costrecord_NotifyTime.DefaultCellStyle = dataGridViewCellStyle5;
            this.Costrecord_NotifyTime.HeaderText = "时间";
            this.Costrecord_NotifyTime.Name = "Costrecord_NotifyTime";
            this.Costrecord_NotifyTime.ReadOnly = true;
            this.Costrecord_NotifyTime.Width = 200;
            // 
            // Costrecord_KindName
            // 
            this.Costrecord_KindName.DataPropertyName = "Costrecord_KindName";
            this.Costrecord_KindName.HeaderText = "类型";
            this.Costrecord_KindName.Name = "Costrecord_KindName";
            this.Costrecord_KindName.ReadOnly = true;
            // 
            // Costrecord_Cost
            // 
            this.Costrecord_Cost.DataPropertyName = "Costrecord_Cost";
            this.Costrecord_Cost.HeaderText = "账户金额";
            this.Costrecord_Cost.Name = "Costrecord_Cost";
            this.Costrecord_Cost.ReadOnly = true;
            // 
            // Banlance_DonateCost
            // 
            this.Banlance_DonateCost.DataPropertyName = "Costrecord_DonateCost";
            this.Banlance_DonateCost.HeaderText = "赠送金额";
            this.Banlance_DonateCost.Name = "Banlance_DonateCost";
            this.Banlance_DonateCost.ReadOnly = true;
            // 
            // Costrecord_Balance
            // 
            this.Costrecord_Balance.DataPropertyName = "Costrecord_Balance";
            this.Costrecord_Balance.HeaderText = "账户余额";
            this.Costrecord_Balance.Name = "Costrecord_Balance";
            this.Costrecord_Balance.ReadOnly = true;
            // 
            // Costrecord_RenderCost
            // 
            this.Costrecord_RenderCost.DataPropertyName = "Costrecord_RenderCost";
            this.Costrecord_RenderCost.HeaderText = "赠送余额";
            this.Costrecord_RenderCost.Name = "Costrecord_RenderCost";
            this.Costrecord_RenderCost.ReadOnly = true;
            // 
            // AliPayRecordCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.skinPanel1);
            this.Name = "AliPayRecordCtrl";
            this.Size = new System.Drawing.Size(920, 511);
            this.Load += new System.EventHandler(this.UploadedCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SrcBin)).EndInit();
            this.skinPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GvSrc)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.RowOp_ContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CCWin.SkinControl.SkinPanel skinPanel1;
        private System.Windows.Forms.ImageList imageList;
        private CCWin.SkinControl.SkinContextMenuStrip RowOp_ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menu_start;
        private System.Windows.Forms.ToolStripMenuItem menu_stop;
        private System.Windows.Forms.ToolStripMenuItem menu_del;
        private CCWin.SkinControl.SkinButton skinButton2;
        private CCWin.SkinControl.SkinLabel skinLabel1;
        private CCWin.SkinControl.SkinLabel skinLabel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.DateTimePicker End_Time;
        private System.Windows.Forms.DateTimePicker Start_Time;
        private CCWin.SkinControl.SkinDataGridView GvSrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costrecord_NotifyTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costrecord_KindName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costrecord_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Banlance_DonateCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costrecord_Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costrecord_RenderCost;
    }
}
