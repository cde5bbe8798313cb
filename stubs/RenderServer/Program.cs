// Stand-in for the render service's servers (users, tasks, transfers, notifications): hosts the client's
// service contracts with ServiceHost on net.tcp, answering from MariaDB. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using NORDENIA.Db.Dao.DownloadServiceReference;
using NORDENIA.Db.Dao.NotifyServiceReference;
using NORDENIA.Db.Dao.SubscribeServiceReference;
using NORDENIA.Db.Dao.TaskServiceReference;
using NORDENIA.Db.Dao.TranferServiceReference;
using NORDENIA.Db.Dao.UploadServiceReference;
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

        /// <summary>
        /// Opens each service on its own port above basePort, as the client's App.config lists them (Mono shares
        /// no port between hosts). The transfer service also answers through the router at basePort and the
        /// file port basePort + 8, where the client's ini points SERVER_PORT and FILE_PORT.
        /// </summary>
        public static List<ServiceHost> Start(string ip, int basePort)
        {
            Func<int, string, string> at = (offset, path) => "net.tcp://" + ip + ":" + (basePort + offset) + "/" + path;
            List<ServiceHost> hosts = new List<ServiceHost>
            {
                Service(typeof(UserService), typeof(IUserService), at(1, "UserService")),
                Service(typeof(TaskService), typeof(ITaskService), at(2, "TaskService")),
                Service(typeof(TransferService), typeof(ITransferService), at(3, "TransferService"), at(0, "Router/System.ServiceModel.Routing.ISimplexDatagramRouter"), at(8, "Router/TransferService")),
                Service(typeof(UploadService), typeof(IUploadService), at(4, "UploadService")),
                Service(typeof(DownloadService), typeof(IDownloadService), at(5, "DownloadService")),
                Service(typeof(SubscribeService), typeof(ISubscribeService), at(6, "SubscribeService")),
                Service(typeof(NotifyService), typeof(INotifyService), at(7, "NotifyService"))
            };
            TransferService.ServerIp = ip;
            // Mono's pool keeps a thread blocked in each listener's accept and each open channel's receive, and past
            // its hill-climbing target (down to the processor count) it adds a thread only when no work item has
            // completed for half a second or more: while upload chunks stream in, that never happens, and a new
            // connection (a 停止) waits unaccepted until the upload ends. With this floor it gets a thread at once.
            ThreadPool.SetMinThreads(64, 64);
            hosts.ForEach(h => h.Open());
            hosts.ForEach(h => h.ChannelDispatchers.ToList().ForEach(d => MendListener(d.Listener)));
            return hosts;
        }

        /// <summary>
        /// Mono's net.tcp listener has two races that leave a connecting client waiting forever for the answer to
        /// its preamble: a connection queued just as the accept loop starts waiting is not signalled, and a new
        /// connection is dropped when an open channel closes its socket while the listener compares it with them.
        /// So its wait handles (those already waiting too) are signalled at once when a connection is queued, and
        /// it keeps no list of open channels (session channels, the only kind these bindings make, need it for
        /// nothing else).
        /// </summary>
        static void MendListener(object listener)
        {
            BindingFlags fields = BindingFlags.NonPublic | BindingFlags.Instance;
            Type type = listener.GetType();
            for (; type.GetField("accepted_channels", fields) == null; type = listener.GetType())
                listener = type.GetField("inner_listener", fields).GetValue(listener);
            FieldInfo handlesField = type.GetField("accept_handles", fields);
            SignalledHandles handles = new SignalledHandles((ICollection)type.GetField("accepted_clients", fields).GetValue(listener));
            foreach (ManualResetEvent waiting in (IEnumerable)handlesField.GetValue(listener))
                handles.Add(waiting);
            handlesField.SetValue(listener, handles);
            type.GetField("accepted_channels", fields).SetValue(listener, Activator.CreateInstance(typeof(NoChannels<>).MakeGenericType(type.GetGenericArguments())));
        }

        class SignalledHandles : SynchronizedCollection<ManualResetEvent>
        {
            readonly ICollection queued;

            public SignalledHandles(ICollection queued)
            {
                this.queued = queued;
            }

            protected override void InsertItem(int index, ManualResetEvent item)
            {
                base.InsertItem(index, item);
                if (queued.Count > 0)
                    item.Set();
            }
        }

        class NoChannels<T> : SynchronizedCollection<T>
        {
            protected override void InsertItem(int index, T item)
            {
            }
        }

        static ServiceHost Service(Type service, Type contract, params string[] addresses)
        {
            ServiceHost host = new ServiceHost(service);
            foreach (string address in addresses)
                host.AddServiceEndpoint(contract, Binding(), address);
            return host;
        }
    }

    static class Program
    {
        /// <summary>Arguments: [ip] [basePort]; defaults 127.0.0.1 9800.</summary>
        static void Main(string[] args)
        {
            string ip = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : 9800;
            List<ServiceHost> hosts = Host.Start(ip, port);
            Console.WriteLine("Render server stand-in listening on " + ip + ", ports " + port + "-" + (port + 8) + ". Press Enter to stop.");
            // Without a console (started in the background) it runs until it is killed.
            while (Console.ReadLine() == null)
                System.Threading.Thread.Sleep(1000);
            hosts.ForEach(h => h.Close());
        }
    }
}
