/*
 * Entity for a tag: a required name of up to 100 characters, the time it was last updated, and a
 * count labelled as its number of uses.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    /// <summary>
    /// TAG标签
    /// </summary>
    public class Tag
    {
        /// <summary>
        /// Updatetime is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
        /// than null.
        /// </summary>
        [Key]
        public Int32 ID { get; set; }
        /// <summary>
        /// Tag
        /// </summary>
        [StringLength(100)]
        [Required]
        [Display(Name = "Tag")]
        public String Name { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [Required]
        [Display(Name = "更新时间")]
        public DateTime Updatetime { get; set; }
        /// <summary>
        /// 使用次数
        /// </summary>
        [Required]
        [Display(Name = "使用次数")]
        public Int32 Clicks { get; set; }
    }
}
