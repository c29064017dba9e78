/*
 * Holds one administrator account as a plain data record. Each public property reads and writes
 * its own private backing field with no logic. The DataAnnotations attributes carry the rules that
 * a validator or data layer applies: [Key] marks ID as the identity, [Required] rejects null,
 * empty or whitespace-only strings, and [StringLength] caps their length. Because the class is
 * [Serializable], an instance is copied field by field, so a serializer sees the private fields
 * below rather than the properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace Solvofen.Model
{
    /// <summary>
    /// 管理员表实体类
    /// </summary>
    [Serializable]
    public class Admin
    {
        /// <summary>
        /// These are the backing fields. Renaming one changes what binary serialization writes and
        /// reads for this type, even if the property names stay the same.
        /// </summary>
        private int _id;
        private string _username;
        private string _password;
        private string _nickname;
        /// <summary>
        /// The bool, int and DateTime fields can never be null, so [Required] on their properties
        /// always passes. An unset Grade reads 0, and an unset Addtime or Lasttime reads
        /// DateTime.MinValue.
        /// </summary>
        private bool _superadmin;
        private int _grade;
        private DateTime _addtime;
        private DateTime _lasttime;
        private string _lastip;
        private string _remark;
        [Key]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 用户名
        /// </summary> 
        [Display(Name = "用户名")]
        [Required]
        [StringLength(20)]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// 密码
        /// </summary> 
        [Display(Name = "密码")]
        [Required]
        [StringLength(50)]
        public string PassWord
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// 昵称
        /// </summary> 
        [Display(Name = "昵称")]
        [Required]
        [StringLength(20)]
        public string NickName
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        /// <summary>
        /// 是否超级管理员
        /// </summary> 
        [Display(Name = "是否超级管理员")]
        [Required]
        public bool Superadmin
        {
            get { return _superadmin; }
            set { _superadmin = value; }
        }
        /// <summary>
        /// 权限等级
        /// </summary> 
        [Display(Name = "权限等级")]
        [Required]
        public int Grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        /// <summary>
        /// 帐号添加时间
        /// </summary> 
        [Display(Name = "帐号添加时间")]
        [Required]
        public DateTime Addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }
        /// <summary>
        /// 最近登录时间
        /// </summary> 
        [Display(Name = "最近登录时间")]
        [Required]
        public DateTime Lasttime
        {
            get { return _lasttime; }
            set { _lasttime = value; }
        }
        /// <summary>
        /// 最近登录IP
        /// </summary> 
        [Display(Name = "最近登录IP")]
        [Required]
        [StringLength(20)]
        public string Lastip
        {
            // Validation allows at most 20 characters here, which is enough for dotted IPv4 text
            // of up to 15 characters.
            get { return _lastip; }
            set { _lastip = value; }
        }
        /// <summary>
        /// 帐号说明
        /// </summary> 
        [Display(Name = "帐号说明")]
        [StringLength(500)]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}
