/*
 * Settings access. Each read opens the ini file next to the executable and reads a key from its
 * SERVER section, so values are read again on every use. UserId and UserName are plain static
 * fields.
 */
using System;

namespace NORDENIA.ConfigTools
{
    /// <summary>程序目录下配置文件 ConfigFile 的 SERVER 节，及登录后的本机信息。</summary>
    public class AppMainConfig
    {
        public const string ConfigFile = "NORDENIA.ini";

        public static int UserId;

        public static string UserName;

        public static string GetConfigStr(string key)
        {
            return new IniFiles(AppDomain.CurrentDomain.BaseDirectory + ConfigFile).IniReadvalue("SERVER", key);
        }

        /// <summary>每页记录数，配置项 PAGE_SIZE。</summary>
        public static int defaultPagesize
        {
            // A missing PAGE_SIZE reads as "", and like any non-numeric value, Convert.ToInt32
            // throws FormatException on it.
            get { return Convert.ToInt32(GetConfigStr("PAGE_SIZE")); }
        }

        /// <summary>服务器在密码登录时发给本机的标识，存于配置项 LOCALGUID，保存密码登录时出示。</summary>
        public static Guid LocalGuid
        {
            get
            {
                Guid guid;
                // A missing or malformed value reads as Guid.Empty.
                return Guid.TryParse(GetConfigStr("LOCALGUID"), out guid) ? guid : Guid.Empty;
            }
            set
            {
                new IniFiles(AppDomain.CurrentDomain.BaseDirectory + ConfigFile).IniWritevalue("SERVER", "LOCALGUID", value.ToString());
            }
        }
    }
}
