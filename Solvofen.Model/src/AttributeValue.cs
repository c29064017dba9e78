/*
 * Entity holding one extended attribute value for an article. The value is required text of up to
 * 3000 characters, linked to an article by Articleid and to an attribute definition through
 * Attributeid.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    /// <summary>
    /// 文章扩展属性
    /// </summary>
    public class AttributeValue
    {
        [Key]
        public Int32 ID { get; set; }
        /// <summary>
        /// 扩展属性值
        /// </summary>
        [Display(Name = "扩展属性值")]
        [StringLength(3000)]
        [Required]
        public String Value { get; set; }
        /// <summary>
        /// 文章ID
        /// </summary>
        [Required]
        [Display(Name = "文章ID")]
        public Int32 Articleid { get; set; }
        /// <summary>
        /// 扩展属性ID
        /// </summary>
        [Display(Name = "扩展属性ID")]
        public Int32 Attributeid { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework proxies can lazy-load the related attribute on first
        /// access. Articleid has no matching navigation property here and stays a bare number.
        /// </summary>
        public virtual Attribute Attribute { get; set; }
    }
}
