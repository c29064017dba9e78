/*
 * Describes one attachment record: a file location, its type, extension and optional title, tied
 * to an owner through ArticleID. Each property is a bare pass-through to a private field, and
 * validation is left to the DataAnnotations attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace Solvofen.Model
{
    /// <summary>
    /// 附件表实体类
    /// </summary>
    public class Attach
    {
        private int _id;
        private string _url;
        private string _type;
        private string _ext;
        private string _title;
        private int _articleid;
        [Key]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 附件地址
        /// </summary> 
        [Display(Name = "附件地址")]
        [Required]
        [StringLength(100)]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        /// <summary>
        /// 附件类型
        /// </summary> 
        [Display(Name = "附件类型")]
        [Required]
        [StringLength(100)]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 扩展名
        /// </summary> 
        [Display(Name = "扩展名")]
        [Required]
        [StringLength(100)]
        public string Ext
        {
            get { return _ext; }
            set { _ext = value; }
        }
        /// <summary>
        /// 标题说明
        /// </summary> 
        [Display(Name = "标题说明")]
        [StringLength(100)]
        public string Title
        {
            // Title has only a length cap, and null passes StringLength, so an attachment may have
            // no title. Url, Type and Ext must each be non-empty and at most 100 characters.
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// 关联ID
        /// </summary> 
        [Display(Name = "关联ID")]
        [Required]
        public int ArticleID
        {
            // ArticleID is an int, so [Required] always passes, and an attachment never linked to
            // an owner carries 0 rather than null.
            get { return _articleid; }
            set { _articleid = value; }
        }
    }
}
