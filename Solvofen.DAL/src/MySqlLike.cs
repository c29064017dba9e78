/*
 * Registers an EF6 command interceptor that rewrites LIKE clauses before any query, reader or
 * scalar command runs.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace Solvofen.DAL
{
    /// <summary>
    /// 数据库配置：MySql.Data.Entity 6.9.5 把 Contains/StartsWith/EndsWith 的参数名当作字面量写进 LIKE
    /// （LIKE '%p__linq__0%'），这里改回用参数值：LIKE CONCAT('%', @p__linq__0, '%')
    /// </summary>
    public class SolvofenDbConfiguration : DbConfiguration
    {
        public SolvofenDbConfiguration()
        {
            AddInterceptor(new MySqlLikeInterceptor());
        }
    }

    /// <summary>
    /// 改写命令中的 LIKE 参数
    /// </summary>
    public class MySqlLikeInterceptor : IDbCommandInterceptor
    {
        /// <summary>
        /// Captures an optional leading %, the parameter name, and an optional trailing %.
        /// </summary>
        static readonly Regex LikeParameter = new Regex(@"LIKE '(%?)(p__linq__\d+)(%?)'");

        static void Fix(DbCommand command)
        {
            // A StartsWith clause LIKE 'p__linq__1%' becomes LIKE CONCAT('', @p__linq__1, '%'), so
            // the parameter value is used instead of its name.
            command.CommandText = LikeParameter.Replace(command.CommandText, "LIKE CONCAT('$1', @$2, '$3')");
        }

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { Fix(command); }
        /// <summary>
        /// Only the Executing hooks rewrite; the Executed ones are empty because the SQL has
        /// already run by then.
        /// </summary>
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { Fix(command); }
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { Fix(command); }
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
    }
}
