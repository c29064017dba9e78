using System;

namespace Solvofen.Model
{
    /// <summary>
    /// Unannotated name/value pair for a content item's custom field; no length or required rules
    /// apply, and Type holds one of the names listed below as plain text.
    /// </summary>
    public class ArticleAttribute
    {
        /// <summary>
        /// 属性名
        /// </summary>

        public string Name { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>

        public string Value { get; set; }
        /// <summary>
        /// 序号
        /// </summary>

        public int Sortid { get; set; }
        /// <summary>
        /// 类型值Text Multi Select Radio Checkbox
        /// </summary>

        public string Type { get; set; }
        /// <summary>
        /// 内容ID
        /// </summary>

        public int Articleid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
