/*
 * Tells whether the site can reach its database: the connection string named by
 * Config.SolvofenConn must exist, be non-empty and open.
 */
using System;
using System.Configuration;
using System.Data.Common;

namespace Solvofen.Common
{
    /// <summary>
    /// 安装状态
    /// </summary>
    public class Install
    {
        /// <summary>名为 Config.SolvofenConn 的连接字符串存在且能打开</summary>
        public bool CheckConn()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[Config.SolvofenConn];
            if (settings == null || string.IsNullOrEmpty(settings.ConnectionString)) return false;
            try
            {
                // The factory comes from the entry's providerName; an unknown provider or a failed
                // Open both land in the catch and give false.
                using (DbConnection conn = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
                {
                    conn.ConnectionString = settings.ConnectionString;
                    conn.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
