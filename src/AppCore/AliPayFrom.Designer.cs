namespace NORDENIA.AppCore
{
    partial class AliPayFrom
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
            this.Amount_Lab = new System.Windows.Forms.Label();
            this.Amount_Txt = new System.Windows.Forms.TextBox();
            this.Pay_Bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Amount_Lab
            // 
            this.Amount_Lab.AutoSize = true;
            this.Amount_Lab.Location = new System.Drawing.Point(20, 26);
            this.Amount_Lab.Name = "Amount_Lab";
            this.Amount_Lab.Text = "充值金额 ¥：";
            // 
            // Amount_Txt
            // 
            this.Amount_Txt.Location = new System.Drawing.Point(110, 22);
            this.Amount_Txt.Name = "Amount_Txt";
            this.Amount_Txt.Size = new System.Drawing.Size(120, 21);
            this.Amount_Txt.TabIndex = 0;
            // 
            // Pay_Bt
            // 
            this.Pay_Bt.Location = new System.Drawing.Point(110, 60);
            this.Pay_Bt.Name = "Pay_Bt";
            this.Pay_Bt.Size = new System.Drawing.Size(120, 28);
            this.Pay_Bt.TabIndex = 1;
            this.Pay_Bt.Text = "去充值";
            this.Pay_Bt.Click += new System.EventHandler(this.Pay_Click);
            // 
            // AliPayFrom
            // 
            this.AcceptButton = this.Pay_Bt;
            this.ClientSize = new System.Drawing.Size(280, 110);
            this.Controls.Add(this.Pay_Bt);
            this.Controls.Add(this.Amount_Txt);
            this.Controls.Add(this.Amount_Lab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AliPayFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "充值";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Amount_Lab;
        private System.Windows.Forms.TextBox Amount_Txt;
        private System.Windows.Forms.Button Pay_Bt;
    }
}
