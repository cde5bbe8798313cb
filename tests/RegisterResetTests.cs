/*
 * Drives the registration and password-reset forms through their SMS code flow. SendCode clicks
 * the code button and waits until the form clears sendFlag, capturing any message box. Sms then
 * reads the code the server stored for that phone and type, 1 for registration and 2 for reset.
 * Each text box is validated by raising OnValidating before the submit button is clicked with
 * Click.
 */
using System;
using System.Windows.Forms;
using CCWin.SkinControl;
using NORDENIA.AppCore;
using Xunit;

namespace NORDENIA.Client.UIManager.Tests
{
    [Collection("server")]
    public class RegisterResetTests
    {
        /// <summary>
        /// The form's fields are SkinTextBox wrappers; the text is set on the inner SkinTxt box.
        /// </summary>
        static SkinWaterTextBox Box(Form form, string name)
        {
            return UiDriver.Field<SkinTextBox>(form, name).SkinTxt;
        }

        /// <summary>Clicks 获取验证码 and waits for the server's answer; returns the message shown, if any.</summary>
        static string SendCode(Form form)
        {
            return UiDriver.MessageOf(() =>
            {
                UiDriver.Field<SkinButton>(form, "SBT_Code").PerformClick();
                UiDriver.WaitFor(() => !UiDriver.Field<bool>(form, "sendFlag"));
            });
        }

        /// <summary>The code the SMS stand-in stored for phone (the user reads it from the SMS).</summary>
        static string Sms(string phone, int type)
        {
            // The code is written by the server after the request, so the query is repeated for up
            // to 10 seconds; as string keeps a missing row null, which keeps the wait going.
            return UiDriver.WaitFor(() => RenderServer.Db.Scalar("SELECT Sms_Code FROM RENDER_SMSCODE WHERE Sms_Phone=@p0 AND Sms_Type=@p1", phone, type) as string);
        }

        static string Click(Form form)
        {
            return UiDriver.MessageOf(UiDriver.Field<SkinButton>(form, "BTN_Register").PerformClick);
        }

        [Fact]
        public void RegisterWithSmsCode()
        {
            // Ticks modulo 100000000, padded to 8 digits, give an 11-digit number: ticks ending in
            // 12345678 yield 13712345678.
            string phone = "137" + (DateTime.Now.Ticks % 100000000).ToString("D8");
            RegisterInfoForm form = new RegisterInfoForm();
            form.Show();
            Box(form, "User_Phone").Text = "1370000";
            // A 7-digit number is refused before any code is sent.
            Assert.Equal("请输入合法的手机号码！", SendCode(form));

            Box(form, "User_Phone").Text = phone;
            Assert.Null(SendCode(form));
            // After a successful send the code button stays disabled.
            Assert.False(UiDriver.Field<SkinButton>(form, "SBT_Code").Enabled);
            Box(form, "User_Passwd").Text = "pw123456";
            Box(form, "TB_PassWdConFm").Text = "pw123456";
            Box(form, "User_QQ").Text = "12345";
            Box(form, "User_Code").Text = Sms(phone, 1);
            foreach (string name in new[] { "User_Phone", "User_Passwd", "User_QQ", "User_Code" })
                UiDriver.Raise(Box(form, name), "OnValidating", new System.ComponentModel.CancelEventArgs());
            // The confirmation was never validated: it does not pass.
            Assert.Equal("请输入密码确认!", Click(form));

            UiDriver.Raise(Box(form, "TB_PassWdConFm"), "OnValidating", new System.ComponentModel.CancelEventArgs());
            // Once the confirmation is validated, registration shows no message and closes the
            // form with OK.
            Assert.Null(Click(form));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(1, Convert.ToInt32(RenderServer.Db.Scalar("SELECT COUNT(*) FROM RENDER_USER WHERE User_Name=@p0", phone)));

            RegisterInfoForm again = new RegisterInfoForm();
            again.Show();
            Box(again, "User_Phone").Text = phone;
            // The same phone a second time is refused already at the code request.
            Assert.Equal("手机号码已注册！", SendCode(again));
            again.Close();
        }

        [Fact]
        public void ResetPasswordWithSmsCode()
        {
            string phone = ServerFixture.NewUser("old123");
            ResetPasswdForm form = new ResetPasswdForm();
            form.Show();
            Box(form, "User_Phone").Text = phone;
            Assert.Null(SendCode(form));
            Box(form, "User_Passwd").Text = "new123";
            Box(form, "TB_PassWdConFm").Text = "new123";
            // Picks a code that surely differs from the stored one: 111111 if the stored one is
            // 000000, else 000000.
            Box(form, "User_Code").Text = "000000" == Sms(phone, 2) ? "111111" : "000000";
            foreach (string name in new[] { "User_Phone", "User_Passwd", "TB_PassWdConFm", "User_Code" })
                UiDriver.Raise(Box(form, name), "OnValidating", new System.ComponentModel.CancelEventArgs());
            Assert.Equal("验证码错误！", Click(form));

            Box(form, "User_Code").Text = Sms(phone, 2);
            Assert.Equal("重设密码成功，请输入新密码登录！", Click(form));
            Assert.Equal(DialogResult.OK, form.DialogResult);

            int status = -1;
            string message = "", loginId = "", guid = "";
            var config = new System.Collections.Generic.Dictionary<string, string>();
            // Signing in with the new password must give status 0, proving the reset reached the
            // account.
            ServerTools.InvokeLogin(phone, "new123", 1, ref status, ref message, ref loginId, ref guid, ref config);
            Assert.Equal(0, status);
        }
    }
}
