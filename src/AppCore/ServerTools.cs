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
        /// <summary>password 为 null 时用保存的密码（出示本机的 LocalGuid）。status 0 为成功。</summary>
        public static RenderUser InvokeLogin(string name, string password, int userKind, ref int status, ref string errorMessage, ref string loginId, ref string renderGuid, ref Dictionary<string, string> serverSysConfig)
        {
            UserServiceClient client = new UserServiceClient("UserServiceEndPoint");
            try
            {
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                RenderUser user = client.Login(name, password, userKind, AppMainConfig.LocalGuid.ToString(), out status, out errorMessage, out loginId, out renderGuid, out serverSysConfig);
                VarTools.Instance.CloseProxy(client);
                return user;
            }
            catch (Exception ex)
            {
                VarTools.Instance.CloseProxyByException(ex, client);
                status = -1;
                errorMessage = "无法连接服务器：" + ex.Message;
                return null;
            }
        }

        public static bool InvokeRegister(Dictionary<string, string> fields, ref string message)
        {
            UserServiceClient client = new UserServiceClient("UserServiceEndPoint");
            try
            {
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                bool result = client.Register(fields, out message);
                VarTools.Instance.CloseProxy(client);
                return result;
            }
            catch (Exception ex)
            {
                VarTools.Instance.CloseProxyByException(ex, client);
                message = "无法连接服务器：" + ex.Message;
                return false;
            }
        }

        public static bool InvokeResetPasswd(Dictionary<string, string> fields, ref string message)
        {
            UserServiceClient client = new UserServiceClient("UserServiceEndPoint");
            try
            {
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                bool result = client.ResetPasswd(fields, out message);
                VarTools.Instance.CloseProxy(client);
                return result;
            }
            catch (Exception ex)
            {
                VarTools.Instance.CloseProxyByException(ex, client);
                message = "无法连接服务器：" + ex.Message;
                return false;
            }
        }

        /// <summary>双工通道：服务器执行 sql 后回调 cb.GetTasksCallBack，再 CloseCallBack 关闭通道。</summary>
        public static void InvokeGetRemoteData(string sql, string mainKey, string[] sqlParams, Dictionary<string, int> limitparam, ITaskServiceCallback cb)
        {
            TaskService(cb, AddressTools.Server_Main_Ip).GetRemoteData(sql, mainKey, sqlParams, limitparam);
        }

        public static void InvokeBeginTask(int[] ids, ITaskServiceCallback cb, string serverIp)
        {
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
            TaskServiceClient client = new TaskServiceClient(new InstanceContext(cb), "TaskServiceEndPoint");
            VarTools.Instance.SetEndPointVia(client.Endpoint, 0, serverIp, 1);
            return client.Channel;
        }

        public static bool InvokeCheckUploadEnable(ref string errormsg)
        {
            TransferServiceClient client = new TransferServiceClient("TranferServiceEndPoint");
            try
            {
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                bool result = client.CheckUploadEnable(AppConfig.UserId, out errormsg);
                VarTools.Instance.CloseProxy(client);
                return result;
            }
            catch (Exception ex)
            {
                VarTools.Instance.CloseProxyByException(ex, client);
                errormsg = "无法连接服务器：" + ex.Message;
                return false;
            }
        }

        /// <summary>taskIds 中未付清的任务；errormsg 为服务器的说明（没有时为 ""）。</summary>
        public static List<int> InvokeGetUnPayTasks(List<int> taskIds, ref string errormsg)
        {
            DownloadServiceClient client = new DownloadServiceClient("DownloadServiceEndPoint");
            try
            {
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                List<int> result = client.GetUnPayTasks(taskIds.ToArray(), out errormsg).ToList();
                VarTools.Instance.CloseProxy(client);
                return result;
            }
            catch (Exception ex)
            {
                VarTools.Instance.CloseProxyByException(ex, client);
                errormsg = "无法连接服务器：" + ex.Message;
                return null;
            }
        }

        /// <summary>向服务器登记压缩包 zipFile 的上传，完成后 done(是否成功, 上传记录)。</summary>
        public static void InvokeCreateUploadUserFile(int userFileId, string zipFile, int threadNum, Action<bool, Db.Dao.TranferServiceReference.RenderUserFile> done, string serverIp)
        {
            TransferServiceClient client = new TransferServiceClient("TranferServiceEndPoint");
            VarTools.Instance.SetEndPointVia(client.Endpoint, 0, serverIp, 1);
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
            client.CreateUploadUserFileAsync(userFileId, zipFile, threadNum);
        }

        /// <summary>双工通道：有新通知时服务器回调 cb.ReplyNotifyInfo，再 CloseCallBack。</summary>
        public static void InvokeNotifyService(INotifyServiceCallback cb)
        {
            try
            {
                NotifyServiceClient client = new NotifyServiceClient(new InstanceContext(cb), "NotifyServiceEndPoint");
                VarTools.Instance.SetEndPointVia(client.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                client.GetNotifyInfo(AppConfig.UserId);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
        }
    }
}
