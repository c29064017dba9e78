/*
 * Describes one special-topic page with a name, an optional file name, template and remark, and a
 * sort number, each a pass-through to its private field.
 */
using System.ComponentModel.DataAnnotations;
namespace Solvofen.Model
{
    /// <summary>
    /// 专题表实体类
    /// </summary>
    public class Special
    {
        private int _id;
        private string _name;
        private string _filename;
        private string _pagetheme;
        private string _remark;
        /// <summary>
        /// Sortid is an int, so [Required] always passes, and an unset value sorts as 0.
        /// </summary>
        private int _sortid;
        /// <summary>
        /// [Key] marks ID as the record identity. Only Name must be non-empty; Filename, PageTheme
        /// and Remark accept null because StringLength lets null through.
        /// </summary>
        [Key]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 专题名
        /// </summary> 
        [Display(Name = "专题名")]
        [Required]
        [StringLength(20)]
        public string Name
        {
            // Name is capped at 20 characters, while Filename, PageTheme and Remark are capped at
            // 100 each.
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 英文简写
        /// </summary> 
        [Display(Name = "英文简写")]
        [StringLength(100)]
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        /// <summary>
        /// 专题模版
        /// </summary> 
        [Display(Name = "专题模版")]
        [StringLength(100)]
        public string PageTheme
        {
            get { return _pagetheme; }
            set { _pagetheme = value; }
        }
        /// <summary>
        /// 专题说明
        /// </summary> 
        [Display(Name = "专题说明")]
        [StringLength(100)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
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
    }
}
