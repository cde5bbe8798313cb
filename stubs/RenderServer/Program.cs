// Stand-in for the render service's servers (users, tasks, transfers, notifications): hosts the client's
// service contracts with ServiceHost on net.tcp, answering from MariaDB. It renders nothing.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using NORDENIA.Db.Dao.UserServiceReference;

namespace RenderServer
{
    public static class Host
    {
        public static NetTcpBinding Binding()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = binding.MaxBufferSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxArrayLength = binding.ReaderQuotas.MaxStringContentLength = binding.ReaderQuotas.MaxBytesPerRead = 64 * 1024 * 1024;
            binding.ReceiveTimeout = TimeSpan.FromMinutes(20);
            return binding;
        }

        /// <summary>Opens every service at net.tcp://ip:port/Name.</summary>
        public static List<ServiceHost> Start(string ip, int port)
        {
            List<ServiceHost> hosts = new List<ServiceHost>();
            ServiceHost user = new ServiceHost(typeof(UserService));
            user.AddServiceEndpoint(typeof(IUserService), Binding(), "net.tcp://" + ip + ":" + port + "/UserService");
            hosts.Add(user);
            hosts.ForEach(h => h.Open());
            return hosts;
        }
    }

    static class Program
    {
        /// <summary>Arguments: [ip] [port]; defaults 127.0.0.1 9801.</summary>
        static void Main(string[] args)
        {
            string ip = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : 9801;
            List<ServiceHost> hosts = Host.Start(ip, port);
            Console.WriteLine("Render server stand-in listening on " + ip + ":" + port + ". Press Enter to stop.");
            // Without a console (started in the background) it runs until it is killed.
            while (Console.ReadLine() == null)
                System.Threading.Thread.Sleep(1000);
            hosts.ForEach(h => h.Close());
        }
    }
}
