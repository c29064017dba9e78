/*
 * Describes one site channel as a node in a navigation tree. Parentid names the parent, while
 * Treelist and Depth store the node's path and level alongside it, and flags, links, templates and
 * SEO text control how the channel is shown. Every property is a plain pass-through to its private
 * field, and the limits come from DataAnnotations attributes. No code here derives Treelist or
 * Depth from Parentid, so whoever saves a channel must set all three together or they drift apart.
 */
using System.ComponentModel.DataAnnotations;
namespace Solvofen.Model
{
    /// <summary>
    /// 频道表实体类
    /// </summary>
    public class Channel
    {
        private int _id;
        private string _name;
        private string _filename;
        private int _sortid;
        private int _parentid;
        private string _treelist;
        /// <summary>
        /// Depth, Sortid, Parentid and DefaultModelid are ints, so [Required] cannot reject them,
        /// and a value never set reads as 0.
        /// </summary>
        private int _depth;
        /// <summary>
        /// The three bools also always pass [Required], so a new Channel starts with Showintop,
        /// Showinbottom and ShowArea all false.
        /// </summary>
        private bool _showintop;
        private bool _showinbottom;
        /// <summary>
        /// State is an int, so callers decide what each value means, and no attribute here limits
        /// its range.
        /// </summary>
        private int _state;
        private string _url;
        private string _target;
        private string _listtheme;
        private string _pagetheme;
        private string _remark;
        private string _seotitle;
        private string _seokeywords;
        private string _seodescription;
        private int _defaultmodelid;
        private bool _showarea;
        /// <summary>
        /// [Key] marks ID as the identity the data layer matches rows by. Its setter has no logic,
        /// so any int can be assigned.
        /// </summary>
        [Key]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 栏目名
        /// </summary> 
        [Display(Name = "栏目名")]
        [Required]
        [StringLength(20)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 英文简写
        /// </summary> 
        [Display(Name = "英文简写")]
        [Required]
        [StringLength(100)]
        public string Filename
        {
            // Filename is required and capped at 100 characters. Special.Filename has the same cap
            // but is optional.
            get { return _filename; }
            set { _filename = value; }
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
        /// 父级ID号
        /// </summary> 
        [Display(Name = "父级ID号")]
        [Required]
        public int Parentid
        {
            get { return _parentid; }
            set { _parentid = value; }
        }
        /// <summary>
        /// 导航树路径
        /// </summary> 
        [Display(Name = "导航树路径")]
        [Required]
        [StringLength(100)]
        public string Treelist
        {
            // Treelist is required, so even a top-level channel needs non-empty text here, and the
            // 100-character cap bounds how long the stored path can grow.
            get { return _treelist; }
            set { _treelist = value; }
        }
        /// <summary>
        /// 导航树深度
        /// </summary> 
        [Display(Name = "导航树深度")]
        [Required]
        public int Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }
        /// <summary>
        /// 是否在头部显示
        /// </summary> 
        [Display(Name = "是否在头部显示")]
        [Required]
        public bool Showintop
        {
            get { return _showintop; }
            set { _showintop = value; }
        }
        /// <summary>
        /// 是否在底部显示
        /// </summary> 
        [Display(Name = "是否在底部显示")]
        [Required]
        public bool Showinbottom
        {
            get { return _showinbottom; }
            set { _showinbottom = value; }
        }
        /// <summary>
        /// 是否可评论
        /// </summary> 
        [Display(Name = "是否可评论")]
        [Required]
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 导航链接
        /// </summary> 
        [Display(Name = "导航链接")]
        [StringLength(100)]
        public string Url
        {
            // Url and Target carry only length caps, and null passes StringLength, so a channel
            // may have neither.
            get { return _url; }
            set { _url = value; }
        }
        /// <summary>
        /// 导航链接目标
        /// </summary> 
        [Display(Name = "导航链接目标")]
        [StringLength(100)]
        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// 栏目列表模版
        /// </summary> 
        [Display(Name = "栏目列表模版")]
        [Required]
        [StringLength(20)]
        public string ListTheme
        {
            // ListTheme allows 20 characters while PageTheme allows 100, and both must be
            // non-empty. A template name over its cap fails validation.
            get { return _listtheme; }
            set { _listtheme = value; }
        }
        /// <summary>
        /// 栏目内容模版
        /// </summary> 
        [Display(Name = "栏目内容模版")]
        [Required]
        [StringLength(100)]
        public string PageTheme
        {
            get { return _pagetheme; }
            set { _pagetheme = value; }
        }
        /// <summary>
        /// 栏目说明
        /// </summary> 
        [Display(Name = "栏目说明")]
        [StringLength(100)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Seo站点标题
        /// </summary> 
        [Display(Name = "Seo站点标题")]
        [StringLength(100)]
        public string SeoTitle
        {
            get { return _seotitle; }
            set { _seotitle = value; }
        }
        /// <summary>
        /// Seo站点关键词
        /// </summary> 
        [Display(Name = "Seo站点关键词")]
        [StringLength(100)]
        public string SeoKeywords
        {
            get { return _seokeywords; }
            set { _seokeywords = value; }
        }
        /// <summary>
        /// Seo站点描述
        /// </summary> 
        [Display(Name = "Seo站点描述")]
        [StringLength(500)]
        public string SeoDescription
        {
            // The SEO fields are optional: SeoDescription takes up to 500 characters, and the
            // title and keywords up to 100 each.
            get { return _seodescription; }
            set { _seodescription = value; }
        }
        /// <summary>
        /// 默认模型ID
        /// </summary> 
        [Display(Name = "默认模型ID")]
        [Required]
        public int DefaultModelid
        {
            get { return _defaultmodelid; }
            set { _defaultmodelid = value; }
        }
        /// <summary>
        /// 是否显示地区
        /// </summary> 
        [Display(Name = "是否显示地区")]
        [Required]
        public bool ShowArea
        {
            get { return _showarea; }
            set { _showarea = value; }
        }
    }
}
