/*
 * Keeps a duplex service subscription open for the current user, checks it every
 * C_HeartbeatInterval milliseconds, and raises MessageReceived with values pushed back by the
 * service. Start builds a proxy through StartInternal and starts a timer. Each tick either
 * rebuilds the proxy if none exists or sends an async check. Every outcome funnels into
 * AsyncCompletedAction, which counts failures, rebuilds after C_MaxErrCount in a row and turns the
 * timer back on. Stop clears Enabled so that StartInternal no longer builds anything, then aborts
 * the channel.
 */
using System;
using NORDENIA.Db.Dao.SubscribeServiceReference;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;
using System.Timers;
using NORDENIA.Db.Dao;
using NORDENIA.AppCore;
using NORDENIA.ConfigTools;

namespace NORDENIA.Client.UIManager
{
    public class NotifyManager : ISubscribeServiceCallback
    {
        /// <summary>
        /// Callback object handed to the constructor. Each new proxy wraps it in an
        /// InstanceContext, so service calls arrive on it rather than on this class unless the
        /// caller passed this instance.
        /// </summary>
        private ISubscribeServiceCallback callback;
        /// <summary>
        /// Consecutive failures needed before a rebuild. With 2, the first failed call only logs
        /// and re-arms the timer, and the second aborts the proxy and subscribes again.
        /// </summary>
        public static int C_MaxErrCount = 2;
        /// <summary>
        /// Milliseconds between heartbeats: 1000 * 10 = 10000, or 10 seconds.
        /// </summary>
        public static int C_HeartbeatInterval = 1000 * 10;
        public event MessageReceivedHandle MessageReceived;
        /// <summary>
        /// Gate for StartInternal. It is false from construction until Start and again after Stop.
        /// </summary>
        public bool Enabled { get; set; }
        private SubscribeServiceClient _Proxy = null;
        /// <summary>
        /// Failures since the last success. It is reset on every successful completion and on every
        /// proxy rebuild.
        /// </summary>
        private int ErrCounter = 0;
        private System.Timers.Timer timer = new System.Timers.Timer();

        public NotifyManager(ISubscribeServiceCallback scallback)
        {
            Enabled = false;
            callback = scallback;
        }

        /// <summary>
        /// Abort drops the channel at once without a graceful close. Errors are logged and
        /// swallowed, and _Proxy keeps its reference, so callers that want the next tick to rebuild
        /// set it to null themselves.
        /// </summary>
        private void Close()
        {
            if (_Proxy != null)
            {
                try
                {
                    if (_Proxy != null)
                        _Proxy.Abort();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(ex.Message, ex);
                }
            }
        }

        public void Start()
        {
            Enabled = true;
            StartInternal();
            // Each Start takes a new timer, so calling Start again does not add a second handler
            // to the same timer.
            timer.Dispose();
            timer = new System.Timers.Timer();
            timer.Enabled = false;
            timer.Interval = C_HeartbeatInterval;
            timer.Elapsed += new ElapsedEventHandler((s, ie) =>
            {
                try
                {
                    // Turning the timer off first keeps only one heartbeat in flight.
                    // AsyncCompletedAction or the catch in StartInternal turns it on again once
                    // this round has an outcome.
                    timer.Enabled = false;
                    // _Proxy is null only after StartInternal failed, so this tick retries the
                    // whole subscription instead of checking it.
                    if (_Proxy == null)
                        StartInternal();
                    else
                    {
                        _Proxy.CheckSubscribeAsync(AppConfig.LoginId);
                    }
                }
                catch (Exception ex)
                {
                    // A call that fails at once counts as a failed heartbeat and turns the timer
                    // back on.
                    AsyncCompletedAction(ex);
                }
                finally
                {
                }
            });
            timer.Start();
        }

        private void StartInternal()
        {
            if (!Enabled)
                return;
            // Locking serializes rebuilds started from timer ticks and from completion callbacks,
            // which may run on different threads.
            lock (this)
            {
                try
                {
                    // A fresh proxy starts with a clean failure count, so a rebuild triggered at
                    // the limit starts counting again from 0.
                    ErrCounter = 0;
                    InstanceContext context = new InstanceContext(callback);
                    _Proxy = new SubscribeServiceClient(context, "SubscribeServiceEndPoint");
                    // Points the new endpoint at the main server address before any call is made.
                    VarTools.Instance.SetEndPointVia(_Proxy.Endpoint, 0, AddressTools.Server_Main_Ip, 1);
                    System.ServiceModel.ICommunicationObject comObj = _Proxy.InnerChannel;
                    comObj.Faulted += new EventHandler((s, ie) =>
                    {
                        LogHelper.WriteLog(this.GetType(), "====comObj.Faulted=========" + AppConfig.UserId);
                    });
                    comObj.Closed += new EventHandler((s, ie) =>
                    {
                        LogHelper.WriteLog(this.GetType(), "====comObj.Closed=========" + AppConfig.UserId);
                    });
                    comObj.Closing += new EventHandler((s, ie) =>
                    {
                        LogHelper.WriteLog(this.GetType(), "====comObj.Closing=========" + AppConfig.UserId);
                    });
                    // Both completion events end in AsyncCompletedAction, so the subscribe call
                    // and each heartbeat share one failure counter.
                    _Proxy.CheckSubscribeCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(_Proxy_CheckSubscribeCompleted);
                _Proxy.DoSubscribeCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(_Proxy_SubscribeCompleted);
                    // Subscribes with the user and login ids. The result comes back through
                    // _Proxy_SubscribeCompleted.
                    _Proxy.DoSubscribeAsync(AppConfig.UserId, AppConfig.LoginId);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(ex.Message, ex);
                    // No subscription: the next tick builds the proxy again.
                    Close();
                    _Proxy = null;
                    timer.Enabled = true;
                }
            }
        }

        void _Proxy_SubscribeCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            AsyncCompletedAction(e.Error);
        }

        void _Proxy_CheckSubscribeCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            AsyncCompletedAction(e.Error);
        }

        /// <summary>
        /// Takes null for success and an exception for failure. For example, with a counter at 1
        /// and a limit of 2, an error makes it 2, so the proxy is aborted and rebuilt and the
        /// counter goes back to 0.
        /// </summary>
        void AsyncCompletedAction(Exception e)
        {
            if (e != null)
            {
                LogHelper.WriteLog(e.Message, e);
                ErrCounter++;
                if (ErrCounter >= C_MaxErrCount)
                {
                    Close();
                    // After Stop, Enabled is false, so this returns without building a proxy or
                    // resetting the counter.
                    StartInternal();
                }
            }
            else
            {
                ErrCounter = 0;
            }
            // Re-arms the heartbeat whatever the outcome, which lets the next tick run after each
            // completion.
            timer.Enabled = true;
        }

        public void Stop()
        {
            Enabled = false;
            Close();
        }

        /// <summary>
        /// Raises MessageReceived with the three pushed values when a handler is attached. With
        /// none attached, the call does nothing.
        /// </summary>
        public void OnMessageReceived(int infoType, double balance, double donatecost)
        {
            if (MessageReceived != null)
            {
                MessageReceived(infoType, balance, donatecost);
            }
        }

        public IAsyncResult BeginOnMessageReceived(int infoType, double balance, double donatecost, AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndOnMessageReceived(IAsyncResult result)
        {
            throw new NotImplementedException();
        }
        static object synobj = new object();
    }
}
