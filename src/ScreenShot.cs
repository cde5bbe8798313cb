/*
 * Fetches one screenshot stream of a given kind from the transfer service for an AbsScreenShot
 * owner. GetScreenShot builds a new client aimed at the owner's server and starts an async
 * request. The completion handler closes the client, keeps the result stream on success, marks the
 * fetch finished and calls Parent.FinishScreen. DisposeStream then closes the stream and clears
 * the flag so the same object can serve the next round.
 */
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao;
using System;
using NORDENIA.AppCore;
using System.ServiceModel;
using System.Windows.Forms;
using System.IO;
using TranferServiceReference = NORDENIA.Db.Dao.TranferServiceReference;
namespace NORDENIA.Client.UIManager
{
    //单张截图
    public class ScreenShot
    {
        /// <summary>
        /// Supplies ServerIp, MainIp and TaskName for the request and is told when it finishes.
        /// </summary>
        private AbsScreenShot Parent;
        private int Kind;
        /// <summary>
        /// Null until a fetch succeeds. It stays null after a failed fetch.
        /// </summary>
        public Stream stream;
        /// <summary>
        /// Set after success and after failure alike, so the owner can wait on it either way.
        /// </summary>
        public bool IsFinish = false;
        public ScreenShot(int kindid,AbsScreenShot p)
        {
            Kind = kindid;
            Parent = p;
        }

        public void DisposeStream()
        {
            try
            {
                if (stream != null)
                    stream.Close();
                stream = null;
                // Clearing the flag makes the next round wait for a new result instead of seeing
                // this one as done.
                IsFinish = false;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        public void GetScreenShot()
        {
            try
            {
                // A new client per request; the completion handler closes it.
                TranferServiceReference.TransferServiceClient TransClient = new TranferServiceReference.TransferServiceClient("TranferServiceEndPoint");
                VarTools.Instance.SetEndPointVia(TransClient.Endpoint,
                    0,
                    Parent.ServerIp, 1);
                // Sets the endpoint address from the owner's server IP and the router contract
                // name.
                TransClient.Endpoint.Address = new System.ServiceModel.EndpointAddress(AddressTools.GetServiceEndPointAddr(Enum.GetName(typeof(ConnTypeEnum), 1),
                    Parent.ServerIp, 1, "System.ServiceModel.Routing.ISimplexDatagramRouter"));
                TransClient.GetScreenShotStreamCompleted += new EventHandler<TranferServiceReference.GetScreenShotStreamCompletedEventArgs>(TransClient_GetScreenShotStreamCompleted);
                string[] cap = null;
                // Only users of kind 1 send the caption strings; everyone else sends null.
                if (AppConfig.CurrentUser.User_KindId == 1)
                    cap = new string[] { "帧", "frame" };
                TransClient.GetScreenShotStreamAsync(Parent.MainIp, Kind, Parent.TaskName, cap);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
        }

        void TransClient_GetScreenShotStreamCompleted(object sender, TranferServiceReference.GetScreenShotStreamCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                VarTools.Instance.CloseProxy(sender as ICommunicationObject);
                this.stream = e.Result;
            }
            else
            {
                VarTools.Instance.CloseProxyByException(e.Error, sender as ICommunicationObject);
            }
            // Marking the fetch finished before notifying means that by the time the owner checks
            // both fetches, this one already counts as done.
            IsFinish = true;
            Parent.FinishScreen();
        }
    }
}
