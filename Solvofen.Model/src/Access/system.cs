namespace Solvofen.Model
{
    /// <summary>
    /// 旧版系统信息与运行状态
    /// </summary>
    public static class system
    {
        /// <summary>产品版本</summary>
        public static string Version = "1.0";
        /// <summary>产品标识</summary>
        public static string Sign = "solvofen";
        /// <summary>产品名称</summary>
        public static string Sitename = "Solvofen";
        /// <summary>产品网址</summary>
        public static string Siteurl = "http://www.cms-vendor.example/";
        /// <summary>本站域名（启动时记录）</summary>
        public static string Url = "";
        /// <summary>授权服务返回的信息</summary>
        public static string Err = "";
        /// <summary>是否已启动</summary>
        public static bool Start;
    }
}
