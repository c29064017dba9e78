/*
 * Describes one content record, an article or a product depending on Type, with its rules set by
 * data annotations: Required and StringLength bounds on the fields, and Display names for forms.
 * The Validate method adds one rule that depends on Type. Adminid and Channelid hold the keys of
 * the records reached through the Admin and Channel properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    public class Article : IValidatableObject {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Required rejects a null title and, by default, an empty or whitespace-only one;
        /// StringLength caps it at 100 characters.
        /// </summary>
        [Display(Name = "文章标题"), StringLength(100), Required]
        public string Title { get; set; }
        /// <summary>
        /// StringLength lets null through, so optional text fields like this one may be left unset.
        /// </summary>
        [Display(Name = "英文简写"),StringLength(100)]
        public string Filename { get; set; }
        [Display(Name = "文章内容"), Required]
        public string Content { get; set; }
        [Display(Name = "文章类型"), Required, StringLength(100)]
        public string Type { get; set; }
        [Display(Name = "图片"), StringLength(100)]
        public string Img { get; set; }
        [Display(Name = "外部链接"), StringLength(100)]
        public string Url { get; set;}
        /// <summary>
        /// Required cannot fail on a value type: an unset DateTime or int keeps its default value
        /// and still passes, so these rules add no check.
        /// </summary>
        [Display(Name = "添加时间"), Required]
        public DateTime Addtime { get; set; }
        [Display(Name = "修改时间"), Required]
        public DateTime Updatetime { get; set; }
        [Display(Name = "计划发布时间"), Required]
        public DateTime Tasktime { get; set; }
        [Display(Name = "点击数"), Required]
        public int Clicks { get; set; }
        [Display(Name = "录入者ID"), Required]
        public int Adminid { get; set; }
        public virtual Admin Admin { get; set; }
        [Display(Name = "地区ID"), Required]
        public int Areaid { get; set; }
        [Display(Name = "专题ID"), Required]
        public int Specialid { get; set; }
        [Display(Name = "状态"), Required]
        public int State { get; set; }
        [Display(Name = "是否置顶"), Required]
        public int IsTop { get; set; }

        //Seo专用
        [Display(Name = "Seo站点标题"), StringLength(100)]
        public string SeoTitle { get; set; }
        [Display(Name = "Seo站点关键词"), StringLength(100)]
        public string SeoKeywords { get; set; }
        [Display(Name = "Seo站点描述"), StringLength(500)]
        public string SeoDescription { get; set; }
        [Display(Name = "文章模版"), StringLength(100)]
        public string PageTheme { get; set; }
        [Display(Name = "支持数"), Required]
        public int Digg { get; set; }
        [Display(Name = "反对数"), Required]
        public int Bury { get; set; }
        [Display(Name = "来源名称"), StringLength(100)]
        public string FromWhere { get; set; }
        [Display(Name = "来源Url"), StringLength(100)]
        public string FromUrl { get; set; }
        //自定义属性
        [Display(Name = "摘要"), StringLength(1000)]
        public string Summary { get; set; }
        [Display(Name = "市场价格"), Required]
        public float CostPrice { get; set; }
        [Display(Name = "销售价格"), Required]
        public float Price { get; set; }
        [Display(Name = "库存"), Required]
        public int Quantity { get; set; }
        [Display(Name = "商品单位"), StringLength(20)]
        public string Unit { get; set; }
        [Display(Name = "所属栏目ID"), Required]
        public int Channelid { get; set; }
        public virtual Channel Channel { get; set; }
        [Display(Name = "所属模型ID"), Required]
        public int Modelid { get; set; }
        public virtual IList<AttributeValue> AttributeValueList { get; set; }
        public virtual IList<Attach> AttachList { get; set; }
        //自定义属性

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) {
            // A null Type goes to default, so nothing is checked; only Type 文章 gets a rule. For
            // example, Type 文章 with Digg -1 yields one error tied to Digg, while Digg 0 yields
            // none.
            switch (this.Type) {
                case "文章":
                    if (this.Digg < 0)
                        yield return new ValidationResult("支持数不能为负数", new[] { "Digg" });
                    break;
                // Products and all other types yield nothing, so the returned sequence is empty.
                case "产品":
                    break;
                default:
                    break;
            }
        }
    }
}
