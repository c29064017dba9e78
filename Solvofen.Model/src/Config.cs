using System;
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    /// <summary>
    /// 站点信息
    /// </summary>
    public class Config
    {
        /// <summary>
        /// [Required] on the Int32 members below never fails validation, because a non-nullable
        /// integer always has a value, and an unset option is saved as 0. The required strings
        /// reject null, empty or whitespace-only text. So Sitename, SeoTitle, SeoKeywords,
        /// SeoDescription, Icp and Theme must all be filled in before saving.
        /// </summary>
        [Key]
        public Int32 ID { get; set; }
        /// <summary>
        /// 站点名
        /// </summary>
        [Required]
        [StringLength(50)]
        [Display(Name = "站点名")]
        public String Sitename { get; set; }
        /// <summary>
        /// 站点地址
        /// </summary>
        [Display(Name = "站点地址")]
        [StringLength(50)]
        public String Url { get; set; }
        /// <summary>
        /// Seo站点标题
        /// </summary>
        [StringLength(100)]
    [Required]
        [Display(Name = "Seo站点标题")]
        public String SeoTitle { get; set; }
        /// <summary>
        /// Seo站点关键词
        /// </summary>
    [Display(Name = "Seo站点关键词")]
        [StringLength(200)]
        [Required]
        public String SeoKeywords { get; set; }
        /// <summary>
        /// Seo站点描述
        /// </summary>
        [StringLength(1000)]
    [Required]
        [Display(Name = "Seo站点描述")]
        public String SeoDescription { get; set; }
        /// <summary>
        /// 备案号
        /// </summary>
        [Required]
        [Display(Name = "备案号")]
        [StringLength(20)]
        public String Icp { get; set; }
        /// <summary>
        /// 统计代码
        /// </summary>
        [StringLength(200)]
    [Display(Name = "统计代码")]
        public String StatScript { get; set; }
        /// <summary>
        /// 版权声明
        /// </summary>
    [Display(Name = "版权声明")]
        [StringLength(1000)]
        public String Copyright { get; set; }
        /// <summary>
        /// 主题名
        /// </summary>
        [StringLength(100)]
        [Required]
        [Display(Name = "主题名")]
        public String Theme { get; set; }
        /// <summary>
        /// 是否开放留言
        /// </summary>
        [Display(Name = "是否开放留言")]
        [Required]
        public Int32 OpenFeedback { get; set; }
        /// <summary>
        /// 是否需要审核留言
        /// </summary>
        [Required]
        [Display(Name = "是否需要审核留言")]
        public Int32 CheckFeedback { get; set; }
        /// <summary>
        /// 缓存时间（分钟）
        /// </summary>
        [Required]
        [Display(Name = "缓存时间（分钟）")]
        public Int32 CacheTime { get; set; }
        /// <summary>
        /// 网站地图更新频率（分钟）
        /// </summary>
    [Display(Name = "网站地图更新频率（分钟）")]
        [Required]
        public Int32 SitemapTime { get; set; }
        /// <summary>
        /// 后台管理验证码
        /// </summary>
        [Required]
        [Display(Name = "后台管理验证码")]
        public Int32 CodeAdmin { get; set; }
        /// <summary>
        /// 留言验证码
        /// </summary>
        [Required]
        [Display(Name = "留言验证码")]
        public Int32 CodeFeedback { get; set; }
        /// <summary>
        /// 生成首页文件名
        /// </summary>
        [Required]
        [Display(Name = "生成首页文件名")]
        public Int32 DefaultHtml { get; set; }
        /// <summary>
        /// 站点文件夹
        /// </summary>
        [Display(Name = "站点文件夹")]
        [StringLength(50)]
        public String Folder { get; set; }
        /// <summary>
        /// Url重写模式
        /// </summary>
        [Required]
        [Display(Name = "Url重写模式", Description = "0自定义，1aspx后缀，2目录式")]
        public Int32 RewriteType { get; set; }
    }
}
