/*
 * Logs a search keyword with the time it was recorded, a click count and an optional URL; the
 * keyword is required and limited to 100 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    public class Search {
        [Key]
        public int ID { get; set; }
        [Display(Name = "搜索关键词"), StringLength(100), Required]
        public string Keyword { get; set; }
        [Display(Name = "搜索时间"), Required]
        public DateTime Addtime { get; set; }
        [Display(Name = "搜索次数"), Required]
        public int Clicks { get; set; }
        [Display(Name = "搜索地址"), StringLength(100)]
        public string Url { get; set; }
    }
}
