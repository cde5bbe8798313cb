namespace NORDENIA.ConfigTools
{
    partial class WaitForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.WaitLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // WaitLabel
            // 
            this.WaitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WaitLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.WaitLabel.Name = "WaitLabel";
            this.WaitLabel.Text = "正在加载，请稍候…";
            this.WaitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaitForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(200, 60);
            this.Controls.Add(this.WaitLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label WaitLabel;
    }
}
