/*
 * Builds net.tcp service addresses from the SERVER_IP, SERVER_PORT and FILE_PORT values that
 * AppMainConfig reads. Every property reads the configuration again each time it is accessed, so a
 * changed value is picked up on the next call.
 */
using System;
using NORDENIA.ConfigTools;

namespace NORDENIA.Db.Dao
{
    /// <summary>连接方式：Direct 直连服务，Router 经服务器的路由（地址为 Router/合约名）。</summary>
    public enum ConnTypeEnum
    {
        Direct = 0,
        Router = 1
    }

    /// <summary>
    /// 服务地址：服务器地址取自配置文件 SERVER 节的 SERVER_IP；端口种类 1 为服务的配置端口，
    /// 2 为文件端口 FILE_PORT。
    /// </summary>
    public class AddressTools
    {
        public static string Server_Main_Ip
        {
            get { return AppMainConfig.GetConfigStr("SERVER_IP"); }
        }

        public static int File_Port
        {
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
            // is not a number.
            get { return Convert.ToInt32(AppMainConfig.GetConfigStr("FILE_PORT")); }
        }

        public static int Main_Port
        {
            get { return Convert.ToInt32(AppMainConfig.GetConfigStr("SERVER_PORT")); }
        }

        public static string GetServiceEndPointAddr(string connTypeName, string ip, int portKind, string contractName)
        {
            // Any portKind other than 2 uses the main service port.
            int port = portKind == 2 ? File_Port : Main_Port;
            // This compares against the enum's name text, so connTypeName must be exactly "Router"
            // to get the Router/ prefix.
            string route = connTypeName == ConnTypeEnum.Router.ToString() ? "Router/" : "";
            return "net.tcp://" + ip + ":" + port + "/" + route + contractName;
        }
    }

    /// <summary>客服链接，配置文件 SERVER 节 CRM_QQ，没有时为 ""。</summary>
    public class CrmQQConfig
    {
        public static string CrmQQ
        {
            get { return AppMainConfig.GetConfigStr("CRM_QQ"); }
        }
    }
}

namespace NORDENIA.AliYunService
{
    public class YunFileDao
    {
        /// <summary>文件服务的内网与外网接入点。</summary>
        public enum EndPointType
        {
            InnerPoint,
            OutPoint
        }
    }
}
