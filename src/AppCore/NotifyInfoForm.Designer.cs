namespace NORDENIA.AppCore
{
    partial class NotifyInfoForm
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
            this.components = new System.ComponentModel.Container();
            this.Title_Lab = new System.Windows.Forms.Label();
            this.Job_List = new System.Windows.Forms.ListBox();
            this.FlickerTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Title_Lab
            // 
            this.Title_Lab.Dock = System.Windows.Forms.DockStyle.Top;
            this.Title_Lab.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.Title_Lab.Name = "Title_Lab";
            this.Title_Lab.Size = new System.Drawing.Size(260, 30);
            this.Title_Lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Title_Lab.Click += new System.EventHandler(this.Seen);
            // 
            // Job_List
            // 
            this.Job_List.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Job_List.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Job_List.Name = "Job_List";
            this.Job_List.Click += new System.EventHandler(this.Seen);
            // 
            // FlickerTimer
            // 
            this.FlickerTimer.Interval = 500;
            this.FlickerTimer.Tick += new System.EventHandler(this.FlickerTimer_Tick);
            // 
            // NotifyInfoForm
            // 
            this.ClientSize = new System.Drawing.Size(260, 150);
            this.Controls.Add(this.Job_List);
            this.Controls.Add(this.Title_Lab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NotifyInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "任务通知";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotifyInfoForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label Title_Lab;
        private System.Windows.Forms.ListBox Job_List;
        private System.Windows.Forms.Timer FlickerTimer;
    }
}
