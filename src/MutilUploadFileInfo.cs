/*
 * Holds one file for a chunked, multi-block upload. Assigning the user file record loads the whole
 * local file into memory as BufferSize chunks, and a '-' separated list of per-block resume
 * positions then splits those chunks into BlockUploadFileInfo ranges that each track their own
 * progress. Status, interval and byte-count properties either fan out to every block or sum over
 * them. DoUpload and ContinueUpload drive the blocks in turn, and FinishUpLoad, under a lock,
 * fires the completion callback once all blocks report finished. The record must be set before
 * blocks are created, because block ranges depend on the chunk count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using System.IO;
using System.Drawing.Imaging;
using TranferServiceReference = NORDENIA.Db.Dao.TranferServiceReference;

namespace NORDENIA.Client.UIManager
{
    /// <summary>
    /// 上传文件管理类
    /// </summary>
    public class MutilUploadFileInfo
    {
        #region UploadStatusType state

        /// <summary>
        /// Status that SetBlockStatu pushes to every block.
        /// </summary>
        public enum UploadStatusType
        {
            /// <summary>
            /// 等待
            /// </summary>
            Waitting,
            /// <summary>
            /// 上传中
            /// </summary>
            Uploading,
            /// <summary>
            /// 完成
            /// </summary>
            Completed,
            /// <summary>
            /// 失败
            /// </summary>
            Failed,
            /// <summary>
            /// 暂停
            /// </summary>
            Pause,
            /// <summary>
            /// 失效
            /// </summary>
            Missing,
            /// <summary>
            /// 空文件
            /// </summary>
            Null

        }

        public string filepath;
        public string Speed;
        /// <summary>
        /// FileInfo of the local file, set only through File_Info.
        /// </summary>
        FileInfo m_FileList;
        long m_BytesSented;
        int m_BufferSize = 65536;
        /// <summary>
        /// Total file length in bytes, taken from the open stream when the file is read and exposed
        /// as BytesSentCount.
        /// </summary>
        long m_BytesSentSum;
        /// <summary>
        /// Latches once all blocks have finished so the completion callback runs only once.
        /// </summary>
        bool isFinish = false;

        Action<MutilUploadFileInfo> CompleteAction;

        #endregion


        #region Properties


        /// <summary>
        /// Lock object that serialises FinishUpLoad calls.
        /// </summary>
        Object SynObj = new object();

        /// <summary>
        /// File content as consecutive chunks; block start and end positions are indexes into this
        /// list.
        /// </summary>
        List<byte[]> FileContext
        {
            get;
            set;
        }

        public List<byte[]> File_Context
        {
            get
            {
                return this.FileContext;
            }
            private set
            {

            }
        }

        private TranferServiceReference.RenderUserFile userfile;

        /// <summary>
        /// Setting the record also sets filepath and File_Info, which reads the file into
        /// FileContext, so later block creation sees the chunk count.
        /// </summary>
        public TranferServiceReference.RenderUserFile UserFile
        {
            get { return userfile; }
            private set
            {
                userfile = value;
                this.filepath = userfile.UserFile_ClientPath;
                this.File_Info = new FileInfo(filepath);
            }
        }

        public int BufferSize
        {
            get
            {
                return m_BufferSize;
            }
            set
            {
                m_BufferSize = value;
            }
        }

        /// <summary>
        /// One entry per resume position; stays empty until CreateUploadBlock parses a non-empty
        /// list.
        /// </summary>
        List<BlockUploadFileInfo> Block_Upload_Files = new List<BlockUploadFileInfo>();

        public long Tran_IntervalData
        {
            get
            {
                // Sums each block's value; the setter writes the same value to every block.
                long val = this.Block_Upload_Files.Aggregate(0L, (data, blockfile) => data += blockfile.Tran_IntervalData);
                return val;
            }
            set
            {
                this.Block_Upload_Files.ForEach(blockfile => blockfile.Tran_IntervalData = value);
            }
        }

        public long BytesSented
        {
            get
            {
                // Recomputed on every read as the sum over all blocks and cached in m_BytesSented.
                m_BytesSented = this.Block_Upload_Files.Aggregate(0L, (data, blockfile) => data += blockfile.BytesSented);
                return m_BytesSented;
            }
            private set
            {


            }
        }

        public long BytesSentCount
        {
            get { return this.m_BytesSentSum; }
            set { this.m_BytesSentSum = value; }
        }

        #endregion

        #region New Function
        public MutilUploadFileInfo(TranferServiceReference.RenderUserFile getuserfile, Action<MutilUploadFileInfo> Complete_Action)
        {
            // When the client file is missing, no record is stored and no blocks are created.
            if (File.Exists(getuserfile.UserFile_ClientPath))
            {
                this.UserFile = getuserfile;
                this.CompleteAction = Complete_Action;
                // The server-path field is parsed as the '-' separated resume positions.
                this.CreateUploadBlock(getuserfile.UserFile_ServerPath);
            }
            else
            {
                SetBlockStatu(UploadStatusType.Null);
            }
        }

        /// <summary>
        /// 上传文件信息
        /// </summary>
        public FileInfo File_Info
        {
            get
            {
                return m_FileList;
            }
            private set
            {
                this.m_FileList = value;
                FileStream fs = null;
                this.SetBlockStatu(UploadStatusType.Waitting);
                try
                {
                    fs = value.OpenRead();
                }
                catch (Exception e)
                {
                    // An unreadable file leaves File_Context empty or as it was before; the
                    // failure is logged, since no block exists yet to carry the status.
                    LogHelper.WriteLog(e.Message, e);
                    SetBlockStatu(UploadStatusType.Failed);
                    return;
                }
                m_BytesSentSum = fs.Length;

                long startindex = 0;
                if (FileContext == null)
                {
                    FileContext = new List<byte[]>();
                }
                else
                {
                    FileContext.Clear();
                }
                long readbufferlength = this.BufferSize;
                // Reads the whole file in chunks of BufferSize bytes, with the last chunk trimmed
                // to the remainder; for example, 150000 bytes with the default 65536 gives chunks
                // of 65536, 65536 and 18928. An empty file yields no chunks.
                while (startindex < m_BytesSentSum)
                {
                    if (startindex + this.BufferSize > m_BytesSentSum)
                    {
                        readbufferlength = m_BytesSentSum - startindex;
                    }
                    byte[] readbuffer = new byte[readbufferlength];
                    // Advances by the number of bytes the stream actually returned.
                    startindex += fs.Read(readbuffer, 0, readbuffer.Length);
                    FileContext.Add(readbuffer);
                }
                fs.Close();
                fs.Dispose();
            }
        }

        public void SetBlockStatu(UploadStatusType stats_type)
        {
            // Has no effect while no blocks exist.
            this.Block_Upload_Files.ForEach(blockfile => blockfile.UploadStatus = stats_type);
        }
        /// <summary>
        /// 按'-'分隔的各块已上传位置创建上传块
        /// </summary>
        /// <param name="blockMaxIndexs"></param>
        public void CreateUploadBlock(string blockMaxIndexs)
        {
            try
            {
                // Null or empty input leaves the file with no blocks.
                if (blockMaxIndexs == null || blockMaxIndexs == "") return;
                var ds = blockMaxIndexs.Split(new char[] { '-' });
                var blkcount = ds.Length;
                // Each block covers blksize chunks, rounded down, and the last block also takes
                // any remainder.
                var blksize = System.Math.Floor((double)File_Context.Count / (double)ds.Length);
                for (int blki = 1; blki <= blkcount; blki++)
                {
                    // A part that is not a number throws here; the exception is caught below and
                    // logged, and blocks added before it are kept.
                    var blkpos_max = Convert.ToInt64(ds[blki - 1]);
                    var blkpartsize = (blki - 1) * blksize;
                    // Equals max(blkpartsize, blkpos_max), so a recorded position before the
                    // block's start is raised to the start. For example, 10 chunks with "0-4-6"
                    // gives blksize 3: block 2 resumes at 4 within 3..5, and block 3 resumes at 6
                    // within 6..9.
                    var startpos = (Math.Abs(blkpartsize - blkpos_max) + (blkpos_max - blkpartsize)) / 2 + blkpartsize;
                    var endpos = blki * blksize - 1;
                    if (blki == blkcount)
                        endpos = File_Context.Count - 1;
                    BlockUploadFileInfo blockinfo = new BlockUploadFileInfo((long)startpos, (long)blkpartsize, (long)endpos, this);
                    Block_Upload_Files.Add(blockinfo);
                }
            }
            catch (Exception ex)
            {

                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// 是否超时
        /// </summary>
        public bool IsTimeOut()
        {
            // A block passes if it is finished or was refreshed within
            // TransferManager.Timeout_Seconds. The method returns true when any block fails that
            // test, and false when there are no blocks.
            bool isTimeOut = Block_Upload_Files.Aggregate(true, (flag, blockfile) => flag = flag && (blockfile.IsFinish || ((DateTime.Now - blockfile.refreshTime).TotalSeconds) < TransferManager.Timeout_Seconds));
            return !isTimeOut;
        }

        /// <summary>
        /// 完成上传
        /// </summary>
        public void FinishUpLoad()
        {
            lock (SynObj)
            {
                try
                {

                    // Once completion has fired, later calls return at once.
                    if (isFinish) return;
                    // All blocks must report IsFinish; an empty block list also passes.
                    isFinish = this.Block_Upload_Files.Aggregate(true, (flag, blockfile) => flag = flag && blockfile.IsFinish);
                    if (isFinish)
                    {
                        LogHelper.WriteLog(GetType(), "===========FinishUpLoad=====");
                        if (CompleteAction != null)
                            CompleteAction(this);
                    }
                }
                catch (Exception ex)
                {

                    LogHelper.WriteLog(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        public void DoUpload()
        {
            Action action = () =>
            {
                try
                {
                    // Blocks run one after another; an exception from one block stops the
                    // remaining blocks and is logged.
                    Block_Upload_Files.ForEach(blockfileinfo =>
                    {
                        blockfileinfo.DoUpload();
                    });
                }
                catch (Exception ex)
                {

                     LogHelper.WriteLog(ex.Message, ex);
                }
            };
            // DynamicInvoke runs the lambda synchronously on the calling thread.
            action.DynamicInvoke();
        }

        /// <summary>
        /// 暂停完成后恢复上传
        /// </summary>
        public void ContinueUpload()
        {
            Action action = () =>
            {
                try
                {
                    // Same sequential pass as DoUpload, calling each block's ContinueUpload
                    // instead.
                    Block_Upload_Files.ForEach(blockfileinfo =>
                    {
                        blockfileinfo.ContinueUpload();
                    });
                }
                catch (Exception ex)
                {

                    LogHelper.WriteLog(ex.Message, ex);
                }
            };
            action.DynamicInvoke();
        }

        #endregion
    }

}
