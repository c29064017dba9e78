/*
 * Backs up and restores the Access database by copying its file within App_Data. DatabaseFile
 * reads the file path from the Access connection string. Both public methods report success or the
 * exception message as text instead of throwing.
 */
using System;
using System.Data.Common;
using System.IO;

namespace Solvofen.Common
{
    /// <summary>
    /// 旧版 Access 数据库的备份与恢复（/App_Data/*.bak）
    /// </summary>
    public class DataHelper
    {
        /// <summary>数据库文件的物理路径</summary>
        static string DatabaseFile()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = Solvofen.DBUtility.Conn.ConnectionStringACCESS };
            // A connection string without Data Source gives "", so the copy throws and the caller
            // reports failure.
            string source = builder.ContainsKey("Data Source") ? builder["Data Source"].ToString() : "";
            return source.Replace("|DataDirectory|", Paths.Map("/App_Data/"));
        }

        /// <summary>备份数据库</summary>
        public string BackUp()
        {
            try
            {
                string name = DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
                // The name is timestamped to the second and the copy does not overwrite, so a
                // second backup within the same second fails.
                File.Copy(DatabaseFile(), Paths.Map("/App_Data/" + name));
                return "备份成功：" + name;
            }
            catch (Exception ex)
            {
                return "备份失败：" + ex.Message;
            }
        }

        /// <summary>从 /App_Data/fileName 恢复数据库</summary>
        public string RecoverUp(string fileName)
        {
            try
            {
                // Only the file-name part of fileName is used, so x/a.bak reads /App_Data/a.bak;
                // the live database file is overwritten.
                File.Copy(Paths.Map("/App_Data/" + Path.GetFileName(fileName)), DatabaseFile(), true);
                return "恢复成功";
            }
            catch (Exception ex)
            {
                return "恢复失败：" + ex.Message;
            }
        }
    }
}
