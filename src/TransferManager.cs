/*
 * Tracks a render client's file uploads and downloads and writes their speed and progress into the
 * table behind a grid. An upload starts in DoUpLoad, which sends the job XML. Its completion
 * handler calls CompressFile, which packs the job folder into a 7z archive and asks the server for
 * an upload record. FinishCreateUploadUserFile then passes that record to UploadFile. DoDownload
 * starts one download per selected row. Two timers share the upload, download and compression
 * lists: a 1.5 s timer refreshes the rows, and a 45 s timer resumes stalled transfers and retries
 * upload records for finished archives.
 */
using NORDENIA.AppCore;
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using NORDENIA.Db.Dao.TaskServiceReference;
using NORDENIA.Db.Dao.TranferServiceReference;
using RenderUserFile = NORDENIA.Db.Dao.TranferServiceReference.RenderUserFile;
using CCWin.SkinControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml;

namespace NORDENIA.Client.UIManager
{
    /// <summary>
    /// Inherits the task-service callback base; GetTasksCallBack is overridden with an empty body.
    /// </summary>
    public class TransferManager : AbsTaskServiceCallBack
    {
        public static int Timeout_Seconds = 120;
        private SkinDataGridView UploadGridView;
        private BindingSource SrcBin;

        /// <summary>
        /// Receives RefreshTaskCallBack(true, "") when the server accepts a job, when an upload
        /// record starts uploading, and when each upload completes.
        /// </summary>
        private ITaskServiceCallback usercallback;

        /// <summary>
        /// Returns the same list instance that the timers walk, so assigning a new list changes
        /// what Timer_Tick and the timeout pass see.
        /// </summary>
        public List<MutilUploadFileInfo> FileInfo_List
        {
            get
            {
                return uploadFile_List;
            }

            set
            {
                uploadFile_List = value;
            }
        }

        private List<MutilUploadFileInfo> uploadFile_List = new List<MutilUploadFileInfo>();
        private List<MutilDownloadFileInfo> downloadFile_List = new List<MutilDownloadFileInfo>();
        /// <summary>
        /// Holds archives that are being built or are waiting for an upload record; Add, Remove and
        /// the timeout pass's copy all lock on this list.
        /// </summary>
        private List<CompressInfo> Compress_List = new List<CompressInfo>();

        private Timer timer = new Timer();
        private Timer timeout_timer = new Timer();

        /// <summary>
        /// Passed to the server as the thread-count argument whenever upload records are created or
        /// fetched.
        /// </summary>
        private int Upload_ThreadNum = 3;


        public TransferManager(SkinDataGridView gv, BindingSource src, ITaskServiceCallback callback)
        {
            this.UploadGridView = gv;
            this.SrcBin = src;
            this.usercallback = callback;

            StartTimer();
            StartTimeout_Timer();
        }

        /// <summary>
        /// Each call subscribes Timer_Tick again, so calling it a second time would run the refresh
        /// twice per tick; the constructor already calls it once.
        /// </summary>
        public void StartTimer()
        {
            // Timer_Tick's speed formula divides by 1.5, so this interval and that divisor must
            // change together.
            timer.Interval = 1500;
            timer.Tick += Timer_Tick;
            timer.Start();
            timer.Enabled = true;
        }
        public void StartTimeout_Timer()
        {
            //启动超时重连机制
            this.timeout_timer.Interval = 45000;
            // Every 45 s, Timeout_Timer_Tick retries compression first, then uploads, then
            // downloads.
            this.timeout_timer.Tick += Timeout_Timer_Tick;
            timeout_timer.Start();
            timeout_timer.Enabled = true;
        }

        /// <summary>
        /// Any exception is logged and swallowed, so a bad row or cast does not stop later ticks.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                DataTable srcdt = null;
                if (SrcBin.DataSource != null)
                    srcdt = (DataTable)SrcBin.DataSource;

                //处理上传文件

                var query = from fileinfo in uploadFile_List
                            select fileinfo.UserFile.UserFile_Id;

                // Grouping visits each file id once; Find then takes the first list entry with
                // that id, so duplicate entries for one id are not refreshed separately.
                query.GroupBy(id => id).ToList().ForEach(fileid =>
                {
                    MutilUploadFileInfo fileinfo = uploadFile_List.Find(info => info.UserFile.UserFile_Id == fileid.Key);
                    if (fileinfo != null)
                    {
                        // Tran_IntervalData is the number of bytes counted since the last tick;
                        // dividing by 1.5 s and 1024 gives KB/s, so 3072 bytes gives 2 and shows
                        // "2k/s". Resetting it to zero starts the next interval's count.
                        fileinfo.Speed = Math.Round(fileinfo.Tran_IntervalData / 1.5 / 1024, 2).ToString() + "k/s";
                        fileinfo.Tran_IntervalData = 0;

                        // Rows are matched by comparing Task_FileId as text with the user file id.
                        ShowRowInfo(srcdt, row => row["Task_FileId"].ToString() == fileinfo.UserFile.UserFile_Id.ToString(), fileinfo.Speed, fileinfo.BytesSented, fileinfo.BytesSentCount);
                    }
                });





                var  subquery = from fileinfo in downloadFile_List
                                        select fileinfo.task_id;

                // Downloads are keyed by task id and matched against the Task_Id column after
                // converting it to int.
                subquery.GroupBy(taskid => taskid).ToList().ForEach(taskid =>
                { 

                        MutilDownloadFileInfo dfileinfo = downloadFile_List.Find(info => info.task_id == taskid.Key);

                        if (dfileinfo != null)
                        {

                            // Progress counters are read before the reset; only the per-interval
                            // byte counter is cleared.
                            long bt = dfileinfo.BytesSented;
                            long s = dfileinfo.BytesSentCount;
                            long by = dfileinfo.Tran_IntervalData;
                            dfileinfo.Speed = Math.Round(by / 1.5 / 1024, 2).ToString() + "k/s";
                            dfileinfo.Tran_IntervalData = 0;

                            ShowRowInfo(srcdt, row => Convert.ToInt32(row["Task_Id"]) == taskid.Key, dfileinfo.Speed, bt, s);
                        }
                    });



            }
            catch (Exception ex)
            {

                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes the speed text, and a percentage, into every row that matches predicate. A null
        /// table does nothing, and a totaldata of 0 leaves Process unchanged.
        /// </summary>
        private void ShowRowInfo(DataTable srcdt, Func<DataRow, bool> predicate, string speed, long currentdata, long totaldata)
        {
            if (srcdt != null)
            {
                EnumerableRowCollection<DataRow> query = from row in srcdt.AsEnumerable() where predicate(row) select row;
                if (query != null && query.Count() > 0)
                {
                    query.ToList().ForEach(taskrow =>
                    {
                        taskrow["Tran_Speed"] = speed;

                        if (totaldata != 0)
                        taskrow["Process"] = Math.Round((double)(currentdata * 100 / totaldata));
                    });
                }
            }
        }


        /// <summary>
        /// Queues the work on a thread pool thread through BeginInvoke and returns at once;
        /// failures are only logged or shown in a message box and never reach the caller.
        /// </summary>
        public void DoUpLoad(string filepath, string taskname)
        {
            Action act = new Action(() =>
            {
                try
                {
                    string errormsg = "";
                    // When the server reports that uploads are not enabled, errormsg holds the
                    // text that is shown and no XML is sent.
                    bool checkResult = ServerTools.InvokeCheckUploadEnable(ref errormsg);
                    if (checkResult==false)
                    {
                        MessageBox.Show(errormsg);
                        return;
                    }

                    // The XML path is filepath with the configured RENDER_XML_FILE value appended
                    // directly, with no separator added.
                    string xmlpath = filepath + AppMainConfig.GetConfigStr("RENDER_XML_FILE");
                    XmlDocument doc = new XmlDocument();
                    doc.Load(xmlpath);
                    // The document is re-serialised into memory and rewound to position 0 so the
                    // service call reads it from the start.
                    MemoryStream stream = new MemoryStream();
                    XmlWriter writer = System.Xml.XmlWriter.Create(stream);
                    doc.WriteTo(writer);
                    writer.Flush();
                    stream.Position = 0;


                    {
                        TransferServiceClient serviceProxy = new TransferServiceClient("TranferServiceEndPoint");

                        VarTools.Instance.SetEndPointVia(serviceProxy.Endpoint, 0, AddressTools.Server_Main_Ip, 1);

                        // The handler is attached before the async call so the completion is
                        // caught; that handler also closes this proxy.
                        serviceProxy.UploadRenderJobXmlCompleted += new EventHandler<UploadRenderJobXmlCompletedEventArgs>(ServiceProxy_UploadRenderJobXmlCompleted);
                        serviceProxy.UploadRenderJobXmlAsync(taskname, filepath,Convert.ToInt32(AppConfig.UserId),AppConfig.UserName, stream);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(ex.Message, ex);
                }
            });

            act.BeginInvoke ( null, null);
        }
        


        /// <summary>
        /// On success, e.Result is the user file id and e.File_Path is the job folder; both go to
        /// CompressFile together with e.File_ServerIp.
        /// </summary>
        private void ServiceProxy_UploadRenderJobXmlCompleted(object sender, UploadRenderJobXmlCompletedEventArgs e)
        {
            VarTools.Instance.CloseProxy(sender as ICommunicationObject);
            if (e.Error == null)
            {
                if (e.IsSuccessed)
                {
                    Dictionary<int, string> filelist = new Dictionary<int, string>();

                    filelist[e.Result] = e.File_Path;

                    this.usercallback.RefreshTaskCallBack(true, "");

                    // Compression starts only after the server has accepted the job; a job it
                    // refuses without an error is logged.
                    CompressFile(e.File_Path, e.Result, e.File_ServerIp);
                }
                else
                    LogHelper.WriteLog(this.GetType(), "=====UploadRenderJobXml refused=====" + e.File_Path);
            }
            else
            {
                LogHelper.WriteLog(e.Error.Message, e.Error);
            }
        }

        /// <summary>
        /// Packs the job folder into TEMP\&lt;folder name&gt;.7z with the bundled 7z.exe, then
        /// requests an upload record. If the folder is gone but the archive exists, which is the
        /// state after a successful compression deletes the folder, the archive is used as it is.
        /// If both are missing, nothing happens.
        /// </summary>
        public void CompressFile(string filepath, int userfileid, string serverip)
        {
            try
            {
                string tempdir = System.Environment.GetEnvironmentVariable(@"TEMP");
                string mainfile = filepath + "scene.max";
                LogHelper.WriteLog(this.GetType(), "====="+mainfile+"==exists===="+File.Exists(mainfile).ToString());
                string zipfilename = tempdir + Path.DirectorySeparatorChar + new DirectoryInfo(filepath).Name + ".7z";


                bool needcompress = true;

                //检查压缩
                if (!Directory.Exists(filepath))
                {
                    if (File.Exists(zipfilename))
                        needcompress = false;
                    else
                        return;
                }

                if (needcompress)
                {
                    LogHelper.WriteLog(this.GetType(), "=====zipfilename======" + zipfilename);

                    // The entry is listed before 7z runs, with finishflag false, so
                    // DoTimeOutCompress ignores it until FinishCreateUploadUserFile sets the flag.
                    CompressInfo compress_info = new CompressInfo()
                    {
                        file_path = filepath,
                        zipfile_name = zipfilename,
                        userfile_id = userfileid,
                        finishflag = false,
                        server_ip = serverip
                    };
                    lock (Compress_List)
                        Compress_List.Add(compress_info);

                    // filepath is joined directly to "*", as it is to "scene.max" above, with no
                    // separator added; only the boolean that RunProcess returns decides success.
                    bool compressResult = CommandTools.Instance.RunProcess(AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar + "7z.exe",
                      "a -t7z \"" + zipfilename + "\" \"" + filepath + "*\" -mx=9 -m0=LZMA -mmt -r -p" + AppMainConfig.GetConfigStr("7Z_PASSWD"));

                    if (compressResult)
                    {
                        // The source folder is deleted before the upload record exists, so from
                        // here on the archive is the only copy. The retry paths rely on the folder
                        // being missing and the archive being present.
                        VarTools.Instance.DeleteFolder(filepath);

                        CreateUpload(userfileid, zipfilename, serverip);


                    }
                    else
                    {
                        // On failure, any partial archive is removed so it is not later taken for
                        // a finished one, and the entry is dropped from the list.
                        if (File.Exists(zipfilename))
                            File.Delete(zipfilename);

                        lock (Compress_List)
                            Compress_List.Remove(compress_info);
                    }
                }
                else
                    CreateUpload(userfileid, zipfilename, serverip);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// On success, the record starts uploading and the compression entry is removed. On
        /// failure, the entry stays in the list with finishflag true, which makes DoTimeOutCompress
        /// call CreateUpload again on later 45 s ticks.
        /// </summary>
        private void FinishCreateUploadUserFile(bool issucces, int userfileid, RenderUserFile uploadfile)
        {
            if (issucces && uploadfile != null)
            {

                this.usercallback.RefreshTaskCallBack(true, "");

                UploadFile(uploadfile);
            }

            //关闭压缩标志
            CompressInfo compressinfo = Compress_List.Find(info => info.userfile_id == userfileid);
            if (compressinfo != null)
            {
                compressinfo.finishflag = true;

                if (issucces && uploadfile != null)
                    lock (Compress_List)
                        Compress_List.Remove(compressinfo);
            }
        }

        private void CreateUpload(int userfileid, string zipfilename, string serverip)
        {
            // The lambda captures userfileid so the callback can still find the compression entry
            // when uploadfile is null.
            ServerTools.InvokeCreateUploadUserFile(userfileid, zipfilename, 
                                                            Upload_ThreadNum, 
                                                            (issucces, uploadfile) => this.FinishCreateUploadUserFile(issucces, userfileid, uploadfile), 
                                                            serverip);
        }

        /// <summary>
        /// Does nothing when the file at UserFile_ClientPath is missing. A record already tracked
        /// by id is restarted with DoUpload rather than being added a second time.
        /// </summary>
        public void UploadFile(RenderUserFile userfile)
        {

     

          


            if (!File.Exists(userfile.UserFile_ClientPath))
                return;

            if (uploadFile_List.Any(info=>info.UserFile.UserFile_Id==userfile.UserFile_Id))
            {
                MutilUploadFileInfo fileinfo = uploadFile_List.Find(info=>info.UserFile.UserFile_Id==userfile.UserFile_Id);
                fileinfo.DoUpload();
            }
            else
            {
                // On completion, the entry leaves the list, its rows get an empty speed and 100
                // percent, the local file is deleted, and the owner is told to refresh.
                MutilUploadFileInfo fileinfo = new MutilUploadFileInfo(userfile, fileinfo_call =>
                {
                    string userfileid = fileinfo_call.UserFile.UserFile_Id.ToString();

                    uploadFile_List.Remove(fileinfo_call);

                    if (SrcBin.DataSource != null)
                    {
                        DataTable srcdt = (DataTable)SrcBin.DataSource;
                        ShowRowInfo(srcdt,
                           row => row["Task_FileId"].ToString() == userfileid,
                           "", 1, 1
                          );

                    }
                    if (File.Exists(fileinfo_call.filepath))
                        File.Delete(fileinfo_call.filepath);

                    this.usercallback.RefreshTaskCallBack(true, "");

                });
                fileinfo.DoUpload();
                uploadFile_List.Add(fileinfo);

            }
        }


        /// <summary>
        /// With checkUnpay set, rows whose task id is in the server's unpaid list are skipped. A
        /// non-empty errormsg is shown, but the remaining rows are still processed, and a null list
        /// filters nothing out.
        /// </summary>
        public void DoDownload(DataTable checkdt,string dir,bool checkUnpay)
        {
            var query = from row in checkdt.AsEnumerable() select Convert.ToInt32(row["TASK_ID"]);

            //用于检查任务不能下载的情况
            List<int> unpaylist=null;
            if (checkUnpay)
            {
                string errormsg = "";
                unpaylist = ServerTools.InvokeGetUnPayTasks(query.ToList(), ref errormsg);

                if (errormsg != "")
                    MessageBox.Show( errormsg);
   
            }

          

            checkdt.AsEnumerable().ToList().ForEach(row =>
            {
                if (unpaylist == null || !unpaylist.Contains(Convert.ToInt32(row["TASK_ID"])))
                {
                    // GetUnique builds a local name from Task_JobName inside dir; only the
                    // file-name part is passed on to the download.
                    string localfilename = VarTools.Instance.GetUnique(dir, row["Task_JobName"].ToString()).Trim();


                    // Any existing download for the same task is set to status Null and removed
                    // before the new one starts, so this call leaves a single entry per task.
                    if (downloadFile_List.Any(downfileinfo => downfileinfo.task_id == Convert.ToInt32(row["TASK_ID"])))
                    {
                        downloadFile_List.Where(downfileinfo => downfileinfo.task_id == Convert.ToInt32(row["TASK_ID"]))
                                       .ToList().ForEach(downfileinfo =>
                           {
                               downfileinfo.m_UploadStauts = MutilDownloadFileInfo.UploadStatusType.Null;
                               downloadFile_List.Remove(downfileinfo);

                           });
                    }
                    // On completion, the entry leaves the list and the task's rows show an empty
                    // speed and 100 percent.
                    MutilDownloadFileInfo download = new MutilDownloadFileInfo(Path.GetFileName(localfilename), dir, Convert.ToInt32(row["TASK_ID"]),row["Task_ServerIp"].ToString(),VarTools.DownloadFileType.XH_Task
                        , downfileinfo =>
                       {
                           int taskid = downfileinfo.task_id;
                           downloadFile_List.Remove(downfileinfo);

                           if (SrcBin.DataSource != null)
                           {
                               DataTable srcdt = (DataTable)SrcBin.DataSource;
                               ShowRowInfo(srcdt,
                                  childrow => Convert.ToInt32(childrow["Task_Id"]) == taskid,
                                  "", 1, 1
                                 );

                           }
                       }
                        );
                    download.DoDownLoad();
                    downloadFile_List.Add(download);
                }
            });

        }

        private void Timeout_Timer_Tick(object sender, EventArgs e)
        {
            DoTimeOutCompress();
            DoTimeOutUpLoadFile();
            DoTimeOutDownLoadResult();
        }
        /// <summary>
        /// Calls ContinueUpload on each upload whose IsTimeOut returns true; errors are logged and
        /// not rethrown.
        /// </summary>
        private void DoTimeOutUpLoadFile()
        {
            try
            {
                bool existflag= uploadFile_List.Any(uploadinfo => uploadinfo.IsTimeOut());

                if (existflag)
                {
                    // ToList captures the timed-out entries before any resume call runs.
                    var loaninfos = from uploadinfo in uploadFile_List where uploadinfo.IsTimeOut() select uploadinfo;

                    if (loaninfos != null && loaninfos.Count() > 0)
                    {
                        loaninfos.ToList().ForEach(breakfile =>
                        {
                            breakfile.ContinueUpload();
                        });
                    }

                }
            }
            catch (Exception ex)
            {

                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        private void DoTimeOutDownLoadResult()
        {

            try
            {
                bool existflag = downloadFile_List.Any(downloadinfo => downloadinfo.IsTimeOut());

                if (existflag)
                {
                    var loaninfos = from downloadinfo in downloadFile_List where downloadinfo.IsTimeOut() select downloadinfo;

                    if (loaninfos != null && loaninfos.Count() > 0)
                    {
                        loaninfos.ToList().ForEach(info =>
                        {
                            info.ContinueDownload();
                        });
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);

            }

        }

        /// <summary>
        /// Retries CreateUpload for entries whose record request finished without success:
        /// finishflag is set, no upload is running for that id, the folder is gone and the archive
        /// is present. Entries still compressing have finishflag false and are skipped.
        /// </summary>
        private void DoTimeOutCompress()
        {
            // Compression threads add and remove entries meanwhile: go through a copy.
            List<CompressInfo> compressing;
            lock (Compress_List)
                compressing = Compress_List.ToList();
            compressing.ForEach(compressinfo =>
            {
                if (compressinfo.finishflag)
                {
                    int userfileid = compressinfo.userfile_id;
                    string filepath = compressinfo.file_path;
                    string zipfilename = compressinfo.zipfile_name;

                    // This return skips only the current entry inside ForEach.
                    if (uploadFile_List.Any(info => info.UserFile.UserFile_Id == userfileid))
                        return;

                    if (!Directory.Exists(filepath) && File.Exists(zipfilename))
                    {
                        CreateUpload(userfileid, zipfilename, compressinfo.server_ip);
                    }
                }
            }
            );

        }

        public override void GetTasksCallBack(DataSet dataSet)
        {

        }

        /// <summary>
        /// Reads table index 1 of the data set. For each row whose Task_ClientPath folder is gone
        /// but whose &lt;parent&gt;\&lt;folder name&gt;.7z exists, it requests an upload record.
        /// Note that this archive sits next to the folder, not in TEMP where CompressFile writes.
        /// </summary>
        private void UserFileCallBack(DataSet dataSet)
        {
            try
            {
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    DataTable dt = dataSet.Tables[1];
                    foreach (DataRow dr in dt.Rows)
                    {
                        int userfileid = Convert.ToInt32(dr["UserFile_Id"]);

                        DirectoryInfo dir = new DirectoryInfo(dr["Task_ClientPath"].ToString());

                        string zipfilename = dir.Parent.FullName + Path.DirectorySeparatorChar + dir.Name + ".7z";

                        if (!Directory.Exists(dir.FullName) && File.Exists(zipfilename))
                        {

                            ServerTools.InvokeCreateUploadUserFile(userfileid, zipfilename, Upload_ThreadNum, (issucces, uploadfile) => this.FinishCreateUploadUserFile(issucces, userfileid, uploadfile), dr["UserFile_ServerIp"].ToString());


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
        }



        /// <summary>
        /// Asks the server for this user's pending upload records, limited to taskid_list when the
        /// list has items; a null or empty list sends null. Each returned record goes through
        /// UploadFile.
        /// </summary>
        public void ContinueUpload(List<int> taskid_list)
        {

            try
            {
                int[] list = null;

                if (taskid_list != null && taskid_list.Count > 0)
                    list = taskid_list.ToArray();

                TransferServiceClient serviceProxy = new TransferServiceClient("TranferServiceEndPoint");

                VarTools.Instance.SetEndPointVia(serviceProxy.Endpoint, 1, AddressTools.Server_Main_Ip, 2);

                serviceProxy.GetUploadFilesCompleted += new EventHandler<GetUploadFilesCompletedEventArgs>(ServiceProxy_GetUploadFilesCompleted);
                serviceProxy.GetUploadFilesAsync(Convert.ToInt32(AppConfig.UserId), Upload_ThreadNum, list);

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);

            }
        }

        private void ServiceProxy_GetUploadFilesCompleted(object sender, GetUploadFilesCompletedEventArgs e)
        {
            VarTools.Instance.CloseProxy(sender as ICommunicationObject);
            try
            {
                if (e.Error == null)
                {
                    if (e.Result != null)
                        e.Result.ToList().ForEach(userfile => UploadFile(userfile));
                }
                else
                {
                    LogHelper.WriteLog(e.Error.Message, e.Error);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
        }


        /// <summary>
        /// Stops the first upload whose filepath matches exactly by setting its status to Null and
        /// removing it; deleteflag also deletes the local file. A path that is not tracked does
        /// nothing.
        /// </summary>
        public void StopUploadFile(string filepath, bool deleteflag)
        {
            var query = from info in uploadFile_List where info.filepath == filepath select info;

            if (query != null && query.Count() > 0)
            {
                MutilUploadFileInfo fileinfo = uploadFile_List.Find(info => info.filepath == filepath);

                fileinfo.SetBlockStatu(MutilUploadFileInfo.UploadStatusType.Null);
                uploadFile_List.Remove(fileinfo);

                if (deleteflag)
                    File.Delete(filepath);
            }
        }

    }
}
