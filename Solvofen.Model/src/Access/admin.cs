using System;

namespace Solvofen.Model
{
    /// <summary>
    /// 后台管理员，登录后存于 Session["solvofen_userinfo"]（旧版 Access 表 k_admin）
    /// </summary>
    [Serializable]
    public class admin
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 帐号
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// 密码（jiami.MD5）
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }
        /// <summary>
        /// 权限，以逗号分隔，如 ,addchannel,modifyarticle,
        /// </summary>
        public string Purview { get; set; }
        /// <summary>
        /// 创始人（1是）
        /// </summary>
        public int? Superadmin { get; set; }
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public string Lasttime { get; set; }
    }
}
