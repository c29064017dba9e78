using System.Data;
using System.Data.OleDb;

namespace Solvofen.DBUtility
{
    /// <summary>
    /// 旧版 Access 数据库访问（OleDb）
    /// </summary>
    public abstract class OleDbHelper
    {
        /// <summary>返回第一行第一列</summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>返回受影响的行数</summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>返回数据集</summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
        }

        static OleDbCommand PrepareCommand(OleDbConnection conn, CommandType cmdType, string cmdText, OleDbParameter[] commandParameters)
        {
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (commandParameters != null)
            {
                foreach (OleDbParameter p in commandParameters)
                {
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}
