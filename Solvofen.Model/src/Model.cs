/*
 * Describes one content model: a named, ordered definition with a type, system and article flags,
 * an availability state, and the list of Attribute records it owns. Properties pass through to
 * private fields and carry DataAnnotations limits. AttributeCount is stored as its own value, and
 * nothing in this class keeps it equal to the number of items in AttributeList, so code that adds
 * or removes attributes has to update both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Solvofen.Model
{
    /// <summary>
    /// 模型表实体类
    /// </summary>
    public class Model
    {
        private int _id;
        private string _name;
        private int _sortid;
        private string _type;
        /// <summary>
        /// IsBase and IsArticle are bools and State is an int, so [Required] on them always passes,
        /// and a new Model starts as false, false and 0.
        /// </summary>
        private bool _isbase;
        private bool _isarticle;
        private int _state;
        private string _remark;
        private int _attributecount;
        [Key]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 模型名
        /// </summary> 
        [Display(Name = "模型名")]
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
        /// 模型类型
        /// </summary> 
        [Display(Name = "模型类型")]
        [StringLength(20)]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 是否系统模型
        /// </summary> 
        [Display(Name = "是否系统模型")]
        [Required]
        public bool IsBase
        {
            get { return _isbase; }
            set { _isbase = value; }
        }
        /// <summary>
        /// 是否文章模型
        /// </summary> 
        [Display(Name = "是否文章模型")]
        [Required]
        public bool IsArticle
        {
            get { return _isarticle; }
            set { _isarticle = value; }
        }
        /// <summary>
        /// 是否可用
        /// </summary> 
        [Display(Name = "是否可用")]
        [Required]
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 模型说明
        /// </summary> 
        [Display(Name = "模型说明")]
        [StringLength(100)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 属性数
        /// </summary> 
        [Display(Name = "属性数")]
        [Required]
        public int AttributeCount
        {
            get { return _attributecount; }
            set { _attributecount = value; }
        }
        /// <summary>
        /// Attribute here binds to Solvofen.Model.Attribute, not System.Attribute, because this
        /// code sits inside that namespace. The property is virtual so that a subclass, such as a
        /// lazy-loading proxy, can fill the list; otherwise it stays null until set.
        /// </summary>
        public virtual IList<Attribute> AttributeList { get; set; }
    }
}
