/*
 * Duplex contract through which the client asks for render notifications. GetNotifyInfo is
 * one-way, and any reply comes back through the callback instance given to the proxy.
 * NotifyServiceClient derives straight from DuplexClientBase, so its call only sends the message
 * and raises no completion event.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace NORDENIA.Db.Dao.NotifyServiceReference
{
    [DataContract(Namespace = "http://nordenia/render")]
    public class RenderNotify
    {
        /// <summary>8 开始渲染，16 渲染完成。</summary>
        [DataMember] public int Notify_StatId { get; set; }
        [DataMember] public string Notify_JobName { get; set; }
    }

    public interface INotifyServiceCallback
    {
        /// <summary>
        /// One-way callbacks: the server does not wait for the client's handler to finish.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ReplyNotifyInfo(RenderNotify[] notifylist);

        [OperationContract(IsOneWay = true)]
        void CloseCallBack();
    }

    [ServiceContract(Namespace = "http://nordenia/render", CallbackContract = typeof(INotifyServiceCallback))]
    public interface INotifyService
    {
        /// <summary>有新通知时回调 ReplyNotifyInfo，随后 CloseCallBack。</summary>
        [OperationContract(IsOneWay = true)]
        void GetNotifyInfo(int userId);
    }

    public class NotifyServiceClient : DuplexClientBase<INotifyService>
    {
        public NotifyServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName) { }

        public void GetNotifyInfo(int userId)
        {
            // Being one-way, this returns once the request is sent; the notifications arrive later
            // on the callback.
            Channel.GetNotifyInfo(userId);
        }
    }
}
