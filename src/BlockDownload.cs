/*
 * Downloads one file from the download service in parallel chunks and writes it into a local
 * folder. MutilDownloadFileInfo asks the service for the chunk count and the server path. It
 * splits the chunk indices into three contiguous ranges and starts one BlockDownloadInfo per
 * range. Each worker requests its chunks one at a time, each reply sending the next request, and
 * stores them by index in the parent's shared buffer_dic. When a worker reaches its last index it
 * refetches any gaps, then marks itself finished and calls FinishDown, which writes the file once
 * every worker is done. DownloadPackage separately writes offset-keyed chunks to a stream, in
 * order, as they join up.
 */
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;

namespace NORDENIA.Client.UIManager
{
    /// <summary>
    /// One worker that fetches chunk indices Start_FileContextIndex to End_FileContextIndex
    /// inclusive, one request at a time, on its own proxy. Each reply sends the next request, so
    /// the chain stops on an error, on a status other than Uploading or Missing, or at the end;
    /// ContinueDownload restarts it after a timeout.
    /// </summary>
    public class BlockDownloadInfo
    {
        /// <summary>
        /// Bytes received since the parent last set it; the parent sums this across workers and can
        /// overwrite it in all of them at once.
        /// </summary>
        public long Tran_IntervalData = 0;

        /// <summary>
        /// Set once the range has no gaps; ContinueDownload and the parent's CheckFinish, IsTimeOut
        /// and FinishDown read it.
        /// </summary>
        public bool IsFinish = false;

        /// <summary>
        /// Time of the last accepted reply; ContinueDownload and the parent's IsTimeOut compare it
        /// with TransferManager.Timeout_Seconds.
        /// </summary>
        public DateTime refreshTime = System.DateTime.Now;

        public MutilDownloadFileInfo.UploadStatusType m_UploadStauts;

        private NORDENIA.Db.Dao.DownloadServiceReference.DownloadServiceClient serviceProxy = null;

        /// <summary>
        /// Counts only chunks received in Uploading mode before the end index; refetched gaps and
        /// the end chunk are not added.
        /// </summary>
        private long m_BytesSented;

        /// <summary>
        /// Position in MissList while refetching gaps; the chunk requested is then
        /// MissList[CurrentMissingIndex].
        /// </summary>
        private int CurrentMissingIndex = 0;
        /// <summary>
        /// Index of the chunk in flight; the reply handler stores the result under this key, so it
        /// must not change while a request is pending.
        /// </summary>
        private long CurrentFileContextIndex;
        private long Start_FileContextIndex;
        private long End_FileContextIndex;

        /// <summary>
        /// Gap indices still to refetch, ascending and ending with the end index; null until a gap
        /// search finds gaps.
        /// </summary>
        private List<int> MissList = null;

        private MutilDownloadFileInfo ParentDownload = null;

        /// <summary>
        /// Only stores the range; nothing is requested until DoDownLoad.
        /// </summary>
        public BlockDownloadInfo(long starttindex, long endindex, MutilDownloadFileInfo Parent)
        {
            Start_FileContextIndex = starttindex;
            End_FileContextIndex = endindex;
            ParentDownload = Parent;
            refreshTime = System.DateTime.Now;
        }
         


        public MutilDownloadFileInfo.UploadStatusType UploadStatus
        {
            get { return m_UploadStauts; }
            set { m_UploadStauts = value; }
        }

        public long BytesSented
        {
            get { return m_BytesSented; }
            set { m_BytesSented = value; }
        }

        /// <summary>
        /// Starts the range at its first index with zeroed counters and a new proxy; the reply
        /// arrives in ServiceProxy_BlockDownLoadCompleted, which carries the chain on.
        /// </summary>
        public void DoDownLoad()
        {
            try
            {
                CurrentFileContextIndex = Start_FileContextIndex;
                m_BytesSented = 0;
                Tran_IntervalData = 0;
                m_UploadStauts = MutilDownloadFileInfo.UploadStatusType.Uploading;
                InitServerProxy();
                serviceProxy.BlockDownLoadAsync(ParentDownload.Task_Id, (int)(ParentDownload.DownLoadFileType), ParentDownload.Download_Path, CurrentFileContextIndex);
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// Closes any previous proxy and builds a new one bound to the parent's server; handlers
        /// are attached only to the new proxy, and the reply handler compares sender with
        /// serviceProxy for that reason.
        /// </summary>
        private void InitServerProxy()
        {
            VarTools.Instance.CloseProxy(serviceProxy);
            serviceProxy = new NORDENIA.Db.Dao.DownloadServiceReference.DownloadServiceClient("DownloadServiceEndPoint");
            VarTools.Instance.SetEndPointVia(serviceProxy.Endpoint, AliYunService.YunFileDao.EndPointType.OutPoint, ParentDownload.Server_Ip);
             
            serviceProxy.FinishDownLoadFileCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(ServiceProxy_FinishDownLoadFileCompleted);
            serviceProxy.BlockDownLoadCompleted += new EventHandler<NORDENIA.Db.Dao.DownloadServiceReference.BlockDownLoadCompletedEventArgs>(ServiceProxy_BlockDownLoadCompleted);
        }

        /// <summary>
        /// Resends the current index on a fresh proxy in the given mode without resetting counters,
        /// so Missing mode resumes at MissList[CurrentMissingIndex].
        /// </summary>
        private void ContinueDownload(MutilDownloadFileInfo.UploadStatusType status)
        {
            try
            {
                m_UploadStauts = status;
                InitServerProxy();
                serviceProxy.BlockDownLoadAsync(ParentDownload.Task_Id, (int)(ParentDownload.DownLoadFileType), ParentDownload.Download_Path, CurrentFileContextIndex);
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        private void ServiceProxy_BlockDownLoadCompleted(object sender, NORDENIA.Db.Dao.DownloadServiceReference.BlockDownLoadCompletedEventArgs e)
        {
            // A request still pending on a proxy that a resume has replaced answers nothing here.
            if (sender != serviceProxy)
                return;
            try
            {
                if (e.Error == null)
                {
                    // Replies that arrive in Failed, Pause or any other state are dropped and no
                    // next request is sent.
                    if (m_UploadStauts == MutilDownloadFileInfo.UploadStatusType.Uploading || m_UploadStauts == MutilDownloadFileInfo.UploadStatusType.Missing)
                    {
                        // Cleared when this reply ends the chain, so no next request is sent.
                        bool cflag = true;
                        refreshTime = System.DateTime.Now;
                        // An index past the end is not stored; that happens only when the range is
                        // empty, for example start 0 and end -1.
                        if (CurrentFileContextIndex <= End_FileContextIndex)
                            ParentDownload.buffer_dic[(int)CurrentFileContextIndex] = e.Result;
                        // Reaching the end index in either mode runs the gap check; MissList
                        // always ends with the end index, so each refetch pass returns here and
                        // checks again.
                        if (CurrentFileContextIndex == End_FileContextIndex)
                        {
                            // Finds keys missing in the range and refetches them if there are any.
                            // Otherwise it marks this worker finished, lets the parent write the
                            // file, and tells the service once every worker is done.
                            Action bt = delegate()
                            {
                                var finishlist = ParentDownload.buffer_dic.Keys.ToList().Where(index => index >= Start_FileContextIndex && index <= End_FileContextIndex);
                                // Example: range 6 to 9 needs 4 keys; if only 6, 7 and 9 are
                                // stored the count is 3 and the gaps are refetched.
                                if (finishlist != null && finishlist.Count() < End_FileContextIndex - Start_FileContextIndex + 1)
                                {
                                    DownLoadMissingFile();
                                    if (MissList != null && MissList.Count > 0)
                                        return;
                                }
                                
                                IsFinish = true;
                                ParentDownload.FinishDown();
                                if (ParentDownload.CheckFinish())
                                    serviceProxy.FinishDownLoadFileAsync(ParentDownload.Download_Path);
                            };
                            // The check runs asynchronously through the delegate's BeginInvoke,
                            // off the reply callback.
                            bt.BeginInvoke(null, null);

                            cflag = false;
                        }
                        else if (CurrentFileContextIndex > End_FileContextIndex)
                        {

                            // Reached only for an empty range: a worker given start 0 and end -1
                            // still requests index 0, and its first reply lands here and finishes
                            // it.
                            IsFinish = true;
                            ParentDownload.FinishDown();
                            cflag = false;
                        }

                        if (cflag)
                        {
                            // Normal mode counts the bytes and steps to the next index.
                            if (m_UploadStauts == MutilDownloadFileInfo.UploadStatusType.Uploading)
                            {
                                m_BytesSented += e.Result.Length;
                                Tran_IntervalData += e.Result.Length;
                                CurrentFileContextIndex += 1;
                            }
                            else if (m_UploadStauts == MutilDownloadFileInfo.UploadStatusType.Missing)
                            {
                                // Missing mode counts only interval bytes and moves to the next
                                // gap; because the end index is last in MissList, the pass stops
                                // at the end check before running off the list.
                                Tran_IntervalData += e.Result.Length;
                                CurrentMissingIndex += 1;
                                CurrentFileContextIndex = MissList[CurrentMissingIndex];
                            }

                            // The next request; its reply re-enters this handler.
                            serviceProxy.BlockDownLoadAsync(ParentDownload.Task_Id, (int)(ParentDownload.DownLoadFileType), ParentDownload.Download_Path, CurrentFileContextIndex);
                        }
                    }
                }
                else
                {
                    // No retry here; refreshTime stays old, so ContinueDownload resends after the
                    // timeout.
                    m_UploadStauts = MutilDownloadFileInfo.UploadStatusType.Failed;
                    VarTools.Instance.CloseProxyByException(e.Error, serviceProxy);
                }
            }
            catch (Exception ex)
            {
                m_UploadStauts = MutilDownloadFileInfo.UploadStatusType.Failed;
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// Closes the proxy once the service answers the finish call, taking the exception path
        /// when that answer carries an error.
        /// </summary>
        private void ServiceProxy_FinishDownLoadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    VarTools.Instance.CloseProxyByException(e.Error, serviceProxy);
                }
                else
                    VarTools.Instance.CloseProxy(serviceProxy);


            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// Finds the range indices that buffer_dic lacks and starts refetching them in Missing
        /// mode; leaves MissList null when none are missing.
        /// </summary>
        private void DownLoadMissingFile()
        {
            try
            {
                MissList = null;

                //repair logic
                IEnumerable<KeyValuePair<int, byte[]>> datalist = ParentDownload.buffer_dic.Where((kv) => kv.Key >= Start_FileContextIndex && kv.Key <= End_FileContextIndex);
                var filecount = End_FileContextIndex - Start_FileContextIndex + 1;
                // Every index in the range, ascending: start 6 and end 9 give 6, 7, 8, 9.
                int[] indexarray = new int[filecount];
                for (var i = filecount - 1; i >= 0; i--)
                    indexarray[i] = (int)(Start_FileContextIndex + i);

                // Except keeps the order of indexarray, so the gaps come out ascending.
                var missindex = indexarray.Except(datalist.Select(kv => kv.Key));

                if (missindex == null || missindex.Count() == 0)
                {
                    return;
                }

                CurrentMissingIndex = 0;
                MissList = missindex.ToList();
                // The end index is appended so each pass ends with a request for it, which reruns
                // the gap check in the reply handler.
                if(!MissList.Contains((int)End_FileContextIndex))
                    MissList.Add((int)End_FileContextIndex);
                LogHelper.WriteLog(this.GetType(), "=========MissList=======" + MissList.Count());
                UploadStatus = MutilDownloadFileInfo.UploadStatusType.Missing;
                // Position and index are set before ContinueDownload, which sends
                // CurrentFileContextIndex.
                CurrentFileContextIndex = MissList[CurrentMissingIndex];
                ContinueDownload(MutilDownloadFileInfo.UploadStatusType.Missing);
            }
            catch (Exception ex)
            {
                UploadStatus = MutilDownloadFileInfo.UploadStatusType.Missing;
                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// Called from the parent's ContinueDownload. Does nothing if finished or if a reply
        /// arrived within TransferManager.Timeout_Seconds; otherwise resends the pending index on a
        /// new proxy, in Missing mode while gaps remain.
        /// </summary>
        public void ContinueDownload()
        {
            if (IsFinish || (System.DateTime.Now - refreshTime).TotalSeconds < TransferManager.Timeout_Seconds)
                return;

            if (MissList != null && MissList.Count > 0)
                ContinueDownload(MutilDownloadFileInfo.UploadStatusType.Missing);
            else
                ContinueDownload(MutilDownloadFileInfo.UploadStatusType.Uploading);
        }
    }

    /// <summary>
    /// Runs one file download: gets chunk count and path from the service, creates the workers, and
    /// writes the file when all of them are finished.
    /// </summary>
    public class MutilDownloadFileInfo
    {
        private string DownLoadDir;
        private string DownLoadFileName;
        private string downloadpath;
        /// <summary>
        /// Chunk count from the service; the worker ranges cover 0 to IndexCount - 1.
        /// </summary>
        private long IndexCount;
        public int task_id;
        private string server_ip;
        public string Speed;
        /// <summary>
        /// Total byte count reported by the service, exposed by BytesSentCount.
        /// </summary>
        private long m_BytesSentSum;
        public MutilDownloadFileInfo.UploadStatusType m_UploadStauts;
        /// <summary>
        /// Called after the file is written, on the writing thread.
        /// </summary>
        private Action<MutilDownloadFileInfo> CompleteAction;
        /// <summary>
        /// Number of ranges CreateDownloadBlock makes.
        /// </summary>
        private int Upload_ThreadNum = 3;

        /// <summary>
        /// Latched true by FinishDown so the file is written at most once.
        /// </summary>
        public bool isFinish = false;

        /// <summary>
        /// Sum of the workers' interval counters; setting writes the same value into every worker,
        /// so setting 0 resets the interval.
        /// </summary>
        public long Tran_IntervalData
        {
            get
            {
                var total = Block_Download_Files.Aggregate((long)0, (data, blockfile) => data += blockfile.Tran_IntervalData);
                return total;
            }
            set
            {
                Block_Download_Files.ForEach(blockfile => blockfile.Tran_IntervalData = value);

            }
        }

        /// <summary>
        /// Sum of the workers' byte counts; the setter discards its value.
        /// </summary>
        public long BytesSented
        {
            get
            {
                var total = Block_Download_Files.Aggregate((long)0, (data, blockfile) => data += blockfile.BytesSented); ;
                return total;
            }
            private set
            {

            }
        }
        public long BytesSentCount
        {
            get { return m_BytesSentSum; }
            private set { }
        }

        private VarTools.DownloadFileType downloadfile_type;
        private object SynObj = new object();
        private NORDENIA.Db.Dao.DownloadServiceReference.DownloadServiceClient serviceProxy = null;

        /// <summary>
        /// Workers in range order, filled by CreateDownloadBlock.
        /// </summary>
        private List<BlockDownloadInfo> Block_Download_Files = new List<BlockDownloadInfo>();

        /// <summary>
        /// Holds every chunk of the file in memory until FinishDown writes them out. Each key is
        /// written by only one worker, because the worker ranges do not overlap, but the workers
        /// write and check their ranges on different threads at once.
        /// </summary>
        public ConcurrentDictionary<int, byte[]> buffer_dic = new ConcurrentDictionary<int, byte[]>();


        /// <summary>
        /// Only stores the arguments; DoDownLoad starts the download.
        /// </summary>
        public MutilDownloadFileInfo(string filename, string downloaddir, int taskid, string serverip, VarTools.DownloadFileType downloadfiletype, Action<MutilDownloadFileInfo> Complete_Action)
        {
            this.DownLoadDir = downloaddir;
            this.DownLoadFileName = filename;
            this.CompleteAction = Complete_Action;
            this.task_id = taskid;
            this.server_ip = serverip;
            this.downloadfile_type = downloadfiletype;
        }

        public MutilDownloadFileInfo.UploadStatusType UploadStatus
        {
            get { return m_UploadStauts; }
            set { m_UploadStauts = value; }
        }

        public string Download_Path
        {
            get { return downloadpath; }
            private set { }
        }

        public string Server_Ip
        {
            get { return server_ip; }
            private set { }
        }

        public long Total_FileCount
        {
            get { return IndexCount; }
            private set { }
        }

        public int Task_Id
        {
            get { return task_id; }
            private set { }
        }

        public VarTools.DownloadFileType DownLoadFileType
        {
            get { return downloadfile_type; }
            private set { }
        }



        /// <summary>
        /// True when at least one unfinished worker has had no reply for
        /// TransferManager.Timeout_Seconds or longer.
        /// </summary>
        public bool IsTimeOut()
        {
            var data = Block_Download_Files.Aggregate(true, (flag, blockfile) => flag &= (blockfile.IsFinish || (System.DateTime.Now - blockfile.refreshTime).TotalSeconds < TransferManager.Timeout_Seconds));

            return !data;
        }

        /// <summary>
        /// Opens a proxy to server_ip and asks for the chunk count; start-up continues in
        /// ServiceProxy_IndexCountCompleted.
        /// </summary>
        public void DoDownLoad()
        {
            try
            {
                VarTools.Instance.CloseProxy(serviceProxy);
                serviceProxy = new NORDENIA.Db.Dao.DownloadServiceReference.DownloadServiceClient("DownloadServiceEndPoint");
                VarTools.Instance.SetEndPointVia(serviceProxy.Endpoint, AliYunService.YunFileDao.EndPointType.OutPoint, server_ip);
                  
                serviceProxy.IndexCountCompleted += new EventHandler<NORDENIA.Db.Dao.DownloadServiceReference.IndexCountCompletedEventArgs>(ServiceProxy_IndexCountCompleted);
                serviceProxy.IndexCountAsync(task_id, (int)downloadfile_type);
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        private void ServiceProxy_IndexCountCompleted(object sender, NORDENIA.Db.Dao.DownloadServiceReference.IndexCountCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                try
                {
                    // Stored before the workers start, since they read Download_Path and the count
                    // drives CreateDownloadBlock.
                    IndexCount = e.Result;
                    downloadpath = e.downloadpath;
                    m_BytesSentSum = e.ByteSum;
                    // An empty path means no file is available: a message box is shown and no
                    // workers start.
                    if (downloadpath == "")
                    {
                        MessageBox.Show("没有可下载的文件！");
                        return;
                    }
                    // Picks a name not already used in DownLoadDir, keeping the server file's
                    // extension; if that gives an empty name, the server file's own name is used.
                    DownLoadFileName = System.IO.Path.GetFileName(VarTools.Instance.GetUnique(DownLoadDir, DownLoadFileName + System.IO.Path.GetExtension(downloadpath)));
                    if (DownLoadFileName == "")
                        DownLoadFileName = System.IO.Path.GetFileName(downloadpath);

                    CreateDownloadBlock();

                    // Workers start only after every range exists.
                    Block_Download_Files.ForEach(blockfileinfo => blockfileinfo.DoDownLoad());

                    // Each worker has its own proxy, so this one is closed once the count is
                    // known.
                    VarTools.Instance.CloseProxy(serviceProxy);
                }
                catch (Exception ex)
                {
                    NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
                }
            }
            else
            {
                VarTools.Instance.CloseProxyByException(e.Error, serviceProxy);
            }
        }

        /// <summary>
        /// Splits indices 0 to IndexCount - 1 into Upload_ThreadNum contiguous ranges of
        /// floor(IndexCount / Upload_ThreadNum), and the last range takes the remainder. Example:
        /// 10 chunks and 3 workers give 0-2, 3-5 and 6-9; 2 chunks give two empty ranges 0 to -1
        /// and a last range 0-1.
        /// </summary>
        public void CreateDownloadBlock()
        {

            try
            {
                double dblBlock = Math.Floor((double)IndexCount / (double)Upload_ThreadNum);

                for (int i = 1; i <= Upload_ThreadNum; i++)
                {
                    double dblStart = (i - 1) * dblBlock;
                    double dblEnd = (i * dblBlock) - 1;
                    if (i == Upload_ThreadNum)
                        dblEnd = IndexCount - 1;

                    BlockDownloadInfo blockfile = new BlockDownloadInfo((long)dblStart, (long)dblEnd, this);

                    Block_Download_Files.Add(blockfile);
                }
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// True when every worker is finished, and also with no workers; an exception gives false.
        /// </summary>
        public bool CheckFinish()
        {
            bool finish = false;
            try
            {
                finish = Block_Download_Files.Aggregate(true, (flag, blockfile) => flag &= blockfile.IsFinish);
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
                finish = false;
            }
            return finish;
        }
         

        /// <summary>
        /// Runs for each worker that finishes, and the lock makes sure the file is written at most
        /// once. The write happens off the calling thread, and Completed is set only after the
        /// write; a failed write sets Failed and is logged.
        /// </summary>
        public void FinishDown()
        {
            lock (SynObj)
            {
                try
                {

                    if (isFinish)
                        return;

                    // Checked under the lock, so two workers finishing together cannot both pass.
                    isFinish = Block_Download_Files.Aggregate(true, (flag, blockfile) => flag &= blockfile.IsFinish);

                    if (!isFinish)
                        return;
                    LogHelper.WriteLog(this.GetType(), "===========FinishDown=====");

                    Action bt = () =>
                    {
                        try
                        {
                            // OpenOrCreate does not truncate an existing file; the bytes are
                            // written from its start.
                            using (System.IO.FileStream sFile = new System.IO.FileStream(DownLoadDir + System.IO.Path.DirectorySeparatorChar + DownLoadFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
                            {
                                // Sorted by chunk index so the chunks land in file order.
                                var tempdatalist = buffer_dic.OrderBy(kv => kv.Key);
                                tempdatalist.ToList().ForEach(kv =>
                                {
                                    sFile.Write(kv.Value, 0, kv.Value.Length);
                                });
                            }
                            m_UploadStauts = MutilDownloadFileInfo.UploadStatusType.Completed;
                            if (CompleteAction != null)
                                CompleteAction(this);
                        }
                        catch (Exception ex)
                        {
                            m_UploadStauts = MutilDownloadFileInfo.UploadStatusType.Failed;
                            NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
                        }
                    };
                    bt.BeginInvoke(null, null);
                }
                catch (Exception ex)
                {
                    NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Status values used by both the file and the block workers here.
        /// </summary>
        public enum UploadStatusType
        {
            Waitting = 0,
            Uploading = 1,
            Completed = 2,
            Failed = 3,
            Pause = 4,
            Missing = 5,
            Null = 6
        }

        /// <summary>
        /// DynamicInvoke calls the action directly, so this runs on the caller's thread; each
        /// worker decides for itself whether to resume.
        /// </summary>
        public void ContinueDownload()
        {
            Action con = (() =>
            {
                try
                {
                    Block_Download_Files.ForEach(blockfileinfo =>
                    {
                        blockfileinfo.ContinueDownload();
                    });
                }
                catch (Exception ex)
                {
                    NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
                }
            });
            con.DynamicInvoke();
        }
    }

    /// <summary>
    /// Writes chunks keyed by byte offset to filestream in offset order, as soon as each one joins
    /// what is already written; filestream must be set before WriteContinue.
    /// </summary>
    public class DownloadPackage
    {
        public string downloaddir = "";
        /// <summary>
        /// Offset of the next byte to write.
        /// </summary>
        public long current = 0;

        public long totalBytes = 0;

        public int taskid;

        public long Tran_IntervalData = 0;

        public System.IO.FileStream filestream = null;

        /// <summary>
        /// Maps offset to a pair of byte count and data; only the first Key bytes of the array are
        /// written.
        /// </summary>
        public Dictionary<long, KeyValuePair<int, byte[]>> buffer_dic = new Dictionary<long, KeyValuePair<int, byte[]>>();

        public string Speed;

        public DateTime refreshTime;

        private object sysObj = new object();

        public int AliYun = 0;

        /// <summary>
        /// Serialises writers with sysObj and returns at once if buffer_dic is null.
        /// </summary>
        public void WriteContinue()
        {
            lock (sysObj)
            {

                if (buffer_dic == null)
                    return;
                LoopAction();

            }

        }

        /// <summary>
        /// Writes the chunk at current, removes it, advances current by its length and recurses,
        /// stopping at the first gap. Example: current 0 with chunks at 0 (4096 bytes) and 4096
        /// (100 bytes) writes both and leaves current at 4196.
        /// </summary>
        private void LoopAction()
        {
            if (buffer_dic.ContainsKey(current))
            {
                filestream.Write(buffer_dic[current].Value, 0, buffer_dic[current].Key);
                int data = buffer_dic[current].Key;
                buffer_dic.Remove(current);
                current = current + data;
                refreshTime = System.DateTime.Now;
                Tran_IntervalData += data;
                LoopAction();
            }
        }
    }

    
}
