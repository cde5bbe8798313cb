// Stand-in for the render service's download server: serves a job's result file from data/results/<Task_Name>,
// where the render machines (or whoever tries) put it, in 64 KiB chunks. Unpaid jobs are computed from their
// cost columns; payment itself is not rebuilt.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using NORDENIA.Db.Dao.DownloadServiceReference;

namespace RenderServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DownloadService : IDownloadService
    {
        public const int ChunkSize = 65536;

        /// <summary>The job's result file, or null when it has none.</summary>
        static string ResultFile(int taskId)
        {
            object name = Db.Scalar("SELECT Task_Name FROM RENDER_TASK WHERE Task_Id=@p0", taskId);
            return name == null ? null : Directory.GetFiles(Storage.Dir("results", (string)name)).OrderBy(f => f).FirstOrDefault();
        }

        public long IndexCount(int taskId, int fileType, out string downloadpath, out long ByteSum)
        {
            string file = ResultFile(taskId);
            downloadpath = file ?? "";
            ByteSum = file == null ? 0 : new FileInfo(file).Length;
            return (ByteSum + ChunkSize - 1) / ChunkSize;
        }

        public byte[] BlockDownLoad(int taskId, int fileType, string path, long index)
        {
            if (path != ResultFile(taskId))
                throw new FaultException("文件不属于该任务！");
            using (FileStream fs = File.OpenRead(path))
            {
                fs.Position = index * ChunkSize;
                byte[] buffer = new byte[Math.Max(0, Math.Min(ChunkSize, fs.Length - fs.Position))];
                fs.Read(buffer, 0, buffer.Length);
                return buffer;
            }
        }

        public void FinishDownLoadFile(string path)
        {
            Console.WriteLine("Downloaded: " + path);
        }

        /// <summary>Jobs among taskIds whose paid amount (Task_FuncCost) is below their cost.</summary>
        public int[] GetUnPayTasks(int[] taskIds, out string errormsg)
        {
            int[] unpaid = Db.Query("SELECT Task_Id, Task_JobName FROM RENDER_TASK WHERE Task_FuncCost < Task_Cost AND Task_Id IN (" + string.Join(",", taskIds.Select((id, i) => "@p" + i)) + ")",
                taskIds.Cast<object>().ToArray()).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r["Task_Id"])).ToArray();
            errormsg = unpaid.Length == 0 ? "" : "有" + unpaid.Length + "个任务未付清，请充值后再下载！";
            return unpaid;
        }
    }
}
