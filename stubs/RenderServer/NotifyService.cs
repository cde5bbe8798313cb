// Stand-in for the render service's notification and subscription servers: tells a user which of their jobs
// started (8) or finished (16) since it last told them, and pushes balance and job changes to subscribers.
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using NORDENIA.Db.Dao.NotifyServiceReference;
using NORDENIA.Db.Dao.SubscribeServiceReference;

namespace RenderServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class NotifyService : INotifyService
    {
        /// <summary>Answers from a worker once the one-way request has returned, then closes the callback.</summary>
        public void GetNotifyInfo(int userId)
        {
            INotifyServiceCallback callback = OperationContext.Current.GetCallbackChannel<INotifyServiceCallback>();
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    DataTable jobs = Db.Query("SELECT Task_Id, Task_StatId, Task_JobName FROM RENDER_TASK WHERE Task_UserId=@p0 AND Task_StatId IN (8, 16) AND Task_NotifiedStatId < Task_StatId", userId);
                    if (jobs.Rows.Count > 0)
                    {
                        callback.ReplyNotifyInfo(jobs.Rows.Cast<DataRow>().Select(r => new RenderNotify { Notify_StatId = Convert.ToInt32(r["Task_StatId"]), Notify_JobName = (string)r["Task_JobName"] }).ToArray());
                        foreach (DataRow r in jobs.Rows)
                            Db.Execute("UPDATE RENDER_TASK SET Task_NotifiedStatId=@p0 WHERE Task_Id=@p1", r["Task_StatId"], r["Task_Id"]);
                    }
                    callback.CloseCallBack();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("NotifyService: " + ex.Message);
                }
            });
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SubscribeService : ISubscribeService
    {
        class Subscriber
        {
            public int UserId;
            public ISubscribeServiceCallback Callback;
            public string Seen;
        }

        static readonly ConcurrentDictionary<string, Subscriber> subscribers = new ConcurrentDictionary<string, Subscriber>();

        static DataRow Account(int userId)
        {
            return Db.Query("SELECT User_Balance, User_DonateCost, (SELECT CONCAT(COUNT(*), '/', IFNULL(SUM(Task_StatId), 0), '/', IFNULL(MAX(Task_StatTime), '')) FROM RENDER_TASK WHERE Task_UserId=@p0) AS Jobs FROM RENDER_USER WHERE User_Id=@p0", userId).Rows[0];
        }

        static string Snapshot(DataRow account)
        {
            return account["User_Balance"] + "|" + account["User_DonateCost"] + "|" + account["Jobs"];
        }

        /// <summary>Sends the push from a worker after the request has returned.</summary>
        static void Push(Subscriber s, int infoType, DataRow account)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    s.Callback.OnMessageReceived(infoType, Convert.ToDouble(account["User_Balance"]), Convert.ToDouble(account["User_DonateCost"]));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("SubscribeService: " + ex.Message);
                }
            });
        }

        /// <summary>Registers the caller for pushes and sends its balance and donation (3).</summary>
        public void DoSubscribe(int userId, string loginId)
        {
            DataRow account = Account(userId);
            Subscriber s = new Subscriber { UserId = userId, Callback = OperationContext.Current.GetCallbackChannel<ISubscribeServiceCallback>(), Seen = Snapshot(account) };
            subscribers[loginId] = s;
            Push(s, 3, account);
        }

        /// <summary>Heartbeat: when the balance or the user's jobs changed since the last push, sends 2 (refresh and notify).</summary>
        public void CheckSubscribe(string loginId)
        {
            Subscriber s;
            if (!subscribers.TryGetValue(loginId, out s))
                throw new FaultException("未订阅！");
            DataRow account = Account(s.UserId);
            string now = Snapshot(account);
            if (now == s.Seen)
                return;
            s.Seen = now;
            Push(s, 2, account);
        }
    }
}
