using System.Configuration;

namespace Solvofen.Common
{
    /// <summary>
    /// 系统常量与运行时状态
    /// </summary>
    public static class Config
    {
        /// <summary>产品名称</summary>
        public const string Systemname = "Solvofen";
        /// <summary>产品版本</summary>
        public const string Version = "1.0";
        /// <summary>产品标识，随系统消息请求发送</summary>
        public const string Sign = "solvofen";
        /// <summary>web.config 中数据库连接字符串的名称</summary>
        public const string SolvofenConn = "SolvofenConn";
        /// <summary>登录后台用户在Session中的键</summary>
        public const string Sessionname = "SolvofenAdmin";
        /// <summary>安装页面</summary>
        public const string InstallUrl = "~/kzcms/install/default.aspx";
        /// <summary>伪静态规则文件</summary>
        public const string RewriteUrl = "~/App_Data/rewrite.xml";
        /// <summary>伪静态规则的缓存键</summary>
        public const string RewritecacheKey = "SolvofenRewrite";

        /// <summary>系统消息接口：{0}网站名 {1}网址 {2}版本 {3}标识 {4}产品名</summary>
        public static string AuthUrl { get { return ConfigurationManager.AppSettings["AuthUrl"] ?? ""; } }
        /// <summary>错误日志接口</summary>
        public static string LogUrl { get { return ConfigurationManager.AppSettings["LogUrl"] ?? ""; } }

        /// <summary>是否已安装</summary>
        public static bool Install;
        /// <summary>系统消息</summary>
        public static string SystemMsg = "";
        /// <summary>是否已获取系统消息</summary>
        public static bool GetMsg;
        /// <summary>安装时已检测可写的路径</summary>
        public static string InstallWriteable = "";
        /// <summary>安装时检测通过的路径数</summary>
        public static int WriteableNum;
    }
}
