using System;
using System.IO;
using CCWin.SkinControl;
using NORDENIA.AppCore;
using Xunit;

namespace NORDENIA.Client.UIManager.Tests
{
    /// <summary>
    /// xUnit runs test classes that share a collection one after another, so these tests do not
    /// interleave their use of UserList.ini and AppConfig with other tests in the server
    /// collection.
    /// </summary>
    [Collection("server")]
    public class AccountTests
    {
        static LoginForm ShownLogin(string name, string password)
        {
            LoginForm login = new LoginForm(1);
            login.Show();
            UiDriver.Field<SkinTextBox>(login, "UserNameTxtB").SkinTxt.Text = name;
            UiDriver.Field<SkinTextBox>(login, "PasswdTxtB").SkinTxt.Text = password;
            return login;
        }

        [Fact]
        public void SignInOpensMainWindowAndWrongPasswordIsRefused()
        {
            // Deletes any saved login list, so no name or password remembered by an earlier test
            // or run is carried into the form.
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "UserList.ini");
            string name = ServerFixture.NewUser("secret1");
            LoginForm refused = ShownLogin(name, "wrong");
            Assert.Equal("密码错误！", UiDriver.MessageOf(UiDriver.Field<SkinButton>(refused, "btLogin").PerformClick));
            // A refused sign-in leaves Tag empty. A successful one sets it to the name of the main
            // window type, as checked below.
            Assert.Equal("", refused.Tag);
            refused.Close();

            LoginForm login = ShownLogin(name, "secret1");
            Assert.Null(UiDriver.MessageOf(UiDriver.Field<SkinButton>(login, "btLogin").PerformClick));
            Assert.Equal("NORDENIA.Client.UIManager.ClientMainForm", login.Tag);
            Assert.Equal(name, AppConfig.UserName);
        }

        [Fact]
        public void AutomaticSignInUsesTheSavedPassword()
        {
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "UserList.ini");
            string name = ServerFixture.NewUser("secret2");
            LoginForm login = ShownLogin(name, "secret2");
            UiDriver.Field<SkinCheckBox>(login, "checkBoxRememberPwd").Checked = true;
            Assert.Null(UiDriver.MessageOf(UiDriver.Field<SkinButton>(login, "btLogin").PerformClick));

            // Next start: the remembered name comes back with its saved password; ticking 自动登录 signs in without typing it.
            LoginForm again = new LoginForm(1);
            again.Show();
            Assert.Equal(name, UiDriver.Field<SkinTextBox>(again, "UserNameTxtB").SkinTxt.Text);
            UiDriver.Field<SkinCheckBox>(again, "autologincheck").Checked = true;
            Assert.Null(UiDriver.MessageOf(UiDriver.Field<SkinButton>(again, "btLogin").PerformClick));

            // Clears the current user so the check below shows that AutoLogin itself signs in
            // again, not that a user is left over from the click above.
            AppConfig.CurrentUser = null;
            LoginForm restarted = new LoginForm(1);
            Assert.True(restarted.AutoLogin());
            Assert.Equal(name, AppConfig.UserName);

            // A password login elsewhere gives the account a new machine id: the saved one no longer passes.
            RenderServer.Db.Execute("UPDATE RENDER_USER SET User_Guid='other' WHERE User_Name=@p0", name);
            Assert.False(new LoginForm(1).AutoLogin());

            // A new name with 自动登录 ticked on its first sign-in sends the typed password.
            string other = ServerFixture.NewUser("secret3");
            LoginForm first = ShownLogin(other, "secret3");
            UiDriver.Field<SkinCheckBox>(first, "autologincheck").Checked = true;
            Assert.Null(UiDriver.MessageOf(UiDriver.Field<SkinButton>(first, "btLogin").PerformClick));
            Assert.True(new LoginForm(1).AutoLogin());
            Assert.Equal(other, AppConfig.UserName);
        }
    }
}
