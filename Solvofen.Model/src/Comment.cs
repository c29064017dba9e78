/*
 * Stores one reader comment on an article, linked by ArticleID and UserID, with the poster's name
 * and IP. Its annotations require every field except ID and Addtime and cap text lengths; the IP
 * allows at most 20 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    public class Comment {
        [Key]
        public int ID { get; set; }
        [Display(Name = "所属文章ID"), Required]
        public int ArticleID { get; set; }
        [Display(Name = "用户ID"), Required]
        public int UserID { get; set; }
        [Display(Name = "用户名"), StringLength(50), Required]
        public string Username { get; set; }
        [Display(Name = "IP"), StringLength(20), Required]
        public string IP { get; set; }
        [Display(Name = "内容"), StringLength(1000), Required]
        public string Content { get; set; }
        [Display(Name = "发布时间")]
        public DateTime Addtime { get; set; }
        [Display(Name = "状态"), Required]
        public int State { get; set; }
    }
}
