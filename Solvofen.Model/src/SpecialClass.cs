/*
 * Defines a category of special topics with a display name, a short English name, a list template,
 * a remark and a sort number. Name and ListTheme are required, each up to 20 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    public class SpecialClass {
        [Key]
        public int ID { get; set; }
        [Display(Name = "专题分类名"), StringLength(20), Required]
        public string Name { get; set; }
        [Display(Name = "英文简写"), StringLength(100)]
        public string Filename { get; set; }
        [Display(Name = "专题模版"), StringLength(20), Required]
        public string ListTheme { get; set; }
        [Display(Name = "专题说明"), StringLength(100)]
        public string Remark { get; set; }
        [Display(Name = "排序号"), Required]
        public int Sortid { get; set; }
    }
}
