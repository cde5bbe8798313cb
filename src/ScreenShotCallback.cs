/*
 * A single shared instance takes two screenshots of a server task, kinds 1 and 2, and shows them
 * side by side. GetScreenShot opens a wait display, sets Screening and starts both fetches. Each
 * ScreenShot calls FinishScreen when its request completes. Only the call that finds both finished
 * ends the wait, builds the images, opens a ScreenView and releases both streams. Screening makes
 * new requests return at once while a round is running.
 */
using NORDENIA.ConfigTools;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace NORDENIA.Client.UIManager
{
    public class ScreenShotCallback:AbsScreenShot
    {
        /// <summary>
        /// Created eagerly. The protected constructor keeps other code from making more.
        /// </summary>
        private static ScreenShotCallback instance = new ScreenShotCallback();

        public static ScreenShotCallback Instance
        {
            get { return instance; }
        }
        /// <summary>
        /// Serializes FinishScreen, since the two fetch completions can arrive at the same time.
        /// </summary>
        private static object syncRoot = new object();
        private static bool Screening = false;
        /// <summary>
        /// Created on first use and reused for every later round.
        /// </summary>
        private ScreenShot RenderScreen;
        private ScreenShot ProcesssScreen;
        private WaitTools wt = new WaitTools(null);
        private object sysObj = new object();
        protected ScreenShotCallback() { }

        public void SetScreenInfo(string serverip, string taskname)
        {
            // Stores the server and task in base-class members before a round starts.
            Server_Ip = serverip;
            Task_Name = taskname;
        }

        //截屏
        public void GetScreenShot()
        {
            // A second request during a running round is ignored rather than queued.
            if (Screening)
                return;
            try
            {
                //等待截屏-开始
                wt.BeginWait(new Action(()=>
                {
                    //是否正在截屏
                    Screening = true;
                    if (RenderScreen == null)
                        RenderScreen = new ScreenShot(1, this);
                    if (ProcesssScreen == null)
                        ProcesssScreen = new ScreenShot(2, this);
                    // Both requests are started without waiting. Either one may finish first.
                    RenderScreen.GetScreenShot();
                    ProcesssScreen.GetScreenShot();
                }));
            }
            catch (Exception ex)
            {

                LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
        }

        public override void FinishScreen()
        {
            lock (syncRoot)
            {
                try
                {
                    // The first completion finds only its own flag set and returns. The second
                    // finds both set and shows the result.
                    if (RenderScreen.IsFinish && ProcesssScreen.IsFinish)
                    {
                        // Only a round started by GetScreenShot goes on to end the wait and show a
                        // window.
                        if (!Screening)
                            return;
                        //等待截屏-结束
                        wt.EndWait(null);
                        Screening = false;
                        //显示
                        Image img1 = null;
                        // A failed fetch leaves its stream null, and the window then shows only
                        // the other image. The images are copied, since the streams are closed
                        // below while the window still paints them.
                        if (RenderScreen.stream != null)
                            using (Image shot = Image.FromStream(RenderScreen.stream))
                                img1 = new Bitmap(shot);
                        Image img2 = null;
                        if (ProcesssScreen.stream != null)
                            using (Image shot = Image.FromStream(ProcesssScreen.stream))
                                img2 = new Bitmap(shot);
                        ScreenView sv = new ScreenView(img1, img2);
                        sv.Show();
                        //释放流
                        RenderScreen.DisposeStream();
                        ProcesssScreen.DisposeStream();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.WriteLog(e.Message, e);
                    // Streams are released on error too, so the next round does not reuse stale
                    // data.
                    RenderScreen.DisposeStream();
                    ProcesssScreen.DisposeStream();
                }
            }
        }
    }
}
