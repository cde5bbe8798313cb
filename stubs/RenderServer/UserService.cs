// Stand-in for the render service's user server: accounts in RENDER_USER, SMS codes in RENDER_SMSCODE
// (the SMS gateway is not rebuilt: the code is stored and printed on the console).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using NORDENIA.Db.Dao.UserServiceReference;

namespace RenderServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UserService : IUserService
    {
        static readonly Random random = new Random();

        public static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
        }

        public RenderUser Login(string name, string password, int userKind, string localGuid, out int status, out string errorMessage, out string loginId, out string renderGuid, out Dictionary<string, string> serverSysConfig)
        {
            loginId = renderGuid = errorMessage = "";
            serverSysConfig = new Dictionary<string, string>();
            DataTable users = Db.Query("SELECT * FROM RENDER_USER WHERE User_Name=@p0", name);
            if (users.Rows.Count == 0)
            {
                status = 1;
                errorMessage = "用户不存在！";
                return null;
            }
            DataRow user = users.Rows[0];
            string savedGuid = user["User_Guid"] as string;
            if (password == null ? (string.IsNullOrEmpty(savedGuid) || savedGuid != localGuid) : Hash(password) != (string)user["User_Passwd"])
            {
                status = 2;
                errorMessage = password == null ? "保存的密码已失效，请重新输入密码！" : "密码错误！";
                return null;
            }
            if (password != null)
            {
                savedGuid = Guid.NewGuid().ToString();
                Db.Execute("UPDATE RENDER_USER SET User_Guid=@p0 WHERE User_Id=@p1", savedGuid, user["User_Id"]);
            }
            status = 0;
            renderGuid = savedGuid;
            loginId = Guid.NewGuid().ToString("N");
            foreach (DataRow row in Db.Query("SELECT Config_Key, Config_Value FROM RENDER_SYSCONFIG").Rows)
                serverSysConfig[(string)row[0]] = (string)row[1];
            return new RenderUser { User_Id = Convert.ToInt32(user["User_Id"]), User_Name = (string)user["User_Name"], User_KindId = Convert.ToInt32(user["User_KindId"]) };
        }

        static string Field(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) ? value.Trim() : "";
        }

        /// <summary>The code of the given type sent to phone matches, within 10 minutes; it is used up.</summary>
        static bool TakeCode(string phone, int type, string code)
        {
            return code != "" && Db.Execute("DELETE FROM RENDER_SMSCODE WHERE Sms_Phone=@p0 AND Sms_Type=@p1 AND Sms_Code=@p2 AND Sms_Time > NOW() - INTERVAL 10 MINUTE", phone, type, code) == 1;
        }

        public bool Register(Dictionary<string, string> fields, out string message)
        {
            string phone = Field(fields, "User_Phone"), passwd = fields["User_Passwd"];
            if (passwd != fields["TB_PassWdConFm"])
                message = "密码不相同！";
            else if (!DoValidatePhone(phone))
                message = "手机号码已注册！";
            else if (!TakeCode(phone, 1, Field(fields, "User_Code")))
                message = "验证码错误！";
            else
            {
                Db.Execute("INSERT INTO RENDER_USER (User_Name, User_Passwd, User_Phone, User_QQ, User_Email) VALUES (@p0, @p1, @p0, @p2, @p3)",
                    phone, Hash(passwd), Field(fields, "User_QQ"), Field(fields, "User_Email"));
                message = "注册成功！";
                return true;
            }
            return false;
        }

        public bool ResetPasswd(Dictionary<string, string> fields, out string message)
        {
            string phone = Field(fields, "User_Phone"), passwd = fields["User_Passwd"];
            if (passwd != fields["TB_PassWdConFm"])
                message = "密码不相同！";
            else if (DoValidatePhone(phone))
                message = "手机号码未注册！";
            else if (!TakeCode(phone, 2, Field(fields, "User_Code")))
                message = "验证码错误！";
            else
            {
                Db.Execute("UPDATE RENDER_USER SET User_Passwd=@p0, User_Guid=NULL WHERE User_Phone=@p1", Hash(passwd), phone);
                message = "";
                return true;
            }
            return false;
        }

        public bool DoValidatePhone(string phone)
        {
            return Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM RENDER_USER WHERE User_Phone=@p0", phone)) == 0;
        }

        public void DoSendMsmCode(string phone, int type)
        {
            string code;
            lock (random)
                code = random.Next(100000, 1000000).ToString();
            Db.Execute("REPLACE INTO RENDER_SMSCODE VALUES (@p0, @p1, @p2, NOW())", phone, type, code);
            Console.WriteLine("SMS to " + phone + " (type " + type + "): " + code);
        }
    }
}
