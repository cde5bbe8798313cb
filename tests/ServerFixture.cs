using System;
using System.Collections.Generic;
using System.ServiceModel;
using RenderServer;
using Xunit;

namespace NORDENIA.Client.UIManager.Tests
{
    /// <summary>Hosts the server stand-in's services in this process, at the address the client's ini names.</summary>
    public class ServerFixture : IDisposable
    {
        readonly List<ServiceHost> hosts = Host.Start("127.0.0.1", 9800);

        /// <summary>A new account with a name no other test uses; returns its name.</summary>
        public static string NewUser(string password)
        {
            string phone = "139" + (DateTime.Now.Ticks % 100000000).ToString("D8");
            RenderServer.Db.Execute("INSERT INTO RENDER_USER (User_Name, User_Passwd, User_Phone) VALUES (@p0, @p1, @p0)", phone, UserService.Hash(password));
            return phone;
        }

        /// <summary>Signs name in with its password as LoginForm does, so the controls act for that user.</summary>
        public static void SignIn(string name, string password)
        {
            int status = -1;
            string message = "", loginId = "", guid = "";
            Dictionary<string, string> config = new Dictionary<string, string>();
            NORDENIA.AppCore.AppConfig.CurrentUser = NORDENIA.AppCore.ServerTools.InvokeLogin(name, password, 1, ref status, ref message, ref loginId, ref guid, ref config);
            NORDENIA.AppCore.AppConfig.LoginId = loginId;
            Assert.Equal(0, status);
        }

        /// <summary>A job of the signed-in user, as the farm's tables hold it; returns its id.</summary>
        public static int NewJob(string jobName, int statId, int kindId)
        {
            RenderServer.Db.Execute("INSERT INTO RENDER_TASK (Task_UserId, Task_StatId, Task_KindId, Task_Name, Task_JobName, Task_ServerIp) VALUES (@p0, @p1, @p2, UUID(), @p3, '127.0.0.1')",
                NORDENIA.AppCore.AppConfig.UserId, statId, kindId, jobName);
            return Convert.ToInt32(RenderServer.Db.Scalar("SELECT MAX(Task_Id) FROM RENDER_TASK"));
        }

        public void Dispose()
        {
            hosts.ForEach(h => h.Abort());
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
