// Stand-in for the render service's transfer and upload servers: takes a job's XML and creates the job, keeps
// the upload records, stores uploaded chunks and assembles the archive in its data folder. Screenshots come
// from the job's screenshot folder, where a render machine (or whoever tries) puts them.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using NORDENIA.Db.Dao.TranferServiceReference;
using NORDENIA.Db.Dao.UploadServiceReference;

namespace RenderServer
{
    public static class Storage
    {
        /// <summary>data/jobs (job XML), data/upload (chunks and archives), data/results, data/screens.</summary>
        public static string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public static string Dir(params string[] parts)
        {
            string dir = Path.Combine(new[] { Root }.Concat(parts).ToArray());
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Archive(int userFileId)
        {
            return Path.Combine(Dir("upload"), userFileId + ".7z");
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class TransferService : ITransferService
    {
        /// <summary>The address this server gives for the jobs it takes.</summary>
        public static string ServerIp = "127.0.0.1";

        public int UploadRenderJobXml(string taskname, string filepath, int userId, string userName, byte[] xml, out bool IsSuccessed, out string File_Path, out string File_ServerIp)
        {
            Db.Execute("INSERT INTO RENDER_USERFILE (UserFile_UserId, UserFile_ClientPath, UserFile_ServerIp, UserFile_StatId) VALUES (@p0, @p1, @p2, -1)", userId, filepath, ServerIp);
            int fileId = Convert.ToInt32(Db.Scalar("SELECT MAX(UserFile_Id) FROM RENDER_USERFILE WHERE UserFile_UserId=@p0", userId));
            Db.Execute("INSERT INTO RENDER_TASK (Task_UserId, Task_StatId, Task_FileId, Task_JobName, Task_ServerIp, Task_ClientPath) VALUES (@p0, -1, @p1, @p2, @p3, @p4)",
                userId, fileId, taskname, ServerIp, filepath);
            Db.Execute("UPDATE RENDER_TASK SET Task_Name=CONCAT('task_', Task_Id) WHERE Task_FileId=@p0", fileId);
            File.WriteAllBytes(Path.Combine(Storage.Dir("jobs"), Db.Scalar("SELECT Task_Name FROM RENDER_TASK WHERE Task_FileId=@p0", fileId) + ".xml"), xml);
            IsSuccessed = true;
            File_Path = filepath;
            File_ServerIp = ServerIp;
            return fileId;
        }

        /// <summary>A user with a finished job not fully paid may not submit another.</summary>
        public bool CheckUploadEnable(int userId, out string errormsg)
        {
            int unpaid = Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM RENDER_TASK WHERE Task_UserId=@p0 AND Task_StatId=16 AND Task_FuncCost < Task_Cost", userId));
            errormsg = unpaid > 0 ? "您有" + unpaid + "个任务未付清，请充值后再提交！" : "";
            return unpaid == 0;
        }

        /// <summary>The archive is packed: the upload starts with every block at its first chunk.</summary>
        public RenderUserFile CreateUploadUserFile(int userFileId, string zipFile, int threadNum)
        {
            string positions = string.Join("-", Enumerable.Repeat("0", threadNum));
            if (Db.Execute("UPDATE RENDER_USERFILE SET UserFile_ClientPath=@p0, UserFile_ServerPath=@p1, UserFile_StatId=0, UserFile_ChunkCount=0 WHERE UserFile_Id=@p2", zipFile, positions, userFileId) == 0)
                return null;
            Db.Execute("UPDATE RENDER_TASK SET Task_StatId=0, Task_ClientPath=@p0 WHERE Task_FileId=@p1", zipFile, userFileId);
            return UserFiles("UserFile_Id=@p0", threadNum, userFileId).Single();
        }

        /// <summary>The user's unfinished uploads (those in ids when given), each block at its first chunk not yet stored.</summary>
        public RenderUserFile[] GetUploadFiles(int userId, int threadNum, int[] ids)
        {
            if (ids != null)
                return ids.SelectMany(id => UserFiles("UserFile_UserId=@p0 AND UserFile_StatId=0 AND UserFile_Id=@p1", threadNum, userId, id)).ToArray();
            return UserFiles("UserFile_UserId=@p0 AND UserFile_StatId=0 AND UserFile_Id IN (SELECT Task_FileId FROM RENDER_TASK WHERE Task_StatId=0)", threadNum, userId);
        }

        static RenderUserFile[] UserFiles(string where, int threadNum, params object[] values)
        {
            return Db.Query("SELECT * FROM RENDER_USERFILE WHERE " + where, values).Rows.Cast<DataRow>().Select(row => new RenderUserFile
            {
                UserFile_Id = Convert.ToInt32(row["UserFile_Id"]),
                UserFile_ClientPath = (string)row["UserFile_ClientPath"],
                UserFile_ServerPath = Positions(Convert.ToInt32(row["UserFile_Id"]), Convert.ToInt32(row["UserFile_ChunkCount"]), threadNum),
                UserFile_ServerIp = (string)row["UserFile_ServerIp"],
                UserFile_StatId = Convert.ToInt32(row["UserFile_StatId"])
            }).ToArray();
        }

        /// <summary>For each of threadNum blocks (split as the client splits them), the first chunk not yet stored.</summary>
        static string Positions(int userFileId, int total, int threadNum)
        {
            int size = total / threadNum;
            return string.Join("-", Enumerable.Range(0, threadNum).Select(b =>
            {
                int start = b * size, end = b == threadNum - 1 ? total - 1 : (b + 1) * size - 1;
                int pos = start;
                while (pos < end && UploadService.HasChunk(userFileId, pos))
                    pos++;
                return pos.ToString();
            }));
        }

        public string CheckScreenEnable(int taskId, out string mainip)
        {
            DataTable task = Db.Query("SELECT Task_StatId, Task_MainIp FROM RENDER_TASK WHERE Task_Id=@p0", taskId);
            mainip = "";
            if (task.Rows.Count == 0)
                return "任务不存在！";
            if (Convert.ToInt32(task.Rows[0]["Task_StatId"]) != 8)
                return "任务不在渲染中，不能截屏！";
            mainip = task.Rows[0]["Task_MainIp"].ToString();
            return "";
        }

        /// <summary>The image of the given kind (1 render, 2 progress) in the job's screenshot folder; null when there is none.</summary>
        public byte[] GetScreenShotStream(string mainIp, int kind, string taskName, string[] caption)
        {
            string file = Directory.GetFiles(Storage.Dir("screens", taskName), kind + ".*").FirstOrDefault();
            return file == null ? null : File.ReadAllBytes(file);
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UploadService : IUploadService
    {
        static string ChunkFile(int userFileId, long index)
        {
            return Path.Combine(Storage.Dir("upload", userFileId.ToString()), index + ".part");
        }

        public static bool HasChunk(int userFileId, long index)
        {
            return File.Exists(ChunkFile(userFileId, index));
        }

        /// <summary>
        /// Stores the chunk "current-start-end-total". A combine request (each worker's last: its block's end chunk)
        /// first checks its block for gaps (missflag); once every chunk is stored it assembles the archive and marks
        /// the file and its job uploaded. Chunks still arriving for an assembled file are acknowledged. A file
        /// deleted or not yet packed takes none.
        /// </summary>
        public bool FileBlockUpload(string position, bool combine, byte[] chunk, int userFileId, out bool missflag)
        {
            missflag = false;
            // A worker whose range is empty (fewer chunks than workers) sends an end of -1: "0-0--1-2".
            long[] p = Regex.Match(position, @"^(-?\d+)-(-?\d+)-(-?\d+)-(-?\d+)$").Groups.Cast<Group>().Skip(1).Select(g => long.Parse(g.Value)).ToArray();
            object stat = Db.Scalar("SELECT UserFile_StatId FROM RENDER_USERFILE WHERE UserFile_Id=@p0", userFileId);
            if (stat == null || Convert.ToInt32(stat) < 0)
                return false;
            if (Convert.ToInt32(stat) == 1)
                return true;
            Db.Execute("UPDATE RENDER_USERFILE SET UserFile_ChunkCount=@p0 WHERE UserFile_Id=@p1", p[3], userFileId);
            File.WriteAllBytes(ChunkFile(userFileId, p[0]), chunk);
            if (combine && MissingBlockFileUpload(p[1], p[2], userFileId).Length > 0)
            {
                missflag = true;
                return false;
            }
            if (!combine)
                return true;
            lock (string.Intern("upload" + userFileId))
            {
                if (MissingBlockFileUpload(0, p[3] - 1, userFileId).Length == 0 && !File.Exists(Storage.Archive(userFileId)))
                {
                    using (FileStream archive = File.Create(Storage.Archive(userFileId)))
                        for (long i = 0; i < p[3]; i++)
                        {
                            byte[] data = File.ReadAllBytes(ChunkFile(userFileId, i));
                            archive.Write(data, 0, data.Length);
                        }
                    Directory.Delete(Storage.Dir("upload", userFileId.ToString()), true);
                    Db.Execute("UPDATE RENDER_USERFILE SET UserFile_StatId=1 WHERE UserFile_Id=@p0", userFileId);
                    Db.Execute("UPDATE RENDER_TASK SET Task_StatId=1 WHERE Task_FileId=@p0", userFileId);
                }
            }
            return true;
        }

        public int[] MissingBlockFileUpload(long start, long end, int userFileId)
        {
            List<int> missing = new List<int>();
            for (long i = start; i <= end; i++)
                if (!HasChunk(userFileId, i))
                    missing.Add((int)i);
            return missing.ToArray();
        }
    }
}
