using System;

namespace Solvofen.Model
{
    /// <summary>
    /// 栏目（旧版 Access 表 k_channel）
    /// </summary>
    public class channel
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 栏目名称
        /// </summary>
        public string Channelname { get; set; }
        /// <summary>
        /// 栏目类型：内容列表、表单提交、单页内容、首页，其他为链接
        /// </summary>
        public string Channeltype { get; set; }
        /// <summary>
        /// 上级栏目
        /// </summary>
        public int? Parentid { get; set; }
        /// <summary>
        /// 在顶部导航显示
        /// </summary>
        public int? Showintop { get; set; }
        /// <summary>
        /// 在底部导航显示
        /// </summary>
        public int? Showinbottom { get; set; }
        /// <summary>
        /// 单页内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string Link { get; set; }
        /// <summary>
        /// 链接打开方式（_self/_blank）
        /// </summary>
        public string Target { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int? Orderid { get; set; }
        /// <summary>
        /// SEO标题
        /// </summary>
        public string SeoTitle { get; set; }
        /// <summary>
        /// SEO关键词
        /// </summary>
        public string SeoKeywords { get; set; }
        /// <summary>
        /// SEO描述
        /// </summary>
        public string SeoDescription { get; set; }
        /// <summary>
        /// 分页大小
        /// </summary>
        public int? Pagesize { get; set; }
        /// <summary>
        /// 栏目路径（如 ,1,5,）
        /// </summary>
        public string Treelist { get; set; }
        /// <summary>
        /// 深度
        /// </summary>
        public int? Depth { get; set; }
        /// <summary>
        /// 列表模板
        /// </summary>
        public string ListTheme { get; set; }
        /// <summary>
        /// 内容模板
        /// </summary>
        public string PageTheme { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string Img { get; set; }
        /// <summary>
        /// 自定义字段标题1–16
        /// </summary>
        public string T1 { get; set; }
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
        /// 自定义字段设置（非空为必填）1–16
        /// </summary>
        public string C1 { get; set; }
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
        /// <summary>
        /// 英文简称（页面地址）
        /// </summary>
        public string Filename { get; set; }
    }
}
