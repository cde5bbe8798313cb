/*
 * Client-side gateway to the server's WCF services through the generated proxies. Request/reply
 * calls run through Call, which points the endpoint at the main server, runs the call, closes the
 * proxy, and turns any exception into a message string. Task and notify calls instead open duplex
 * channels, and their results arrive later on the supplied callback object. Upload registration
 * uses the proxy's async Completed event. Values come back through ref parameters, so a method can
 * report both a result and a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using NORDENIA.Db.Dao.DownloadServiceReference;
using NORDENIA.Db.Dao.NotifyServiceReference;
using NORDENIA.Db.Dao.TaskServiceReference;
using NORDENIA.Db.Dao.TranferServiceReference;
using NORDENIA.Db.Dao.UserServiceReference;

namespace NORDENIA.AppCore
{
    /// <summary>对服务器的调用，都经 NORDENIA.Db.Dao 的代理。</summary>
    public class ServerTools
    {
        /// <summary>
        /// 把代理指向主服务器并执行 call，然后关闭代理；失败时中断代理，返回给用户的说明，成功时返回 null。
        /// </summary>
        private static string Call<T>(ClientBase<T> client, Action call) where T : class
        {
            try
            {
                // Every call made through Call goes to the main server; task and upload calls that
                // need another host set their own endpoint with serverIp.
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                call();
                // The proxy is closed only after the call returns; an exception from the call or
                // from closing goes to the catch, which uses CloseProxyByException instead.
                VarTools.Instance.CloseProxy(client);
                return null;
            }
            catch (Exception ex)
            {
                VarTools.Instance.CloseProxyByException(ex, client);
                // Non-null means failure. Callers write Call(...) ?? reply, so a connection error
                // takes priority over the server's reply, which is still null in that case.
                return "无法连接服务器：" + ex.Message;
            }
        }

        /// <summary>password 为 null 时用保存的密码（出示本机的 LocalGuid）。status 0 为成功。</summary>
        public static RenderUser InvokeLogin(string name, string password, int userKind, ref int status, ref string errorMessage, ref string loginId, ref string renderGuid, ref Dictionary<string, string> serverSysConfig)
        {
            UserServiceClient client = new UserServiceClient("UserServiceEndPoint");
            RenderUser user = null;
            // Starts at -1 so a connection failure leaves status non-zero, since 0 means success.
            int replyStatus = -1;
            string reply = null, replyLoginId = null, replyGuid = null;
            Dictionary<string, string> replyConfig = null;
            // The out values go into locals inside the lambda because ref parameters cannot be
            // captured by a lambda; they are copied to the caller after Call returns.
            string error = Call(client, () => user = client.Login(name, password, userKind, AppMainConfig.LocalGuid.ToString(), out replyStatus, out reply, out replyLoginId, out replyGuid, out replyConfig));
            status = replyStatus;
            errorMessage = error ?? reply;
            loginId = replyLoginId;
            renderGuid = replyGuid;
            serverSysConfig = replyConfig;
            return user;
        }

        public static bool InvokeRegister(Dictionary<string, string> fields, ref string message)
        {
            UserServiceClient client = new UserServiceClient("UserServiceEndPoint");
            bool result = false;
            string reply = null;
            // Same pattern: on a connection failure, result stays false and message holds the
            // connection text.
            message = Call(client, () => result = client.Register(fields, out reply)) ?? reply;
            return result;
        }

        public static bool InvokeResetPasswd(Dictionary<string, string> fields, ref string message)
        {
            UserServiceClient client = new UserServiceClient("UserServiceEndPoint");
            bool result = false;
            string reply = null;
            message = Call(client, () => result = client.ResetPasswd(fields, out reply)) ?? reply;
            return result;
        }

        /// <summary>双工通道：服务器执行 sql 后回调 cb.GetTasksCallBack，再 CloseCallBack 关闭通道。</summary>
        public static void InvokeGetRemoteData(string sql, string mainKey, string[] sqlParams, Dictionary<string, int> limitparam, ITaskServiceCallback cb)
        {
            // No try here, unlike Call, so exceptions from building or contacting the channel
            // reach the caller.
            TaskService(cb, AddressTools.Server_Main_Ip).GetRemoteData(sql, mainKey, sqlParams, limitparam);
        }

        public static void InvokeBeginTask(int[] ids, ITaskServiceCallback cb, string serverIp)
        {
            // Unlike GetRemoteData, begin, stop and remove go to the serverIp the caller passes.
            TaskService(cb, serverIp).BeginTask(ids, AppConfig.UserId);
        }

        public static void InvokeStopTask(List<int> ids, ITaskServiceCallback cb, string serverIp)
        {
            TaskService(cb, serverIp).StopTask(ids.ToArray(), AppConfig.UserId);
        }

        public static void InvokeRemoveTask(List<int> ids, ITaskServiceCallback cb, string serverIp)
        {
            TaskService(cb, serverIp).RemoveTask(ids.ToArray(), AppConfig.UserId);
        }

        private static ITaskService TaskService(ITaskServiceCallback cb, string serverIp)
        {
            // The InstanceContext wraps cb so the server's callbacks on this channel run on it.
            // The context and client are then registered with VarTools, whose CloseCurrntChannel
            // is what AbsTaskServiceCallBack.CloseCallBack calls.
            InstanceContext context = new InstanceContext(cb);
            TaskServiceClient client = new TaskServiceClient(context, "TaskServiceEndPoint");
            VarTools.Instance.SetEndPointVia(client.Endpoint, 0, serverIp, 1);
            VarTools.Instance.SetCallbackChannel(context, client);
            return client.Channel;
        }

        public static bool InvokeCheckUploadEnable(ref string errormsg)
        {
            TransferServiceClient client = new TransferServiceClient("TranferServiceEndPoint");
            bool result = false;
            string reply = null;
            errormsg = Call(client, () => result = client.CheckUploadEnable(AppConfig.UserId, out reply)) ?? reply;
            return result;
        }

        /// <summary>taskIds 中未付清的任务；errormsg 为服务器的说明（没有时为 ""），连接失败时返回 null。</summary>
        public static List<int> InvokeGetUnPayTasks(List<int> taskIds, ref string errormsg)
        {
            DownloadServiceClient client = new DownloadServiceClient("DownloadServiceEndPoint");
            List<int> result = null;
            string reply = null;
            // The returned array becomes a list inside the call; on a connection failure, result
            // stays null and errormsg holds the connection text.
            errormsg = Call(client, () => result = client.GetUnPayTasks(taskIds.ToArray(), out reply).ToList()) ?? reply;
            return result;
        }

        /// <summary>向服务器登记压缩包 zipFile 的上传，完成后 done(是否成功, 上传记录)。</summary>
        public static void InvokeCreateUploadUserFile(int userFileId, string zipFile, int threadNum, Action<bool, Db.Dao.TranferServiceReference.RenderUserFile> done, string serverIp)
        {
            TransferServiceClient client = new TransferServiceClient("TranferServiceEndPoint");
            VarTools.Instance.SetEndPointVia(client.Endpoint, 0, serverIp, 1);
            // The handler is attached before the async call starts. A reply with a null result is
            // reported as failure, and so is an error, after the proxy is aborted.
            client.CreateUploadUserFileCompleted += (sender, e) =>
            {
                if (e.Error == null)
                {
                    VarTools.Instance.CloseProxy(client);
                    done(e.Result != null, e.Result);
                }
                else
                {
                    VarTools.Instance.CloseProxyByException(e.Error, client);
                    done(false, null);
                }
            };
            // Returns at once; the upload record is available only in done, never on return.
            client.CreateUploadUserFileAsync(userFileId, zipFile, threadNum);
        }

        /// <summary>双工通道：有新通知时服务器回调 cb.ReplyNotifyInfo，再 CloseCallBack。</summary>
        public static void InvokeNotifyService(INotifyServiceCallback cb)
        {
            // Exceptions are only logged, and the caller is not told.
            try
            {
                InstanceContext context = new InstanceContext(cb);
                NotifyServiceClient client = new NotifyServiceClient(context, "NotifyServiceEndPoint");
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                VarTools.Instance.SetCallbackChannel(context, client);
                client.GetNotifyInfo(AppConfig.UserId);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
        }
    }
}
