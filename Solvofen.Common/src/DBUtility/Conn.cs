using System.Configuration;

namespace Solvofen.DBUtility
{
    /// <summary>
    /// 旧版 Access 数据库的连接字符串（web.config 的 connectionStrings 中名为 ConnectionStringACCESS 的项）
    /// </summary>
    public class Conn
    {
        public static string ConnectionStringACCESS
        {
            get
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionStringACCESS"];
                return settings == null ? "" : settings.ConnectionString;
            }
        }
    }
}
