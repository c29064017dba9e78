using System;

namespace Solvofen.Model
{
    /// <summary>
    /// 网站配置（旧版 Access 表 k_config）
    /// </summary>
    public class config
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 网站名称
        /// </summary>
        public string Sitename { get; set; }
        /// <summary>
        /// 网站地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 备案号
        /// </summary>
        public string Icp { get; set; }
        /// <summary>
        /// 统计代码
        /// </summary>
        public string StatScript { get; set; }
        /// <summary>
        /// SEO标题
        /// </summary>
        public string SeoTitle { get; set; }
        /// <summary>
        /// SEO关键词
        /// </summary>
        public string SeoKeywords { get; set; }
        /// <summary>
        /// SEO描述
        /// </summary>
        public string SeoDescription { get; set; }
        /// <summary>
        /// 关闭表单（1关闭）
        /// </summary>
        public int? FormClose { get; set; }
        /// <summary>
        /// 伪静态方式
        /// </summary>
        public int? UrlRewrite { get; set; }
        /// <summary>
        /// 版权信息（可用 ${url} ${sitename} ${icp} ${statscript}）
        /// </summary>
        public string Copyright { get; set; }
        /// <summary>
        /// 语言
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// 缩略图高
        /// </summary>
        public int? ThumbsHeight { get; set; }
        /// <summary>
        /// 缩略图宽
        /// </summary>
        public int? ThumbsWidth { get; set; }
        /// <summary>
        /// 图片最大高
        /// </summary>
        public int? MaxHeight { get; set; }
        /// <summary>
        /// 图片最大宽
        /// </summary>
        public int? MaxWidth { get; set; }
        /// <summary>
        /// 首页模板文件
        /// </summary>
        public string DefaultFile { get; set; }
        /// <summary>
        /// 关闭缓存（1关闭）
        /// </summary>
        public int? CacheClose { get; set; }
    }
}
