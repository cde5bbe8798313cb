// Stand-in for the render service's task server: pages the client's SQL, and moves jobs the way the farm's
// scheduler would when the user starts, stops or deletes them (it renders nothing). Every request answers
// through the caller's callback channel and ends with CloseCallBack.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using NORDENIA.Db.Dao.TaskServiceReference;

namespace RenderServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class TaskService : ITaskService
    {
        /// <summary>
        /// Answers on the caller's channel from a worker, after the one-way request has returned (Mono's listener
        /// accepts no new connection while an operation runs, and the client may be opening one while it handles
        /// these callbacks), then tells it to close; a failure is reported as a refused refresh.
        /// </summary>
        static void Answer(Action<ITaskServiceCallback> answer)
        {
            ITaskServiceCallback callback = OperationContext.Current.GetCallbackChannel<ITaskServiceCallback>();
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    answer(callback);
                    callback.CloseCallBack();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("TaskService: " + ex.Message);
                    try
                    {
                        callback.RefreshTaskCallBack(false, ex.Message);
                        callback.CloseCallBack();
                    }
                    catch (CommunicationException)
                    {
                    }
                }
            });
        }

        /// <summary>The client's SQL as given; with PAGE_NOW/PAGE_SIZE the first table is Page_Info and the second the page.</summary>
        public static DataSet Page(string sql, string[] sqlParams, Dictionary<string, int> limitparam)
        {
            object[] values = sqlParams ?? new object[0];
            DataSet ds = new DataSet();
            if (limitparam == null || !limitparam.ContainsKey("PAGE_SIZE"))
            {
                ds.Tables.Add(Db.Query(sql, values));
                return ds;
            }
            int size = limitparam["PAGE_SIZE"];
            int total = Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM (" + sql + ") page_source", values));
            int pages = (total + size - 1) / size;
            int now = Math.Max(1, Math.Min(limitparam.ContainsKey("PAGE_NOW") ? limitparam["PAGE_NOW"] : 1, pages));
            DataTable info = new DataTable("Page_Info");
            info.Columns.Add("TOTAL_COUNT", typeof(int));
            info.Columns.Add("TOTAL_PAGE", typeof(int));
            info.Columns.Add("PAGE_NOW", typeof(int));
            info.Rows.Add(total, pages, now);
            ds.Tables.Add(info);
            DataTable rows = Db.Query(sql + " LIMIT " + (now - 1) * size + ", " + size, values);
            rows.TableName = "Page_Data";
            ds.Tables.Add(rows);
            return ds;
        }

        public void GetRemoteData(string sql, string mainKey, string[] sqlParams, Dictionary<string, int> limitparam)
        {
            Answer(cb => cb.GetTasksCallBack(Page(sql, sqlParams, limitparam)));
        }

        /// <summary>The user's jobs among ids, with their upload records.</summary>
        static DataTable Jobs(int[] ids, int userId)
        {
            string list = string.Join(",", ids.Select((id, i) => "@p" + (i + 1)));
            return Db.Query("SELECT t.Task_Id, t.Task_StatId, f.UserFile_Id, f.UserFile_ClientPath, f.UserFile_ServerPath, f.UserFile_ServerIp, f.UserFile_StatId"
                + " FROM RENDER_TASK t LEFT JOIN RENDER_USERFILE f ON f.UserFile_Id = t.Task_FileId WHERE t.Task_UserId=@p0 AND t.Task_Id IN (" + list + ")",
                new object[] { userId }.Concat(ids.Cast<object>()).ToArray());
        }

        static RenderUserFile File(DataRow row)
        {
            return new RenderUserFile
            {
                UserFile_Id = Convert.ToInt32(row["UserFile_Id"]),
                UserFile_ClientPath = row["UserFile_ClientPath"].ToString(),
                UserFile_ServerPath = row["UserFile_ServerPath"].ToString(),
                UserFile_ServerIp = row["UserFile_ServerIp"].ToString(),
                UserFile_StatId = Convert.ToInt32(row["UserFile_StatId"])
            };
        }

        static void SetState(int taskId, int statId)
        {
            Db.Execute("UPDATE RENDER_TASK SET Task_StatId=@p0, Task_StatTime=NOW() WHERE Task_Id=@p1", statId, taskId);
        }

        /// <summary>
        /// An upload paused before its archive was made is packed again (ComPressFile); one paused mid-way
        /// resumes (StartUploadFile); a stopped or uploaded job is queued for rendering.
        /// </summary>
        public void BeginTask(int[] taskIds, int userId)
        {
            Answer(cb =>
            {
                List<RenderUserFile> pack = new List<RenderUserFile>();
                List<int> resume = new List<int>();
                foreach (DataRow row in Jobs(taskIds, userId).Rows)
                {
                    int stat = Convert.ToInt32(row["Task_StatId"]);
                    if (stat == -2 && Convert.ToInt32(row["UserFile_StatId"]) == -1)
                        pack.Add(File(row));
                    else if (stat == -2)
                        resume.Add(Convert.ToInt32(row["UserFile_Id"]));
                    if (stat == -2)
                        SetState(Convert.ToInt32(row["Task_Id"]), Convert.ToInt32(row["UserFile_StatId"]));
                    else if (stat == 1 || stat == 6)
                        SetState(Convert.ToInt32(row["Task_Id"]), 2);
                }
                if (pack.Count > 0)
                    cb.ComPressFile(pack.ToArray());
                if (resume.Count > 0)
                    cb.StartUploadFile(resume.ToArray());
                cb.RefreshTaskCallBack(true, "");
            });
        }

        /// <summary>A job still packing or uploading has its transfer stopped (StopUploadFile) and is paused; a queued or rendering job is stopped.</summary>
        public void StopTask(int[] taskIds, int userId)
        {
            Answer(cb =>
            {
                List<RenderUserFile> stop = new List<RenderUserFile>();
                foreach (DataRow row in Jobs(taskIds, userId).Rows)
                {
                    int stat = Convert.ToInt32(row["Task_StatId"]);
                    if (stat == -1 || stat == 0)
                    {
                        stop.Add(File(row));
                        SetState(Convert.ToInt32(row["Task_Id"]), -2);
                    }
                    else if (stat == 2 || stat == 4 || stat == 8)
                        SetState(Convert.ToInt32(row["Task_Id"]), 6);
                }
                if (stop.Count > 0)
                    cb.StopUploadFile(stop.ToArray(), false);
                cb.RefreshTaskCallBack(true, "");
            });
        }

        /// <summary>Deletes the jobs and their upload records; unfinished transfers are stopped and their local files deleted.</summary>
        public void RemoveTask(int[] taskIds, int userId)
        {
            Answer(cb =>
            {
                DataTable jobs = Jobs(taskIds, userId);
                RenderUserFile[] stop = jobs.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["Task_StatId"]) <= 0 && r["UserFile_Id"] != DBNull.Value).Select(File).ToArray();
                if (stop.Length > 0)
                    cb.StopUploadFile(stop, true);
                foreach (DataRow row in jobs.Rows)
                {
                    Db.Execute("DELETE FROM RENDER_TASK WHERE Task_Id=@p0", row["Task_Id"]);
                    if (row["UserFile_Id"] != DBNull.Value)
                        Db.Execute("DELETE FROM RENDER_USERFILE WHERE UserFile_Id=@p0", row["UserFile_Id"]);
                }
                cb.RefreshTaskCallBack(true, "");
            });
        }
    }
}
