/*
 * Defines one named extension attribute that belongs to a model through Modelid and to an article
 * through Articleid, is ordered by Sortid, and reaches its values as a list. Inside namespace
 * Solvofen.Model the simple name Attribute binds to this class ahead of System.Attribute imported
 * by using System, so code there that means the framework type must write System.Attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Solvofen.Model
{
    /// <summary>
    /// 模型属性表实体类
    /// </summary>
    public class Attribute
    {
        private int _id;
        private string _name;
        private int _sortid;
        private string _remark;
        private int _modelid;
        private int _articleid;
        [Key]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 属性名
        /// </summary> 
        [Display(Name = "属性名")]
        [Required]
        [StringLength(20)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 排序号
        /// </summary> 
        [Display(Name = "排序号")]
        [Required]
        public int Sortid
        {
            get { return _sortid; }
            set { _sortid = value; }
        }
        /// <summary>
        /// 扩展属性说明
        /// </summary> 
        [Display(Name = "扩展属性说明")]
        [StringLength(100)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 扩展属性关联模型ID
        /// </summary> 
        [Display(Name = "扩展属性关联模型ID")]
        [Required]
        public int Modelid
        {
            get { return _modelid; }
            set { _modelid = value; }
        }
        /// <summary>
        /// 扩展属性关联文章ID
        /// </summary> 
        [Display(Name = "扩展属性关联文章ID")]
        [Required]
        public int Articleid
        {
            get { return _articleid; }
            set { _articleid = value; }
        }
        /// <summary>
        /// Declared virtual so that a subclass, such as a lazy-loading proxy, can supply the list
        /// on first read; otherwise it stays null until assigned.
        /// </summary>
        public virtual IList<AttributeValue> AttributeValueList { get; set; }
    }
}
