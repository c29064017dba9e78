/*
 * Entity for an exchanged website link: a required name of 20 characters and URL of 100, an
 * optional logo of 100 and remark of 1000, and integer state, sort number and home page display
 * setting. The integers are plain Int32 values, so this class enforces no particular meaning or
 * range for them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Solvofen.Model
{
    /// <summary>
    /// 链接传递
    /// </summary>
    public class Link
    {
        /// <summary>
        /// State, Sortid and ShowDefault carry [Required], but as non-nullable integers they always
        /// pass that check and are 0 when never set.
        /// </summary>
        [Key]
        public Int32 ID { get; set; }
        /// <summary>
        /// 网站名
        /// </summary>
        [Required]
        [Display(Name = "网站名")]
        [StringLength(20)]
        public String Name { get; set; }
        /// <summary>
        /// 网站Url
        /// </summary>
        [StringLength(100)]
        [Required]
        [Display(Name = "网站Url")]
        public String Url { get; set; }
        /// <summary>
        /// 网站Logo
        /// </summary>
        [StringLength(100)]
    [Display(Name = "网站Logo")]
        public String Logo { get; set; }
        /// <summary>
        /// 网站状态
        /// </summary>
    [Display(Name = "网站状态")]
        [Required]
        public Int32 State { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [Required]
        [Display(Name = "排序号")]
        public Int32 Sortid { get; set; }
        /// <summary>
        /// 是否在首页显示
        /// </summary>
        [Required]
        [Display(Name="是否在首页显示")]
        public Int32 ShowDefault { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        [StringLength(1000)]
    [Display(Name = "说明")]
        public String Remark { get; set; }
    }
}
