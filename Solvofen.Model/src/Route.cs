/*
 * Records a named route with its type, URL, default URL and file name. Name and Type are required
 * and capped at 20 characters; the other strings are optional, up to 100 each.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solvofen.Model
{
    public class Route {
        [Key]
        public int ID { get; set; }
        [Display(Name = "路由名称"), Required, StringLength(20)]
        public string Name { get; set; }
        [Display(Name = "路由类型"), Required, StringLength(20)]
        public string Type { get; set; }       
        [Display(Name = "路由地址"), StringLength(100)]
        public string Url { get; set; }
        [Display(Name = "默认路由地址"), StringLength(100)]
        public string DefaultUrl { get; set; }
        [Display(Name = "路由执行文件"), StringLength(100)]
        public string File { get; set; }
    }
}
