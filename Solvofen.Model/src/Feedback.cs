/*
 * Holds one visitor message and the reply to it: the sender's title, content, name and contact
 * details, the address it came from, when it was posted and answered, and a numeric state.
 * Properties pass straight through to private fields. Required fields and length caps are declared
 * by DataAnnotations attributes for a validator to apply.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace Solvofen.Model
{
    /// <summary>
    /// 留言表实体类
    /// </summary>
    public class Feedback
    {
        private int _id;
        private string _title;
        private string _content;
        private string _name;
        /// <summary>
        /// QQ, Email and Tel only have length caps, so each may be null, and Email is checked for
        /// length only, not for address format.
        /// </summary>
        private string _qq;
        private string _email;
        private string _tel;
        private string _ip;
        /// <summary>
        /// Addtime and Replytime are non-nullable DateTime values without [Required]. A message not
        /// yet answered cannot leave Replytime null, so it reads DateTime.MinValue unless something
        /// sets it.
        /// </summary>
        private DateTime _addtime;
        private DateTime _replytime;
        private string _replycontent;
        /// <summary>
        /// State is a bare int whose values are chosen by callers, and [Required] on it always
        /// passes.
        /// </summary>
        private int _state;
        [Key]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 标题
        /// </summary> 
        [Display(Name = "标题")]
        [Required]
        [StringLength(50)]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// 内容
        /// </summary> 
        [Display(Name = "内容")]
        [Required]
        [StringLength(1000)]
        public string Content
        {
            // Content and ReplyContent both allow up to 1000 characters. Content must be
            // non-empty, while ReplyContent may be null before a reply.
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// 姓名
        /// </summary> 
        [Display(Name = "姓名")]
        [Required]
        [StringLength(20)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// QQ
        /// </summary> 
        [Display(Name = "QQ")]
        [StringLength(20)]
        public string QQ
        {
            get { return _qq; }
            set { _qq = value; }
        }
        /// <summary>
        /// Email
        /// </summary> 
        [Display(Name = "Email")]
        [StringLength(50)]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// Tel
        /// </summary> 
        [Display(Name = "Tel")]
        [StringLength(20)]
        public string Tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        /// <summary>
        /// IP
        /// </summary> 
        [Display(Name = "IP")]
        [Required]
        [StringLength(20)]
        public string IP
        {
            // IP is required and capped at 20 characters, the same limit as Admin.Lastip.
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// 发布时间
        /// </summary> 
        [Display(Name = "发布时间")]
        public DateTime Addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }
        /// <summary>
        /// 回复时间
        /// </summary> 
        [Display(Name = "回复时间")]
        public DateTime Replytime
        {
            get { return _replytime; }
            set { _replytime = value; }
        }
        /// <summary>
        /// 回复内容
        /// </summary> 
        [Display(Name = "回复内容")]
        [StringLength(1000)]
        public string ReplyContent
        {
            get { return _replycontent; }
            set { _replycontent = value; }
        }
        /// <summary>
        /// 状态
        /// </summary> 
        [Display(Name = "状态")]
        [Required]
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
