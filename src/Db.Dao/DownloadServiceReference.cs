/*
 * Contract and client for downloading a result file from the server in blocks. IndexCount gives
 * the block count, the server path and the size, BlockDownLoad fetches one block by index, and
 * FinishDownLoadFile is then sent with a path. The async methods raise typed events on the
 * caller's context, and GetUnPayTasks is a blocking pass-through.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;

namespace NORDENIA.Db.Dao.DownloadServiceReference
{
    [ServiceContract(Namespace = "http://nordenia/render")]
    public interface IDownloadService
    {
        /// <summary>结果文件的块数；downloadpath 为服务器上的文件（无文件时为 ""），ByteSum 为字节数。</summary>
        [OperationContract]
        long IndexCount(int taskId, int fileType, out string downloadpath, out long ByteSum);

        [OperationContract]
        byte[] BlockDownLoad(int taskId, int fileType, string path, long index);

        [OperationContract]
        void FinishDownLoadFile(string path);

        /// <summary>所给任务中未付清的任务id；errormsg 为给用户的说明。</summary>
        [OperationContract]
        int[] GetUnPayTasks(int[] taskIds, out string errormsg);
    }

    public class IndexCountCompletedEventArgs : ResultEventArgs
    {
        public IndexCountCompletedEventArgs(ResultEventArgs e) : base(e) { }
        /// <summary>
        /// These indices follow the array built in IndexCountAsync: 0 is the block count, 1 the
        /// path and 2 the byte count.
        /// </summary>
        public long Result { get { return Get<long>(0); } }
        public string downloadpath { get { return Get<string>(1); } }
        public long ByteSum { get { return Get<long>(2); } }
    }

    public class BlockDownLoadCompletedEventArgs : ResultEventArgs
    {
        public BlockDownLoadCompletedEventArgs(ResultEventArgs e) : base(e) { }
        public byte[] Result { get { return Get<byte[]>(0); } }
    }

    public class DownloadServiceClient : AsyncClient<IDownloadService>
    {
        public DownloadServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public event EventHandler<IndexCountCompletedEventArgs> IndexCountCompleted;
        public event EventHandler<BlockDownLoadCompletedEventArgs> BlockDownLoadCompleted;
        public event EventHandler<AsyncCompletedEventArgs> FinishDownLoadFileCompleted;

        /// <summary>
        /// Synchronous: it blocks the calling thread until the server replies.
        /// </summary>
        public int[] GetUnPayTasks(int[] taskIds, out string errormsg)
        {
            return Channel.GetUnPayTasks(taskIds, out errormsg);
        }

        public void IndexCountAsync(int taskId, int fileType)
        {
            // The out values are packed into the array in the fixed order that
            // IndexCountCompletedEventArgs reads.
            RunAsync(() => { string path; long sum; long r = Channel.IndexCount(taskId, fileType, out path, out sum); return new object[] { r, path, sum }; },
                e => { if (IndexCountCompleted != null) IndexCountCompleted(this, new IndexCountCompletedEventArgs(e)); }, null);
        }

        public void BlockDownLoadAsync(int taskId, int fileType, string path, long index)
        {
            // A one-element array, so BlockDownLoadCompletedEventArgs reads index 0.
            RunAsync(() => new object[] { Channel.BlockDownLoad(taskId, fileType, path, index) },
                e => { if (BlockDownLoadCompleted != null) BlockDownLoadCompleted(this, new BlockDownLoadCompletedEventArgs(e)); }, null);
        }

        public void FinishDownLoadFileAsync(string path)
        {
            // An empty array, because the operation returns nothing. Handlers get the plain args,
            // where only Error and Cancelled carry meaning.
            RunAsync(() => { Channel.FinishDownLoadFile(path); return new object[0]; },
                e => { if (FinishDownLoadFileCompleted != null) FinishDownLoadFileCompleted(this, e); }, null);
        }
    }
}
