/*
 * Duplex contract for the render task list. Every ITaskService operation is one-way, so the client
 * only sends requests (query, start, stop, remove), and any reply can arrive only through
 * ITaskServiceCallback. The callback interface declares each operation twice, once synchronously
 * and once as a Begin/End async pair. TaskServiceClient makes its channel public, so callers
 * invoke these operations directly and get no completion events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace NORDENIA.Db.Dao.TaskServiceReference
{
    [DataContract(Namespace = "http://nordenia/render")]
    public class RenderTask
    {
        /// <summary>
        /// RenderTask carries only the id and state, the payload of EndTaskCallBack.
        /// </summary>
        [DataMember] public int Task_Id { get; set; }
        [DataMember] public int Task_StatId { get; set; }
    }

    /// <summary>UserFile_StatId -1 为压缩中；UserFile_ClientPath 为客户端的任务目录或压缩包。</summary>
    [DataContract(Namespace = "http://nordenia/render")]
    public class RenderUserFile
    {
        /// <summary>
        /// A separate type from the RenderUserFile in TranferServiceReference, with the same
        /// members, data contract name and namespace, so each namespace has its own copy.
        /// </summary>
        [DataMember] public int UserFile_Id { get; set; }
        [DataMember] public string UserFile_ClientPath { get; set; }
        [DataMember] public string UserFile_ServerPath { get; set; }
        [DataMember] public string UserFile_ServerIp { get; set; }
        [DataMember] public int UserFile_StatId { get; set; }
    }

    public interface ITaskServiceCallback
    {
        /// <summary>
        /// The whole DataSet is serialized into the callback message.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetTasksCallBack(DataSet dataSet);
        /// <summary>
        /// The asynchronous-pattern pair for the same callback operation; the other callbacks below
        /// follow the same layout.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginGetTasksCallBack(DataSet dataSet, AsyncCallback callback, object asyncState);
        void EndGetTasksCallBack(IAsyncResult result);

        [OperationContract(IsOneWay = true)]
        void EndTaskCallBack(RenderTask task);
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginEndTaskCallBack(RenderTask task, AsyncCallback callback, object asyncState);
        void EndEndTaskCallBack(IAsyncResult result);

        [OperationContract(IsOneWay = true)]
        void RefreshTaskCallBack(bool issuccess, string msg);
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginRefreshTaskCallBack(bool issuccess, string msg, AsyncCallback callback, object asyncState);
        void EndRefreshTaskCallBack(IAsyncResult result);

        [OperationContract(IsOneWay = true)]
        void StopUploadFile(RenderUserFile[] filelist, bool deleteflag);
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginStopUploadFile(RenderUserFile[] filelist, bool deleteflag, AsyncCallback callback, object asyncState);
        void EndStopUploadFile(IAsyncResult result);

        [OperationContract(IsOneWay = true)]
        void ComPressFile(RenderUserFile[] filelist);
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginComPressFile(RenderUserFile[] filelist, AsyncCallback callback, object asyncState);
        void EndComPressFile(IAsyncResult result);

        /// <summary>
        /// This callback carries only user-file ids, not full RenderUserFile records.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void StartUploadFile(int[] userfile_list);
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginStartUploadFile(int[] userfile_list, AsyncCallback callback, object asyncState);
        void EndStartUploadFile(IAsyncResult result);

        /// <summary>
        /// Per the GetRemoteData contract, this follows GetTasksCallBack and marks the end of that
        /// reply.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void CloseCallBack();
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginCloseCallBack(AsyncCallback callback, object asyncState);
        void EndCloseCallBack(IAsyncResult result);
    }

    /// <summary>
    /// CallbackContract ties ITaskServiceCallback to this contract, so the proxy must be built with
    /// an InstanceContext that implements it.
    /// </summary>
    [ServiceContract(Namespace = "http://nordenia/render", CallbackContract = typeof(ITaskServiceCallback))]
    public interface ITaskService
    {
        /// <summary>执行 sql（参数 @p0.. 取自 sqlParams），limitparam 有 PAGE_NOW/PAGE_SIZE 时分页；回调 GetTasksCallBack 后 CloseCallBack。</summary>
        [OperationContract(IsOneWay = true)]
        void GetRemoteData(string sql, string mainKey, string[] sqlParams, Dictionary<string, int> limitparam);

        /// <summary>
        /// An ordinary one-way operation whose name happens to start with Begin; it has no
        /// AsyncPattern and no callback parameters.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void BeginTask(int[] taskIds, int userId);

        [OperationContract(IsOneWay = true)]
        void StopTask(int[] taskIds, int userId);

        [OperationContract(IsOneWay = true)]
        void RemoveTask(int[] taskIds, int userId);
    }

    public class TaskServiceClient : DuplexClientBase<ITaskService>
    {
        public TaskServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName) { }

        /// <summary>
        /// The new modifier hides the protected ClientBase.Channel with a public property that
        /// returns the same channel.
        /// </summary>
        public new ITaskService Channel { get { return base.Channel; } }
    }
}
