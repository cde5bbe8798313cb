/*
 * User account contract and client. Login, Register and ResetPasswd are blocking pass-throughs
 * that return every out value from the server's reply. Phone validation and sending the SMS code
 * run on a worker thread and raise completion events on the caller's context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace NORDENIA.Db.Dao.UserServiceReference
{
    [DataContract(Namespace = "http://nordenia/render")]
    public class RenderUser
    {
        /// <summary>
        /// User_KindId is the user kind the server returned; Login takes a userKind argument of the
        /// same sort.
        /// </summary>
        [DataMember] public int User_Id { get; set; }
        [DataMember] public string User_Name { get; set; }
        [DataMember] public int User_KindId { get; set; }
    }

    [ServiceContract(Namespace = "http://nordenia/render")]
    public interface IUserService
    {
        /// <summary>password 为 null 时按本机上次密码登录时得到的 localGuid 验证；status 0 为成功。</summary>
        [OperationContract]
        RenderUser Login(string name, string password, int userKind, string localGuid, out int status, out string errorMessage, out string loginId, out string renderGuid, out Dictionary<string, string> serverSysConfig);

        /// <summary>
        /// fields is sent as a whole dictionary; message holds the server's text for the user in
        /// either outcome.
        /// </summary>
        [OperationContract]
        bool Register(Dictionary<string, string> fields, out string message);

        [OperationContract]
        bool ResetPasswd(Dictionary<string, string> fields, out string message);

        /// <summary>true 表示手机号尚未注册。</summary>
        [OperationContract]
        bool DoValidatePhone(string phone);

        /// <summary>type 1 注册，2 重设密码。</summary>
        [OperationContract]
        void DoSendMsmCode(string phone, int type);
    }

    public class DoValidatePhoneCompletedEventArgs : ResultEventArgs
    {
        public DoValidatePhoneCompletedEventArgs(ResultEventArgs e) : base(e) { }
        public bool Result { get { return Get<bool>(0); } }
    }

    public class UserServiceClient : AsyncClient<IUserService>
    {
        public UserServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public event EventHandler<DoValidatePhoneCompletedEventArgs> DoValidatePhoneCompleted;
        public event EventHandler<AsyncCompletedEventArgs> DoSendMsmCodeCompleted;

        /// <summary>
        /// Blocks until the reply arrives, and all nine values come from that reply. A
        /// communication failure is thrown here rather than reported through status.
        /// </summary>
        public RenderUser Login(string name, string password, int userKind, string localGuid, out int status, out string errorMessage, out string loginId, out string renderGuid, out Dictionary<string, string> serverSysConfig)
        {
            // serverSysConfig is the server's configuration dictionary, handed back unchanged to
            // the caller.
            return Channel.Login(name, password, userKind, localGuid, out status, out errorMessage, out loginId, out renderGuid, out serverSysConfig);
        }

        public bool Register(Dictionary<string, string> fields, out string message)
        {
            return Channel.Register(fields, out message);
        }

        public bool ResetPasswd(Dictionary<string, string> fields, out string message)
        {
            return Channel.ResetPasswd(fields, out message);
        }

        public void DoValidatePhoneAsync(string phone)
        {
            // One-element array; DoValidatePhoneCompletedEventArgs reads index 0.
            RunAsync(() => new object[] { Channel.DoValidatePhone(phone) },
                e => { if (DoValidatePhoneCompleted != null) DoValidatePhoneCompleted(this, new DoValidatePhoneCompletedEventArgs(e)); }, null);
        }

        public void DoSendMsmCodeAsync(string phone, int type)
        {
            // The operation returns nothing, so handlers see only Error and Cancelled on the plain
            // args.
            RunAsync(() => { Channel.DoSendMsmCode(phone, type); return new object[0]; },
                e => { if (DoSendMsmCodeCompleted != null) DoSendMsmCodeCompleted(this, e); }, null);
        }
    }
}
