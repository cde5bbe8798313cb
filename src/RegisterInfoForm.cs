/*
 * Collects phone, password, confirmation, QQ, email and SMS code for a new account and submits
 * them through ServerTools.InvokeRegister. Each validated inner text box keeps a pass flag in its
 * Tag: the designer seeds the string "false", Validate_Rule overwrites it with a bool on leaving
 * the box, and CheckAllPass reads it before registering. The send-code button checks the phone
 * with the user service, asks it to send a code, then hides itself behind a 120-second countdown
 * driven by countTimer. On success the form closes itself with DialogResult.OK for its caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDENIA.AppCore;
using NORDENIA.Db.Dao.UserServiceReference;
using NORDENIA.Db.Dao;
using NORDENIA.ConfigTools;
using System.Text.RegularExpressions;

namespace NORDENIA.Client.UIManager
{
    public partial class RegisterInfoForm : CCWin.CCSkinMain
    {
        /// <summary>
        /// One-second countdown for CodeCount; it is started in the Load handler and disposed when
        /// the form closes.
        /// </summary>
        private System.Windows.Forms.Timer countTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set while a phone check is outstanding so repeated clicks send no second request;
        /// cleared in the finally of UserClient_DoValidatePhoneCompleted.
        /// </summary>
        private bool sendFlag = false;
        public RegisterInfoForm()
        {
            InitializeComponent();
        }

        private void SBT_Code_MouseEnter(object sender, EventArgs e)
        {
            // White text contrasts with the CornflowerBlue hover bitmap set in SetSBTCodeBack.
            SBT_Code.ForeColor = Color.White;
        }

        private void SBT_Code_MouseLeave(object sender, EventArgs e)
        {
            SBT_Code.ForeColor = Color.Black;
        }
        private void RegisterInfoForm_Load(object sender, EventArgs e)
        {
            // The bitmaps are sized from the buttons, so this must run after InitializeComponent
            // has fixed their sizes.
            SetSBTCodeBack();
            SetRegBack();
            // The timer runs until the form closes, even while CodeCount is hidden. The hidden
            // value keeps cycling down to 0 and back to 120 until a code is sent.
            countTimer.Tick += new EventHandler(Timer_Tick);
            countTimer.Interval = 1000;
            countTimer.Start();
            countTimer.Enabled = true;
            this.FormClosed += (s, args) => countTimer.Dispose();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // CodeCount.Text is the counter itself. After a send sets "120", it reaches 0 on the
            // 120th tick, about two minutes later, and the button is re-enabled.
            CodeCount.Text = ((Convert.ToInt32(CodeCount.Text) - 1)).ToString();
            if (Convert.ToInt32(CodeCount.Text) <= 0)
            {
                CodeCount.Text = "120";
                CodeCount.Visible = false;
                SBT_Code.Enabled = true;
            }
        }
        /// <summary>
        /// 设置验证码按钮的近状态背景
        /// </summary>
        private void SetSBTCodeBack()
        {
            // Solid-colour bitmaps stand in for the skin images. Each Graphics is disposed once
            // filled, while the bitmap stays with the button. The hover and pressed states share
            // one bitmap.
            Bitmap normlBitmap = new Bitmap(SBT_Code.Width, SBT_Code.Height);
            Graphics normlGraph = Graphics.FromImage(normlBitmap);
            normlGraph.Clear(Color.Gainsboro);
            normlGraph.Dispose();
            SBT_Code.NormlBack = normlBitmap;
            Bitmap mouseBitmap = new Bitmap(SBT_Code.Width, SBT_Code.Height);
            Graphics mouseGraph = Graphics.FromImage(mouseBitmap);
            mouseGraph.Clear(Color.CornflowerBlue);
            mouseGraph.Dispose();
            SBT_Code.MouseBack = mouseBitmap;
            SBT_Code.DownBack = mouseBitmap;
        }

        /// <summary>
        /// 设置注册button的
        /// </summary>
        private void SetRegBack()
        {
            Bitmap normlBitmap = new Bitmap(BTN_Register.Width, BTN_Register.Height);
            Graphics normlGraph = Graphics.FromImage(normlBitmap);
            normlGraph.Clear(Color.CornflowerBlue);
            normlGraph.Dispose();
            BTN_Register.NormlBack = normlBitmap;
            Bitmap mouseBitmap = new Bitmap(BTN_Register.Width, BTN_Register.Height);
            Graphics mouseGraph = Graphics.FromImage(mouseBitmap);
            mouseGraph.Clear(Color.MediumPurple);
            mouseGraph.Dispose();
            BTN_Register.MouseBack = mouseBitmap;
            BTN_Register.DownBack = mouseBitmap;
        }

        private void WTB_UserName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CCWin.SkinControl.SkinWaterTextBox ctrl = sender as CCWin.SkinControl.SkinWaterTextBox;
            // The sender is the inner text box; its parent's Name, such as "User_Passwd", tells
            // Validate_Rule which field rules apply.
            Validate_Rule(ctrl, ctrl.Parent.Name);
        }

         

        /// <summary>
        /// 验证所有的属性
        /// </summary>
        private bool CheckAllPass()
        {
            bool pass = true;
            Func<Control, bool> ctlpass = null;
            // Walks the control tree recursively but only judges leaves: the inner SkinTxt boxes
            // are the leaves that carry the flags.
            ctlpass = (ctrl) =>
            {
                // Container controls pass only if every child passes, stopping at the first
                // failure.
                if (ctrl.Controls.Count > 0)
                {
                    foreach (Control ctl in ctrl.Controls)
                    {
                        var fg = ctlpass(ctl);
                        if (!fg) return false;
                    }
                    return true;
                }
                else
                {
                    // A leaf whose Tag is null passes, and the email box's inner text box is given
                    // no Tag. Convert.ToBoolean accepts both the designer's string "false" and the
                    // bool that Validate_Rule stores.
                    if (ctrl.Tag != null)
                    {
                        var fg = Convert.ToBoolean(ctrl.Tag.ToString());
                        if (!fg)
                        {
                            CCWin.SkinControl.SkinWaterTextBox sw = ctrl as CCWin.SkinControl.SkinWaterTextBox;
                            // Only the first unfilled box in the form's Controls order is
                            // reported, named by its watermark text.
                            MessageBox.Show("请输入" + sw.WaterText + "!");
                            return false;
                        }
                        return true;
                    }
                    else
                        return true;
                }
            };

            foreach (Control ctrl in this.Controls)
            {
                var fg = ctlpass(ctrl);
                if (!fg) return false;
            }
            return pass;
        }


        /// <summary>
        /// 输入验证依据
        /// </summary>
        private void Validate_Rule( CCWin.SkinControl.SkinWaterTextBox ctrl, string parentname)
        {
            // skinToolTip1.Tag remembers the box that last showed a tip, so that tip is hidden
            // before a new one appears.
            if (skinToolTip1.Tag != null)
                skinToolTip1.Hide(skinToolTip1.Tag as CCWin.SkinControl.SkinWaterTextBox);
            // Whitespace-only input counts as empty: the box's own tooltip text is shown and its
            // flag cleared.
            if (ctrl.Text.Trim()=="")
            {
                skinToolTip1.Show(skinToolTip1.GetToolTip(ctrl), ctrl, ctrl.Location.X + User_Phone.Width + 5, ctrl.Location.Y - 18);
                this.skinToolTip1.Tag = ctrl;
                ctrl.Tag = false;
                return;
            }
            else
                ctrl.Tag = true;

            // A password that no longer matches the confirmation clears the confirmation's flag.
            if (parentname == "User_Passwd" && ctrl.Text != this.TB_PassWdConFm.SkinTxt.Text)
                this.TB_PassWdConFm.SkinTxt.Tag = false;

            // The confirmation is compared untrimmed with the password when the confirmation box
            // is validated.
            if (parentname == "TB_PassWdConFm")
            {
                if(ctrl.Text != this.User_Passwd.SkinTxt.Text)
                {
                    skinToolTip1.Show("密码不相同！", ctrl, ctrl.Location.X + ctrl.Width + 5, ctrl.Location.Y - 18);
                    this.skinToolTip1.Tag = ctrl;
                    ctrl.Tag = false;
                    return;
                }
                else
                {
                    ctrl.Tag = true;
                }
            }
        }

        private void BTN_Register_Click(object sender, EventArgs e)
        {
            if (!CheckAllPass()) return;
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Only the form's direct children are scanned. Keys are the box names, such as
            // "User_Phone" or "TB_PassWdConFm", and values are the untrimmed inner text.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is CCWin.SkinControl.SkinTextBox)
                {
                    dict.Add((ctrl as CCWin.SkinControl.SkinTextBox).Name, (ctrl as CCWin.SkinControl.SkinTextBox).SkinTxt.Text);
                }
            }

            string message = "";
            // InvokeRegister fills message, which is shown when registration fails.
            bool breg = ServerTools.InvokeRegister(dict,ref message);
            if (breg)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void WTB_Phone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 8 is Backspace, which always passes through.
            if (e.KeyChar == 8)
                return;
            else
            {
                string lastText = ((TextBox)(sender)).Text;
                // A key is rejected when adding it does not lengthen the leading run of up to 11
                // digits. For example, "138"+'a' matches "138" and is rejected, "138"+'5' matches
                // "1385" and is kept, and an 11-digit text plus any key still matches the old text
                // and is rejected.
                String s = Regex.Match(lastText + e.KeyChar.ToString(), @"\d{0,11}").Value;
                if (s == lastText)
                {
                    e.Handled = true;
                }
            }
        }

        private void SBT_Code_Click(object sender, EventArgs e)
        {
            // The length check runs before the sendFlag guard, so an invalid number only shows a
            // message.
            if (User_Phone.SkinTxt.Text.Trim().Length != 11)
            {
                MessageBox.Show("请输入合法的手机号码！");
                return;
            }
            if (sendFlag) return;
            sendFlag = true;
            // Both completion handlers go on the same client, because the code is sent from inside
            // the phone-check callback using this proxy.
            var userClient = new UserServiceClient("UserServiceEndPoint");
            VarTools.Instance.SetEndPointVia(userClient.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
            userClient.DoValidatePhoneCompleted += UserClient_DoValidatePhoneCompleted;
            userClient.DoSendMsmCodeCompleted += UserClient_DoSendMsmCodeCompleted;
            userClient.DoValidatePhoneAsync(User_Phone.SkinTxt.Text);
        }

        private void UserClient_DoSendMsmCodeCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // This is the last call on the success path, so the proxy is closed here rather than
            // in the phone-check callback.
            VarTools.Instance.CloseProxy(sender as UserServiceClient);
        }

        private void UserClient_DoValidatePhoneCompleted(object sender, DoValidatePhoneCompletedEventArgs e)
        {
            try
            {
                // On a failed call the error is logged and the proxy closed, and the button stays
                // enabled for another try.
                if (e.Error != null)
                {
                    LogHelper.WriteLog(e.Error.Message, e.Error);
                    VarTools.Instance.CloseProxy(sender as UserServiceClient);
                    return;
                }
                bool result = e.Result;
                if (result)
                {// 说明手机号可用
                    UserServiceClient client = sender as UserServiceClient;
                    // The phone is free, so the code request goes out on the same client and the
                    // countdown restarts at 120 with the button disabled.
                    client.DoSendMsmCodeAsync(this.User_Phone.SkinTxt.Text, 1);
                    this.CodeCount.Text = "120";
                    this.CodeCount.Visible = true;
                    this.SBT_Code.Enabled = false;
                }
                else
                {
                    // A taken number closes the proxy here, since no code request will follow.
                    VarTools.Instance.CloseProxy(sender as UserServiceClient);
                    MessageBox.Show("手机号码已注册！");
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
            finally
            {
                // sendFlag is cleared on every outcome, including an exception, so the button can
                // be used again.
                sendFlag = false;
            }
        }

        private void TB_PassWdConFm_Load(object sender, EventArgs e)
        {

        }
    }
}
