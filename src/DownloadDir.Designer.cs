namespace NORDENIA.Client.UIManager
{
    partial class DownloadDir
    {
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadDir));
            this.DirSelect = new System.Windows.Forms.FolderBrowserDialog();
            this.skinButton1 = new CCWin.SkinControl.SkinButton();
            this.TxtDir = new CCWin.SkinControl.SkinTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtDir.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinButton1
            // 
            this.skinButton1.BackColor = System.Drawing.Color.Transparent;
            this.skinButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton1.DownBack = null;
            this.skinButton1.GlowColor = System.Drawing.Color.Transparent;
            this.skinButton1.Location = new System.Drawing.Point(470, 37);
            this.skinButton1.MouseBack = null;
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = null;
            this.skinButton1.Size = new System.Drawing.Size(57, 23);
            this.skinButton1.TabIndex = 3;
            this.skinButton1.Text = "更改";
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // TxtDir
            // 
            this.TxtDir.BackColor = System.Drawing.Color.White;
            this.TxtDir.DownBack = null;
            this.TxtDir.Icon = null;
            this.TxtDir.IconIsButton = false;
            this.TxtDir.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.TxtDir.Location = new System.Drawing.Point(99, 34);
            this.TxtDir.Margin = new System.Windows.Forms.Padding(0);
            this.TxtDir.MinimumSize = new System.Drawing.Size(28, 28);
            this.TxtDir.MouseBack = null;
            this.TxtDir.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.TxtDir.Name = "TxtDir";
            this.TxtDir.NormlBack = null;
            this.TxtDir.Padding = new System.Windows.Forms.Padding(5);
            this.TxtDir.Size = new System.Drawing.Size(358, 28);
            // 
            // TxtDir
            // 
            this.TxtDir.SkinTxt.BackColor = System.Drawing.Color.White;
            this.TxtDir.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtDir.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtDir.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.TxtDir.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.TxtDir.SkinTxt.Name = "BaseText";
            this.TxtDir.SkinTxt.ReadOnly = true;
            this.TxtDir.SkinTxt.Size = new System.Drawing.Size(348, 18);
            this.TxtDir.SkinTxt.TabIndex = 0;
            this.TxtDir.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.TxtDir.SkinTxt.WaterText = "";
            this.TxtDir.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "当前目录：";
            // 
            // DownloadDir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 100);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxtDir);
            this.Controls.Add(this.skinButton1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DownloadDir35";
            this.Text = "默认下载目录";
            this.Load += new System.EventHandler(this.DownloadDir_Load);
            this.TxtDir.ResumeLayout(false);
            this.TxtDir.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
