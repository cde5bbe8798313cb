/*
 * Sends a contiguous range of a file's in-memory chunks to the upload service, one request at a
 * time, each accepted reply sending the next. The last chunk of the range goes out with the
 * combine flag set. When the service refuses a chunk and sets missflag, the worker asks which
 * chunks of the range it lacks and resends those in Missing mode. A worker with no accepted reply
 * for TransferManager.Timeout_Seconds is restarted by ContinueUpload on a new proxy. Each finished
 * worker calls the parent's FinishUpLoad.
 */
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
 

namespace NORDENIA.Client.UIManager
{
    /// <summary>
    /// Reads chunks by index from ParentUpload.File_Context; both ends of the range are inclusive.
    /// </summary>
    public class BlockUploadFileInfo
    {
        public long Tran_IntervalData = 0;
        private long m_BytesSented = 0;

        /// <summary>
        /// Position in MissList while resending gaps.
        /// </summary>
        private long CurrentMissingIndex = 0;
        /// <summary>
        /// Index of the chunk in flight; the success handlers count its length before moving on.
        /// </summary>
        private long CurrentFileContextIndex;
        private long Start_FileContextIndex;
        private long End_FileContextIndex;
        private MutilUploadFileInfo.UploadStatusType m_UploadStauts;
        public MutilUploadFileInfo.UploadStatusType UploadStatus
        {
            get { return m_UploadStauts; }
            set { m_UploadStauts = value; }
        }

        public bool IsFinish = false;

        public DateTime refreshTime = System.DateTime.Now;

        /// <summary>
        /// Chunk indices the service reported missing, plus the end index if the service left it
        /// out; null outside Missing mode.
        /// </summary>
        private List<int> MissList = null;

        private NORDENIA.Db.Dao.UploadServiceReference.UploadServiceClient serviceProxy = null;

        private MutilUploadFileInfo ParentUpload = null;

        /// <summary>
        /// currentindex lets a worker resume partway through its range. Bytes already done are
        /// max(currentindex - starttindex, 0) * BufferSize, computed as (|x| + x) / 2: current 5
        /// and start 2 give 3 * BufferSize; current 1 and start 2 give 0.
        /// </summary>
        public BlockUploadFileInfo(long currentindex, long starttindex, long endindex, MutilUploadFileInfo Parent)
        {
            Start_FileContextIndex = starttindex;
            CurrentFileContextIndex = currentindex;
            refreshTime = System.DateTime.Now;
            End_FileContextIndex = endindex;
            ParentUpload = Parent;
            m_BytesSented = ((Math.Abs(currentindex - starttindex) + (currentindex - starttindex)) / 2) * ParentUpload.BufferSize;
        }

        public long BytesSented
        {
            get { return m_BytesSented; }
            set { m_BytesSented = value; }
        }

        #region 分块上传
        /// <summary>
        /// 分块上传
        /// </summary>
        public void DoUpload()
        {
            try
            {
                // A Null status means this worker must not send.
                if (m_UploadStauts == MutilUploadFileInfo.UploadStatusType.Null)
                    return;

                InitServerProxy();
                // A range whose current index is already its end sends that chunk with combine
                // set.
                BeginUpload(CurrentFileContextIndex == End_FileContextIndex);
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds a fresh proxy to the user file's server with both handlers; the old proxy is
        /// closed, and the sender checks in the handlers ignore its late replies.
        /// </summary>
        private void InitServerProxy()
        {
            VarTools.Instance.CloseProxy(serviceProxy);
            serviceProxy = new NORDENIA.Db.Dao.UploadServiceReference.UploadServiceClient("UploadServiceEndPoint");
            VarTools.Instance.SetEndPointVia(serviceProxy.Endpoint, AliYunService.YunFileDao.EndPointType.InnerPoint, ParentUpload.UserFile.UserFile_ServerIp); 

            serviceProxy.MissingBlockFileUploadCompleted += new EventHandler<NORDENIA.Db.Dao.UploadServiceReference.MissingBlockFileUploadCompletedEventArgs>(ServiceProxy_MissingBlockFileUploadCompleted);
            serviceProxy.FileBlockUploadCompleted += new EventHandler<NORDENIA.Db.Dao.UploadServiceReference.FileBlockUploadCompletedEventArgs>(ServiceProxy_FileBlockUploadCompleted);
        }

        private void ServiceProxy_FileBlockUploadCompleted(object sender, NORDENIA.Db.Dao.UploadServiceReference.FileBlockUploadCompletedEventArgs e)
        {
            // A request still pending on a proxy that a resume has replaced answers nothing here.
            if (sender != serviceProxy)
                return;
            try
            {
                if (e.Error != null)
                {
                    m_UploadStauts = MutilUploadFileInfo.UploadStatusType.Failed;
                    VarTools.Instance.CloseProxyByException(e.Error, serviceProxy);
                }
                else
                {
                    if (m_UploadStauts == MutilUploadFileInfo.UploadStatusType.Uploading)
                    {
                        // Result true means the service accepted the chunk.
                        if (e.Result)
                        {
                            m_BytesSented += ParentUpload.File_Context[(int)CurrentFileContextIndex].Length;
                            Tran_IntervalData += ParentUpload.File_Context[(int)CurrentFileContextIndex].Length;
                            //上传文档块成功
                            CurrentFileContextIndex += 1;
                            refreshTime = System.DateTime.Now;
                            // Before the end: plain send. At the end: send with combine. Past it:
                            // the combine chunk was accepted and the range is done.
                            if (CurrentFileContextIndex < End_FileContextIndex)
                                BeginUpload(false);
                            else if (CurrentFileContextIndex == End_FileContextIndex)
                            {
                                LogHelper.WriteLog(this.GetType(), "===CurrentFileContextIndex=" + CurrentFileContextIndex + "=End_FileContextIndex===" + End_FileContextIndex + "=File_Context==" + ParentUpload.File_Context.Count);
                                BeginUpload(true);
                            }
                            else if (CurrentFileContextIndex > End_FileContextIndex)
                            {
                                IsFinish = true;
                                VarTools.Instance.CloseProxy(serviceProxy);
                                m_UploadStauts = MutilUploadFileInfo.UploadStatusType.Completed;
                                ParentUpload.FinishUpLoad();
                            }

                        }
                        else
                        {
                            // A refusal with missflag asks for the range's gaps; without it
                            // nothing is sent and the worker waits for ContinueUpload.
                            if(e.missflag)
                                serviceProxy.MissingBlockFileUploadAsync(Start_FileContextIndex, End_FileContextIndex, ParentUpload.UserFile.UserFile_Id);
                        }
                    }
                    else if (m_UploadStauts == MutilUploadFileInfo.UploadStatusType.Missing)
                    {
                        if (e.Result)
                        {
                            // Counts the chunk just sent, MissList[CurrentMissingIndex].
                            Tran_IntervalData += ParentUpload.File_Context[(int)CurrentFileContextIndex].Length;
                            CurrentMissingIndex += 1;
                            refreshTime = System.DateTime.Now;
                            // The same three-way step as normal mode, over MissList positions; the
                            // last entry goes out with combine set.
                            if (CurrentMissingIndex < MissList.Count - 1)
                                BeginUpload(false, MutilUploadFileInfo.UploadStatusType.Missing);
                            else if (CurrentMissingIndex == MissList.Count - 1)
                                BeginUpload(true, MutilUploadFileInfo.UploadStatusType.Missing);
                            else if (CurrentMissingIndex > MissList.Count - 1)
                            {
                                VarTools.Instance.CloseProxy(serviceProxy);
                                m_UploadStauts = MutilUploadFileInfo.UploadStatusType.Completed;
                                MissList = null;
                                IsFinish = true;
                                ParentUpload.FinishUpLoad();
                            }

                        }
                        else
                        {
                            if (e.missflag)
                                serviceProxy.MissingBlockFileUploadAsync(Start_FileContextIndex, End_FileContextIndex, ParentUpload.UserFile.UserFile_Id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        private void ServiceProxy_MissingBlockFileUploadCompleted(object sender, NORDENIA.Db.Dao.UploadServiceReference.MissingBlockFileUploadCompletedEventArgs e)
        {
            // The same replaced-proxy check as the block handler.
            if (sender != serviceProxy)
                return;
            try
            {
                if (e.Error != null)
                {
                    m_UploadStauts = MutilUploadFileInfo.UploadStatusType.Failed;
                    VarTools.Instance.CloseProxyByException(e.Error, serviceProxy);
                }
                else
                {
                    // A null list sends nothing and leaves the worker for ContinueUpload.
                    var misslist = e.Result;
                    if (misslist != null)
                    {
                        MissList = misslist.ToList();
                        // Makes sure the end index is resent; an empty list becomes just the end
                        // index, sent at once with combine set.
                        if(!MissList.Contains((int)End_FileContextIndex))
                            MissList.Add((int)End_FileContextIndex);
                        
                        CurrentMissingIndex = 0;
                        BeginUpload(CurrentMissingIndex == MissList.Count - 1, MutilUploadFileInfo.UploadStatusType.Missing);
                    }
                }
            }
            catch (Exception ex)
            {
                NORDENIA.ConfigTools.LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the current chunk in normal mode.
        /// </summary>
        private void BeginUpload(bool combine)
        {
            BeginUpload(combine, MutilUploadFileInfo.UploadStatusType.Uploading);

        }

        /// <summary>
        /// Sets the status before sending so the reply takes the right branch; in Missing mode the
        /// chunk index comes from MissList. The first argument joins current, start, end and the
        /// total chunk count with dashes, for example "7-6-9-10".
        /// </summary>
        private void BeginUpload(bool combine, MutilUploadFileInfo.UploadStatusType uploadstat)
        {
            m_UploadStauts = uploadstat;
            if (m_UploadStauts == MutilUploadFileInfo.UploadStatusType.Missing)
                CurrentFileContextIndex = MissList[(int)CurrentMissingIndex];

            serviceProxy.FileBlockUploadAsync(CurrentFileContextIndex.ToString() + "-" + Start_FileContextIndex.ToString() + "-" + End_FileContextIndex.ToString() + "-" + ParentUpload.File_Context.Count().ToString(), combine, ParentUpload.File_Context[(int)CurrentFileContextIndex], ParentUpload.UserFile.UserFile_Id);
        }

        #endregion

        #region 续传
        /// <summary>
        /// 续传
        /// </summary>
        public void ContinueUpload()
        {
            // Resumes only an unfinished worker with no accepted reply for
            // TransferManager.Timeout_Seconds.
            if (IsFinish || (System.DateTime.Now - refreshTime).TotalSeconds < TransferManager.Timeout_Seconds)
                return;


            ReUpload();


        }

        /// <summary>
        /// Resends the current chunk on a new proxy with no timeout check; combine is set when the
        /// current index equals the end index, even in Missing mode.
        /// </summary>
        public void ReUpload()
        {
            InitServerProxy();
            var combine = false;
            if (CurrentFileContextIndex == End_FileContextIndex)
                combine = true;
            if (MissList != null && MissList.Count > 0)
                BeginUpload(combine, MutilUploadFileInfo.UploadStatusType.Missing);
            else
                BeginUpload(combine);
        }

        #endregion
    }
}
