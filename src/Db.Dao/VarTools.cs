/*
 * Shared helpers for service proxies and local files. They point a proxy's endpoint at a given
 * server, close or abort proxies, and remember duplex proxies by InstanceContext so a callback can
 * abort the channel that delivered it. They also kill processes started through CommandTools,
 * delete folders and pick file names that are not taken. callbackChannels is shared by
 * SetCallbackChannel and CloseCurrntChannel, so a proxy must be registered before its callback
 * arrives for the callback to close it.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using NORDENIA.ConfigTools;

namespace NORDENIA.Db.Dao
{
    public class VarTools
    {
        private static readonly VarTools instance = new VarTools();

        public static VarTools Instance
        {
            get { return instance; }
        }

        public enum DownloadFileType
        {
            XH_Task = 1
        }

        /// <summary>
        /// 把代理的地址指向 ip：保留配置的协议、端口和路径；端口种类 2 换成文件端口，
        /// 连接方式 Router 时路径前加 Router。
        /// </summary>
        public void SetEndPointVia(ServiceEndpoint endpoint, int connType, string ip, int portKind)
        {
            // Starts from the configured Uri, so the scheme, port and path stay as configured
            // unless changed below.
            UriBuilder builder = new UriBuilder(endpoint.Address.Uri);
            builder.Host = ip;
            if (portKind == 2)
                builder.Port = AddressTools.File_Port;
            if (connType == (int)ConnTypeEnum.Router)
                builder.Path = "Router" + builder.Path;
            endpoint.Address = new EndpointAddress(builder.Uri);
        }

        /// <summary>文件服务的内网、外网接入点在同一地址：只换服务器地址。</summary>
        public void SetEndPointVia(ServiceEndpoint endpoint, NORDENIA.AliYunService.YunFileDao.EndPointType pointType, string ip)
        {
            // pointType is not used: both kinds map to a direct connection with the configured
            // port and only the host replaced.
            SetEndPointVia(endpoint, (int)ConnTypeEnum.Direct, ip, 1);
        }

        public void CloseProxy(ICommunicationObject proxy)
        {
            if (proxy == null)
                return;
            try
            {
                // A faulted proxy is aborted, because Close would throw on it. An already closed
                // proxy is left alone.
                if (proxy.State == CommunicationState.Faulted)
                    proxy.Abort();
                else if (proxy.State != CommunicationState.Closed)
                    proxy.Close();
            }
            catch (Exception ex)
            {
                // Close can throw, for example on a timeout or a broken connection; the proxy is
                // then aborted so it does not stay half-open.
                LogHelper.WriteLog(ex.Message, ex);
                proxy.Abort();
            }
        }

        public void CloseProxyByException(Exception error, ICommunicationObject proxy)
        {
            // Logs the error, then aborts without trying Close, because the proxy is taken to be
            // unusable after the error.
            LogHelper.WriteLog(error.Message, error);
            if (proxy != null)
                proxy.Abort();
        }

        /// <summary>双工代理，按其回调所在的 InstanceContext 登记（Mono 的 InstanceContext 不列出代理通道）。</summary>
        private readonly ConcurrentDictionary<InstanceContext, ICommunicationObject> callbackChannels = new ConcurrentDictionary<InstanceContext, ICommunicationObject>();

        /// <summary>登记经 context 接收回调的双工代理，供 CloseCurrntChannel 关闭。</summary>
        public void SetCallbackChannel(InstanceContext context, ICommunicationObject proxy)
        {
            // A second registration for the same context replaces the first one.
            callbackChannels[context] = proxy;
        }

        /// <summary>
        /// 回调中结束送来这次回调的双工代理（在另一线程上，不阻塞回调）。服务器已用完这条通道，故中断即可：
        /// Mono 的双工代理 Close 总要等满关闭超时，再抛出 TimeoutException。
        /// </summary>
        public void CloseCurrntChannel()
        {
            OperationContext context = OperationContext.Current;
            ICommunicationObject proxy;
            // OperationContext.Current is null outside a service call. TryRemove means only the
            // first callback on a context finds the proxy; later ones do nothing.
            if (context != null && context.InstanceContext != null && callbackChannels.TryRemove(context.InstanceContext, out proxy))
                ThreadPool.QueueUserWorkItem(state => proxy.Abort());
        }

        /// <summary>结束本程序启动的、参数中含有 path 的 procName 进程。</summary>
        public void KillProc(string procName, string path)
        {
            // Matches on the file name of StartInfo.FileName without its extension, so "7z"
            // matches a path ending in 7z.exe, and on a substring of the arguments. ToList takes a
            // snapshot because RunProcess removes entries from another thread.
            CommandTools.Instance.Running.Where(p => Path.GetFileNameWithoutExtension(p.Key.StartInfo.FileName) == procName && p.Value.Contains(path))
                .ToList().ForEach(p =>
                {
                    // Kill throws, for example when the process has already exited; that is
                    // logged, and the loop goes on with the other matches.
                    try { p.Key.Kill(); }
                    catch (Exception ex) { LogHelper.WriteLog(ex.Message, ex); }
                });
        }

        public void DeleteFolder(string path)
        {
            // A missing folder is a no-op. Delete is recursive and throws if any file in it cannot
            // be removed.
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>dir 中不重名的文件路径：name 已存在时依次试 name(1)、name(2)……</summary>
        public string GetUnique(string dir, string name)
        {
            string path = Path.Combine(dir, name);
            string stem = Path.GetFileNameWithoutExtension(name), ext = Path.GetExtension(name);
            // Example: when "a.zip" exists, "a(1).zip" is tried, then "a(2).zip", and so on. A
            // folder with the same name also counts as taken.
            for (int i = 1; File.Exists(path) || Directory.Exists(path); i++)
                path = Path.Combine(dir, stem + "(" + i + ")" + ext);
            return path;
        }
    }
}
