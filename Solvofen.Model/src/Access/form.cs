/*
 * Holds one submitted form entry: its content, an optional reply with a reply time, a State flag
 * where 0 means not yet replied, and the channel, article and user it belongs to. Times are kept
 * as strings. The nullable ints let missing database values stay null rather than becoming 0.
 * Sixteen pairs of Tn and Cn properties hold the submitted fields, each title sitting beside its
 * value at the same number.
 */
using System;

namespace Solvofen.Model
{
    /// <summary>
    /// 表单留言（旧版 Access 表 k_form）
    /// </summary>
    public class form
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 回复
        /// </summary>
        public string Reply { get; set; }
        /// <summary>
        /// 状态（0未回复）
        /// </summary>
        public int? State { get; set; }
        /// <summary>
        /// 提交时间
        /// </summary>
        public string Posttime { get; set; }
        /// <summary>
        /// 回复时间
        /// </summary>
        public string Replytime { get; set; }
        /// <summary>
        /// 所属栏目
        /// </summary>
        public int? Channelid { get; set; }
        /// <summary>
        /// 所属文章
        /// </summary>
        public int? Articleid { get; set; }
        /// <summary>
        /// 用户
        /// </summary>
        public int? Userid { get; set; }
        /// <summary>
        /// 字段标题1–16
        /// </summary>
        public string T1 { get; set; }
        /// <summary>
        /// T2 to T16 share the summary above T1; each one is the title for the value in the C
        /// property with the same number.
        /// </summary>
        public string T2 { get; set; }
        public string T3 { get; set; }
        public string T4 { get; set; }
        public string T5 { get; set; }
        public string T6 { get; set; }
        public string T7 { get; set; }
        public string T8 { get; set; }
        public string T9 { get; set; }
        public string T10 { get; set; }
        public string T11 { get; set; }
        public string T12 { get; set; }
        public string T13 { get; set; }
        public string T14 { get; set; }
        public string T15 { get; set; }
        public string T16 { get; set; }
        /// <summary>
        /// 提交的字段值1–16
        /// </summary>
        public string C1 { get; set; }
        /// <summary>
        /// C2 to C16 share the summary above C1; each value belongs with the T property of the same
        /// number.
        /// </summary>
        public string C2 { get; set; }
        public string C3 { get; set; }
        public string C4 { get; set; }
        public string C5 { get; set; }
        public string C6 { get; set; }
        public string C7 { get; set; }
        public string C8 { get; set; }
        public string C9 { get; set; }
        public string C10 { get; set; }
        public string C11 { get; set; }
        public string C12 { get; set; }
        public string C13 { get; set; }
        public string C14 { get; set; }
        public string C15 { get; set; }
        public string C16 { get; set; }
    }
}
