/*
 * Abstract base for screen captures: it keeps the task's server address, the render host and the
 * task name, and subclasses implement FinishScreen.
 */
namespace NORDENIA.Client.UIManager
{
    /// <summary>截屏的共同信息：任务所在服务器、渲染主机和任务名。</summary>
    public abstract class AbsScreenShot : IScreenShot
    {
        /// <summary>
        /// Protected backing fields, so subclasses can use them without the properties.
        /// </summary>
        protected string Server_Ip;
        protected string Task_Name;

        public string ServerIp
        {
            get { return Server_Ip; }
            set { Server_Ip = value; }
        }

        public string MainIp { get; set; }

        public string TaskName
        {
            get { return Task_Name; }
            set { Task_Name = value; }
        }

        public abstract void FinishScreen();
    }
}
