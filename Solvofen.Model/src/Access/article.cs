using System;

namespace Solvofen.Model
{
    /// <summary>
    /// 文章（旧版 Access 表 k_article）
    /// </summary>
    public class article
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 所属栏目
        /// </summary>
        public int? Channelid { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string Img { get; set; }
        /// <summary>
        /// 作者
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string Addtime { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string Updatetime { get; set; }
        /// <summary>
        /// 点击数
        /// </summary>
        public int? Clicks { get; set; }
        /// <summary>
        /// 置顶（1是 0否）
        /// </summary>
        public int? Istop { get; set; }
        /// <summary>
        /// 推荐（1是 0否）
        /// </summary>
        public int? Istuijian { get; set; }
        /// <summary>
        /// 标题颜色
        /// </summary>
        public string Forecolor { get; set; }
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
        /// 排序
        /// </summary>
        public int? Orderid { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public string File { get; set; }
        /// <summary>
        /// 外部链接
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 多图（10个图片路径以|连接）
        /// </summary>
        public string MoreImg { get; set; }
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
        /// 自定义字段值1–16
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
