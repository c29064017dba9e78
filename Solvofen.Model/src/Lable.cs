/*
 * Entity for a text replacement label: a name and a type of at most 20 characters each,
 * replacement content of up to 5000 characters, and an optional remark of up to 500.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Solvofen.Model
{
    /// <summary>
    /// 标签替换
    /// </summary>
    public class Lable
    {
        /// <summary>
        /// Name, Type and Content are required, so a label with null or blank content fails
        /// validation. Only Remark may be left empty.
        /// </summary>
        [Key]
        public Int32 ID { get; set; }
        /// <summary>
        /// 标签名
        /// </summary>
    [Required]
        [Display(Name = "标签名")]
        [StringLength(20)]
        public String Name { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [Required]
        [Display(Name = "类型")]
        [StringLength(20)]
        public String Type { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        [Required]
        [StringLength(5000)]
        [Display(Name = "内容")]
        public String Content { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [StringLength(500)]
    [Display(Name = "备注")]
        public String Remark { get; set; }
    }
}
