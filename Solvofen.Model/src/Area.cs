/*
 * Code-first entity for a region: a required name of at most 20 characters, an optional English
 * short name stored in Filename, and a required sort number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Solvofen.Model
{
    /// <summary>
    /// 地区
    /// </summary>
    public class Area
    {
        /// <summary>
        /// An Int32 key, so by Entity Framework convention the database generates the ID when a row
        /// is inserted.
        /// </summary>
        [Key]
        public Int32 ID { get; set; }
        /// <summary>
        /// 地区名
        /// </summary>
        [Display(Name = "地区名")]
        [StringLength(20)]
        [Required]
        public String Name { get; set; }
        /// <summary>
        /// 英文简写
        /// </summary>
        [Display(Name = "英文简写")]
        [StringLength(100)]
        public String Filename { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [Required]
        [Display(Name = "排序号")]
        public Int32 Sortid { get; set; }
    }
}
