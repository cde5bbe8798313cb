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
