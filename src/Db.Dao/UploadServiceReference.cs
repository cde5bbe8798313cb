/*
 * Block-wise upload of a user file. Each block goes up through FileBlockUpload with a position
 * string, and a call with combine set asks the server to merge the blocks and report any that are
 * missing. MissingBlockFileUpload lists block numbers in a range that the server has not received,
 * so they can be sent again. Both operations are used only through async methods whose typed
 * events are posted to the caller's context.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;

namespace NORDENIA.Db.Dao.UploadServiceReference
{
    [ServiceContract(Namespace = "http://nordenia/render")]
    public interface IUploadService
    {
        /// <summary>position 为 "当前-起始-结束-总数" 的块序号；combine 时检查缺块并合并，缺块则 missflag。</summary>
        [OperationContract]
        bool FileBlockUpload(string position, bool combine, byte[] chunk, int userFileId, out bool missflag);

        /// <summary>区间 [start, end] 中服务器尚未收到的块序号。</summary>
        [OperationContract]
        int[] MissingBlockFileUpload(long start, long end, int userFileId);
    }

    public class FileBlockUploadCompletedEventArgs : ResultEventArgs
    {
        public FileBlockUploadCompletedEventArgs(ResultEventArgs e) : base(e) { }
        /// <summary>
        /// Index 0 is the upload result and index 1 the missing-block flag, matching the array
        /// built in FileBlockUploadAsync.
        /// </summary>
        public bool Result { get { return Get<bool>(0); } }
        public bool missflag { get { return Get<bool>(1); } }
    }

    public class MissingBlockFileUploadCompletedEventArgs : ResultEventArgs
    {
        public MissingBlockFileUploadCompletedEventArgs(ResultEventArgs e) : base(e) { }
        /// <summary>
        /// An empty or null array here is passed through as the server sent it.
        /// </summary>
        public int[] Result { get { return Get<int[]>(0); } }
    }

    public class UploadServiceClient : AsyncClient<IUploadService>
    {
        public UploadServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public event EventHandler<FileBlockUploadCompletedEventArgs> FileBlockUploadCompleted;
        public event EventHandler<MissingBlockFileUploadCompletedEventArgs> MissingBlockFileUploadCompleted;

        public void FileBlockUploadAsync(string position, bool combine, byte[] chunk, int userFileId)
        {
            // chunk is captured by reference and serialized later on the worker thread, so the
            // caller should not change that buffer before the completion event.
            RunAsync(() => { bool miss; bool r = Channel.FileBlockUpload(position, combine, chunk, userFileId, out miss); return new object[] { r, miss }; },
                e => { if (FileBlockUploadCompleted != null) FileBlockUploadCompleted(this, new FileBlockUploadCompletedEventArgs(e)); }, null);
        }

        public void MissingBlockFileUploadAsync(long start, long end, int userFileId)
        {
            // Example: start 0 and end 9 ask about blocks 0 through 9 inclusive, and the result
            // lists those not yet received.
            RunAsync(() => new object[] { Channel.MissingBlockFileUpload(start, end, userFileId) },
                e => { if (MissingBlockFileUploadCompleted != null) MissingBlockFileUploadCompleted(this, new MissingBlockFileUploadCompletedEventArgs(e)); }, null);
        }
    }
}
