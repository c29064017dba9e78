/*
 * Runs SQL against the Access database through OleDb and returns a scalar, an affected-row count
 * or a filled DataSet. Each public method gets a connection from Connection, which refuses to
 * build one on Mono. PrepareCommand then opens it and builds the command with the given
 * parameters. Every call opens its own connection, and the using blocks close it when the call
 * returns or throws, so no connection outlives a call.
 */
using System;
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
            using (OleDbConnection conn = Connection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            {
                // Gives null when the query returns no rows, and DBNull.Value when the first cell
                // is a database null.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>返回受影响的行数</summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            using (OleDbConnection conn = Connection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>返回数据集</summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            using (OleDbConnection conn = Connection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                // Fill runs on the connection PrepareCommand already opened and leaves it open;
                // the enclosing using closes it.
                da.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 新建连接。Mono 没有实现 OleDb：它的 OleDbConnection 构造时抛出异常，而未构造完的对象在终结时再抛出，
        /// 使整个进程退出；因此在 Mono 上不构造它，直接抛出 PlatformNotSupportedException
        /// </summary>
        static OleDbConnection Connection(string connectionString)
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                throw new PlatformNotSupportedException("OleDb (Access) is not available on Mono");
            }
            return new OleDbConnection(connectionString);
        }

        static OleDbCommand PrepareCommand(OleDbConnection conn, CommandType cmdType, string cmdText, OleDbParameter[] commandParameters)
        {
            // The connection is opened before the command exists; if Open throws, the caller's
            // using still disposes it.
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (commandParameters != null)
            {
                // OleDb binds parameters by position, not by name, so the array order must match
                // the order of the ? marks in cmdText.
                foreach (OleDbParameter p in commandParameters)
                {
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}
