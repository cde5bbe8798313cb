/*
 * Contract and async client for submitting render jobs and preparing uploads. UploadRenderJobXml
 * sends the job description and returns the new user-file id with a server path and address.
 * GetUploadFiles and CreateUploadUserFile return RenderUserFile records, and CheckScreenEnable is
 * followed by GetScreenShotStream for screenshots. CheckUploadEnable blocks the caller; the other
 * operations run on a worker thread and raise typed events on the caller's context, whose Result
 * properties throw the original error when the call failed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace NORDENIA.Db.Dao.TranferServiceReference
{
    /// <summary>用户上传文件；UserFile_ServerPath 为各上传块已到达的位置，以'-'分隔。</summary>
    [DataContract(Namespace = "http://nordenia/render")]
    public class RenderUserFile
    {
        /// <summary>
        /// The data contract name and namespace match TaskServiceReference.RenderUserFile, so the
        /// same server record fits both.
        /// </summary>
        [DataMember] public int UserFile_Id { get; set; }
        [DataMember] public string UserFile_ClientPath { get; set; }
        [DataMember] public string UserFile_ServerPath { get; set; }
        [DataMember] public string UserFile_ServerIp { get; set; }
        [DataMember] public int UserFile_StatId { get; set; }
    }

    [ServiceContract(Namespace = "http://nordenia/render")]
    public interface ITransferService
    {
        /// <summary>提交任务描述XML，返回新的用户文件id。</summary>
        [OperationContract]
        int UploadRenderJobXml(string taskname, string filepath, int userId, string userName, byte[] xml, out bool IsSuccessed, out string File_Path, out string File_ServerIp);

        [OperationContract]
        RenderUserFile[] GetUploadFiles(int userId, int threadNum, int[] ids);

        /// <summary>"" 表示可以截屏，否则为原因。</summary>
        [OperationContract]
        string CheckScreenEnable(int taskId, out string mainip);

        /// <summary>
        /// The image comes back as a byte array; GetScreenShotStreamCompletedEventArgs wraps it in
        /// a stream.
        /// </summary>
        [OperationContract]
        byte[] GetScreenShotStream(string mainIp, int kind, string taskName, string[] caption);

        [OperationContract]
        bool CheckUploadEnable(int userId, out string errormsg);

        /// <summary>
        /// Returns a single record, unlike GetUploadFiles, which returns an array.
        /// </summary>
        [OperationContract]
        RenderUserFile CreateUploadUserFile(int userFileId, string zipFile, int threadNum);
    }

    public class UploadRenderJobXmlCompletedEventArgs : ResultEventArgs
    {
        public UploadRenderJobXmlCompletedEventArgs(ResultEventArgs e) : base(e) { }
        /// <summary>
        /// Indices 0 to 3 follow the array built in UploadRenderJobXmlAsync: id, success flag, path
        /// and server address.
        /// </summary>
        public int Result { get { return Get<int>(0); } }
        public bool IsSuccessed { get { return Get<bool>(1); } }
        public string File_Path { get { return Get<string>(2); } }
        public string File_ServerIp { get { return Get<string>(3); } }
    }

    public class GetUploadFilesCompletedEventArgs : ResultEventArgs
    {
        public GetUploadFilesCompletedEventArgs(ResultEventArgs e) : base(e) { }
        public RenderUserFile[] Result { get { return Get<RenderUserFile[]>(0); } }
    }

    public class CheckScreenEnableCompletedEventArgs : ResultEventArgs
    {
        public CheckScreenEnableCompletedEventArgs(ResultEventArgs e) : base(e) { }
        /// <summary>
        /// Result is "" when a screenshot is allowed; otherwise it holds the reason.
        /// </summary>
        public string Result { get { return Get<string>(0); } }
        public string mainip { get { return Get<string>(1); } }
    }

    public class GetScreenShotStreamCompletedEventArgs : ResultEventArgs
    {
        public GetScreenShotStreamCompletedEventArgs(ResultEventArgs e) : base(e) { }
        /// <summary>
        /// Each read calls Get again and builds a new MemoryStream positioned at 0. A null array
        /// gives null instead of an empty stream.
        /// </summary>
        public Stream Result { get { byte[] data = Get<byte[]>(0); return data == null ? null : new MemoryStream(data); } }
    }

    public class CreateUploadUserFileCompletedEventArgs : ResultEventArgs
    {
        public CreateUploadUserFileCompletedEventArgs(ResultEventArgs e) : base(e) { }
        public RenderUserFile Result { get { return Get<RenderUserFile>(0); } }
    }

    public class TransferServiceClient : AsyncClient<ITransferService>
    {
        public TransferServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public event EventHandler<UploadRenderJobXmlCompletedEventArgs> UploadRenderJobXmlCompleted;
        public event EventHandler<GetUploadFilesCompletedEventArgs> GetUploadFilesCompleted;
        public event EventHandler<CheckScreenEnableCompletedEventArgs> CheckScreenEnableCompleted;
        public event EventHandler<GetScreenShotStreamCompletedEventArgs> GetScreenShotStreamCompleted;
        public event EventHandler<CreateUploadUserFileCompletedEventArgs> CreateUploadUserFileCompleted;

        /// <summary>
        /// Synchronous pass-through that blocks until the server answers.
        /// </summary>
        public bool CheckUploadEnable(int userId, out string errormsg)
        {
            return Channel.CheckUploadEnable(userId, out errormsg);
        }

        public void UploadRenderJobXmlAsync(string taskname, string filepath, int userId, string userName, Stream xml)
        {
            // The XML is copied from xml's current position to its end on the caller's thread,
            // before RunAsync. So the worker never touches the caller's stream, and that stream
            // can be closed once this method returns.
            MemoryStream buffer = new MemoryStream();
            xml.CopyTo(buffer);
            RunAsync(() =>
            {
                bool ok; string path, ip;
                // ToArray runs on the worker thread and sends the whole buffer as one array.
                int id = Channel.UploadRenderJobXml(taskname, filepath, userId, userName, buffer.ToArray(), out ok, out path, out ip);
                // The order here must match the indices read by
                // UploadRenderJobXmlCompletedEventArgs.
                return new object[] { id, ok, path, ip };
            }, e => { if (UploadRenderJobXmlCompleted != null) UploadRenderJobXmlCompleted(this, new UploadRenderJobXmlCompletedEventArgs(e)); }, null);
        }

        public void GetUploadFilesAsync(int userId, int threadNum, int[] ids)
        {
            // The array the server returns is passed through unchanged as the single result.
            RunAsync(() => new object[] { Channel.GetUploadFiles(userId, threadNum, ids) },
                e => { if (GetUploadFilesCompleted != null) GetUploadFilesCompleted(this, new GetUploadFilesCompletedEventArgs(e)); }, null);
        }

        public void CheckScreenEnableAsync(int taskId)
        {
            // Both the reason string and mainip are packed so the handler can pass mainip on to
            // GetScreenShotStreamAsync.
            RunAsync(() => { string mainip; string r = Channel.CheckScreenEnable(taskId, out mainip); return new object[] { r, mainip }; },
                e => { if (CheckScreenEnableCompleted != null) CheckScreenEnableCompleted(this, new CheckScreenEnableCompletedEventArgs(e)); }, null);
        }

        public void GetScreenShotStreamAsync(string mainIp, int kind, string taskName, string[] caption)
        {
            RunAsync(() => new object[] { Channel.GetScreenShotStream(mainIp, kind, taskName, caption) },
                e => { if (GetScreenShotStreamCompleted != null) GetScreenShotStreamCompleted(this, new GetScreenShotStreamCompletedEventArgs(e)); }, null);
        }

        public void CreateUploadUserFileAsync(int userFileId, string zipFile, int threadNum)
        {
            // One-element array read at index 0 by CreateUploadUserFileCompletedEventArgs.
            RunAsync(() => new object[] { Channel.CreateUploadUserFile(userFileId, zipFile, threadNum) },
                e => { if (CreateUploadUserFileCompleted != null) CreateUploadUserFileCompleted(this, new CreateUploadUserFileCompletedEventArgs(e)); }, null);
        }
    }
}
