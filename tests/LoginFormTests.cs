/*
 * Checks that the login button first asks for a missing name and, once a name is given, for the
 * password, reading the message box each click raises.
 */
using System.Windows.Forms;
using CCWin.SkinControl;
using Xunit;

namespace NORDENIA.Client.UIManager.Tests
{
    public class LoginFormTests
    {
        [Fact]
        public void LoginAsksForNameThenPassword()
        {
            using (LoginForm login = new LoginForm(1))
            {
                login.Show();
                SkinButton btLogin = UiDriver.Field<SkinButton>(login, "btLogin");
                SkinTextBox name = UiDriver.Field<SkinTextBox>(login, "UserNameTxtB");

                name.SkinTxt.Text = "";
                Assert.Equal("请输入用登录名", UiDriver.MessageOf(btLogin.PerformClick));

                name.SkinTxt.Text = "13800000000";
                // The second click is made with the form active and the button focused, as a
                // user's click would leave them.
                login.Activate();
                btLogin.Focus();
                Assert.Equal("请输入密码", UiDriver.MessageOf(btLogin.PerformClick));
            }
        }
    }
}
