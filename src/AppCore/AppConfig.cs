/*
 * Static state for the signed-in session plus small shared types. AppConfig holds the current
 * user, derives UserId and UserName from it, and builds objects by type name through reflection.
 * The other types are plain holders for list items and compression jobs.
 */
using System;
using System.Linq;
using NORDENIA.ConfigTools;
using NORDENIA.Db.Dao.UserServiceReference;

namespace NORDENIA.AppCore
{
    /// <summary>当前登录用户和本次运行的共享值。</summary>
    public class AppConfig
    {
        public static RenderUser CurrentUser;

        public static string LoginId;

        /// <summary>启动时要渲染的任务："目录 任务名"。</summary>
        public static string AutoRendFile;

        /// <summary>
        /// Read through CurrentUser, so this is 0 and UserName is "" while CurrentUser is null;
        /// ServerTools sends this id with its calls.
        /// </summary>
        public static int UserId
        {
            get { return CurrentUser == null ? 0 : CurrentUser.User_Id; }
        }

        public static string UserName
        {
            get { return CurrentUser == null ? "" : CurrentUser.User_Name; }
        }

        /// <summary>按类型全名创建对象，找不到类型或构造失败时返回 null。</summary>
        public static object CreateByClassName(string typeName, object[] args)
        {
            try
            {
                // Searches every assembly already loaded into the current domain and takes the
                // first one that resolves the full name, so a type in an assembly that is not yet
                // loaded is not found.
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
                // Activator picks a constructor matching args; if none matches, it throws and the
                // catch returns null.
                return type == null ? null : Activator.CreateInstance(type, args);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return null;
            }
        }
    }

    /// <summary>插件窗体。</summary>
    public interface BasePlugin
    {
        string GetPluginClassName();
    }

    /// <summary>下拉框项：显示 name，ID 为值。</summary>
    public class ListItemData
    {
        public ListItemData(string id, string name)
        {
            ID = id;
            Name = name;
        }

        public string ID { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>压缩中的任务目录。</summary>
    public class CompressInfo
    {
        public string file_path;
        public string zipfile_name;
        public int userfile_id;
        public bool finishflag;
        public string server_ip;
    }
}
