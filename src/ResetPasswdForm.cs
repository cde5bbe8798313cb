/*
 * Resets a password from a phone number, a new password entered twice and an SMS code. Each inner
 * text box's Validating handler stores a pass flag in its Tag, which starts as the string "false"
 * from the designer and later becomes a bool. CheckAllPass walks the control tree and reads those
 * flags, and the confirm button then sends every top-level SkinTextBox's text, keyed by control
 * name, to ServerTools.InvokeResetPasswd. Sending a code is an async service call whose completion
 * handler starts a 120-tick countdown driven by the one-second timer started at load.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using NORDENIA.Client.UIManager.Properties;
using System.Drawing;
using NORDENIA.ConfigTools;
using NORDENIA.AppCore;

namespace NORDENIA.Client.UIManager
{
    public partial class ResetPasswdForm : CCWin.CCSkinMain
    {
        //重发验证码计时器

        private Timer countTimer = new Timer();

        //发送验证码临界标志

        private bool sendFlag = false;

        public ResetPasswdForm()
        {

            InitializeComponent();
        }

        private void SBT_Code_MouseEnter(object sender, EventArgs e)
        {
            // Hover and press backgrounds are CornflowerBlue (set in SetSBTCodeBack), so the text
            // turns white there and goes back to black on the Gainsboro normal background.
            SBT_Code.ForeColor = Color.White;
        }

        private void SBT_Code_MouseLeave(object sender, EventArgs e)
        {
            SBT_Code.ForeColor = Color.Black;
        }

        private void RegisterInfoForm_Load(object sender, EventArgs e)
        {
            // Bitmaps are sized from the buttons' current Width and Height, so these calls need
            // the designer layout to be done first.
            SetSBTCodeBack();
            SetRegBack();

            countTimer.Tick += new EventHandler(Timer_Tick);
            countTimer.Interval = 1000;
            countTimer.Start();
            countTimer.Enabled = true;
            // The timer is a field created with the form, not added to components, so Dispose on
            // the form would not release it; it is released here instead.
            this.FormClosed += (s, args) => countTimer.Dispose();
        }

        /// <summary>
        /// Runs every second from form load until the form closes, even while CodeCount is hidden,
        /// so CodeCount.Text must always hold an integer. After a successful send it restarts at
        /// "120", so the send button returns after 120 ticks of 1000 ms, about two minutes.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            CodeCount.Text = (Convert.ToInt32(CodeCount.Text) - 1).ToString();
            if (Convert.ToInt32(CodeCount.Text) <= 0)
            {
                CodeCount.Text = "120";
                CodeCount.Visible = false;

                SBT_Code.Enabled = true;
            }
        }

        private void SetSBTCodeBack()
        {
            // Each background is a solid-colour bitmap the size of the button; the Graphics is
            // released before the bitmap is handed to the button.
            Bitmap normlBit = new Bitmap(SBT_Code.Width, SBT_Code.Height);
            Graphics normlGraphics = Graphics.FromImage(normlBit);
            normlGraphics.Clear(Color.Gainsboro);
            normlGraphics.Dispose();
            SBT_Code.NormlBack = normlBit;

            Bitmap mouseBit = new Bitmap(SBT_Code.Width, SBT_Code.Height);
            Graphics mouseGraphics = Graphics.FromImage(mouseBit);
            mouseGraphics.Clear(Color.CornflowerBlue);
            mouseGraphics.Dispose();

            // Hover and pressed states share one bitmap, so both look the same.
            SBT_Code.MouseBack = mouseBit;
            SBT_Code.DownBack = mouseBit;
        }

        private void SetRegBack()
        {
            Bitmap normlBit = new Bitmap(BTN_Register.Width, BTN_Register.Height);
            Graphics normlGraphics = Graphics.FromImage(normlBit);
            normlGraphics.Clear(Color.CornflowerBlue);
            normlGraphics.Dispose();
            BTN_Register.NormlBack = normlBit;

            Bitmap mouseBit = new Bitmap(BTN_Register.Width, BTN_Register.Height);
            Graphics mouseGraphics = Graphics.FromImage(mouseBit);
            mouseGraphics.Clear(Color.MediumPurple);
            mouseGraphics.Dispose();

            BTN_Register.MouseBack = mouseBit;
            BTN_Register.DownBack = mouseBit;
        }

        private void WTB_UserName_Validating(object sender, CancelEventArgs e)
        {
            // The sender is the inner SkinWaterTextBox; its Parent is the SkinTextBox whose Name
            // picks the rules in Validate_Rule.
            CCWin.SkinControl.SkinWaterTextBox ctrl = sender as CCWin.SkinControl.SkinWaterTextBox;

            Validate_Rule(ctrl, ctrl.Parent.Name);
        }

        /// <summary>
        /// 检查是否填写完成
        /// </summary>
        /// <returns></returns>
        private bool CheckAllPass()
        {
            bool verifyPass = true;

            Func<Control, bool> ctlpass = null;

            ctlpass = new Func<Control, bool>((Control ctrl) =>
                {
                    // Containers pass only if every child passes, so the recursion reaches the
                    // inner text boxes, and the button and label inside User_Code.
                    if (ctrl.Controls.Count > 0)
                    {
                        foreach (Control c in ctrl.Controls)
                        {
                            bool pass = ctlpass(c);

                            if (!pass) return false;
                        }

                        return true;
                    }
                    else
                    {
                        if (ctrl.Tag != null)
                        {
                            // Convert.ToBoolean accepts both the designer's "false" string and the
                            // "True"/"False" text of a bool stored by Validate_Rule.
                            bool pass = Convert.ToBoolean(ctrl.Tag.ToString());

                            if (!pass)
                            {
                                CCWin.SkinControl.SkinWaterTextBox ct = ctrl as CCWin.SkinControl.SkinWaterTextBox;

                                // Only the first failing box is reported. The form's Controls run
                                // in the order they were added, so the phone box is checked before
                                // the code, confirmation and password boxes.
                                MessageBox.Show("请输入" + ct.WaterText + "!");

                                return false;
                            }
                            else return true;
                        }
                        else return true;
                    }
                });

            foreach (Control ctrl in this.Controls)
            {
                bool pass = ctlpass(ctrl);

                if (!pass) return false;
            }

            return verifyPass;
        }

        private void Validate_Rule(CCWin.SkinControl.SkinWaterTextBox ctrl, string parentname)
        {
            // Only one validation tooltip is shown at a time; the box that last showed one is kept
            // in the tooltip's Tag.
            if (skinToolTip1.Tag != null) skinToolTip1.Hide(skinToolTip1.Tag as CCWin.SkinControl.SkinWaterTextBox);

            if (ctrl.Text.Trim() == "")
            {
                // The x offset uses User_Phone's width; all four boxes are 260 wide, so the tip
                // lands at the same spot for each.
                skinToolTip1.Show(skinToolTip1.GetToolTip(ctrl) as string, ctrl, ctrl.Location.X + User_Phone.Width + 5, ctrl.Location.Y - 18);
                skinToolTip1.Tag = ctrl;

                ctrl.Tag = false;
                return;
            }
            else
            {
                ctrl.Tag = true;

                // A password that no longer matches the confirmation clears the confirm box's Tag.
                if (parentname == "User_Passwd" && ctrl.Text != TB_PassWdConFm.SkinTxt.Text)
                    TB_PassWdConFm.SkinTxt.Tag = false;

                // The confirm box is compared with the password when it validates.
                if (parentname == "TB_PassWdConFm")
                {
                    if (ctrl.Text != User_Passwd.SkinTxt.Text)
                    {
                        skinToolTip1.Show("密码不相同！", ctrl, ctrl.Location.X + ctrl.Width + 5, ctrl.Location.Y - 18);
                        skinToolTip1.Tag = ctrl;

                        ctrl.Tag = false;
                        return;
                    }
                    else ctrl.Tag = true;
                }
            }
        }

        private void BTN_Register_Click(object sender, EventArgs e)
        {
            if (!this.CheckAllPass()) return;

            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (Control c in this.Controls)
            {
                if (c is CCWin.SkinControl.SkinTextBox)
                {
                    // Only direct children are collected, so the keys are the four box names
                    // (User_Phone, User_Code, TB_PassWdConFm, User_Passwd), each mapped to its
                    // inner text.
                    dic.Add((c as CCWin.SkinControl.SkinTextBox).Name, (c as CCWin.SkinControl.SkinTextBox).SkinTxt.Text);
                }
            }

            string message = "";
            // On failure the server call fills message, which is then shown to the user as is.
            bool result = ServerTools.InvokeResetPasswd(dic, ref message);

            if (result)
            {
                MessageBox.Show("重设密码成功，请输入新密码登录！");

                // Setting DialogResult closes a modal dialog and reports success to the caller.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// 禁止输入非数字字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WTB_Phone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (char 8) always goes through.
            if (e.KeyChar != ((char)8))

                if (System.Text.RegularExpressions.Regex.Match(((TextBox)sender).Text + e.KeyChar.ToString(), @"\d{0,11}").Value == ((TextBox)sender).Text)
                {

                    // The key is blocked when appending it does not lengthen the leading digit
                    // run. For example, "138" plus 'a' matches "138", which equals the text, so it
                    // is blocked. "138" plus '5' matches "1385" and is allowed. Eleven digits plus
                    // any key still match only the first 11, so that key is blocked too.
                    e.Handled = true; ;

                }
        }

        //验证码

        private void SBT_Code_Click(object sender, EventArgs e)
        {
            if (User_Phone.SkinTxt.Text.Trim().Length != 11)
            {
                MessageBox.Show("请输入合法的手机号码！");
            }
            else
            {
                // sendFlag stays set from here until the completion handler's finally, so repeated
                // clicks while a request is pending are ignored.
                if (sendFlag) return;

                sendFlag = true;

                // A new client is created and wired for each send; the completion handler closes
                // it.
                NORDENIA.Db.Dao.UserServiceReference.UserServiceClient userClient = new NORDENIA.Db.Dao.UserServiceReference.UserServiceClient("UserServiceEndPoint");

                Db.Dao.VarTools.Instance.SetEndPointVia(userClient.Endpoint, 0, Db.Dao.AddressTools.Server_Main_Ip, 1);

                userClient.DoSendMsmCodeCompleted += new EventHandler<AsyncCompletedEventArgs>(UserClient_DoSendMsmCodeCompleted);

                userClient.DoSendMsmCodeAsync(User_Phone.SkinTxt.Text, 2);//type = 2时是重设密码验证码
            }
        }

        private void UserClient_DoSendMsmCodeCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {

                    // On error the countdown is not started and the button stays enabled, so the
                    // user can retry.
                    LogHelper.WriteLog(e.Error.Message, e.Error);
                }
                else
                {

                    // Restarting at "120" means Timer_Tick keeps the button disabled for about two
                    // minutes.
                    CodeCount.Text = "120";

                    CodeCount.Visible = true;

                    SBT_Code.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
            finally
            {
                // Clearing the flag in finally allows a new send after success, error or exception
                // alike.
                sendFlag = false;
                Db.Dao.VarTools.Instance.CloseProxy(sender as NORDENIA.Db.Dao.UserServiceReference.UserServiceClient);
            }
        }

    }
}
