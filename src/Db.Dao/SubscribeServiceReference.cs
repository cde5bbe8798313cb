/*
 * Duplex subscription for pushed messages. DoSubscribe registers a user id and login id,
 * CheckSubscribe is sent repeatedly as a heartbeat, and the server calls OnMessageReceived on the
 * callback. The client derives from DuplexAsyncClient, so both requests run on a worker thread and
 * their completion events are posted to the caller's context.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;

namespace NORDENIA.Db.Dao.SubscribeServiceReference
{
    /// <summary>订阅推送：infoType 0 刷新界面，1 提醒消息，2 刷新界面+提醒消息，3 余额赠款。</summary>
    public interface ISubscribeServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnMessageReceived(int infoType, double balance, double donatecost);

        /// <summary>
        /// The asynchronous-pattern form of the same one-way callback, paired with
        /// EndOnMessageReceived below.
        /// </summary>
        [OperationContract(IsOneWay = true, AsyncPattern = true)]
        IAsyncResult BeginOnMessageReceived(int infoType, double balance, double donatecost, AsyncCallback callback, object asyncState);

        void EndOnMessageReceived(IAsyncResult result);
    }

    [ServiceContract(Namespace = "http://nordenia/render", CallbackContract = typeof(ISubscribeServiceCallback))]
    public interface ISubscribeService
    {
        [OperationContract]
        void DoSubscribe(int userId, string loginId);

        /// <summary>心跳。</summary>
        [OperationContract]
        void CheckSubscribe(string loginId);
    }

    public class SubscribeServiceClient : DuplexAsyncClient<ISubscribeService>
    {
        public SubscribeServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName) { }

        public event EventHandler<AsyncCompletedEventArgs> DoSubscribeCompleted;
        public event EventHandler<AsyncCompletedEventArgs> CheckSubscribeCompleted;

        public void DoSubscribeAsync(int userId, string loginId)
        {
            // These operations are not one-way, so the worker waits for the server's reply, and a
            // fault reaches the handler as Error.
            RunAsync(() => { Channel.DoSubscribe(userId, loginId); return new object[0]; },
                e => { if (DoSubscribeCompleted != null) DoSubscribeCompleted(this, e); }, null);
        }

        public void CheckSubscribeAsync(string loginId)
        {
            // Each heartbeat is a separate async call with its own completion event.
            RunAsync(() => { Channel.CheckSubscribe(loginId); return new object[0]; },
                e => { if (CheckSubscribeCompleted != null) CheckSubscribeCompleted(this, e); }, null);
        }
    }
}
