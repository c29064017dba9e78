namespace Solvofen.TemplateEngine
{
    /// <summary>
    /// 分页控件
    /// </summary>
    public class Pager
    {
        /// <summary>
        /// 生成分页HTML代码
        /// </summary>
        /// <param name="totalcount"></param>
        /// <param name="nowpage"></param>
        /// <param name="pagesize"></param>
        /// <param name="url"></param>
        /// <param name="firstpage"></param>
        /// <param name="lastpage"></param>
        /// <param name="prevpage"></param>
        /// <param name="nextpage"></param>
        /// <param name="showcount"></param>
        /// <returns></returns>
        public string RenderPager(int totalcount, int nowpage, int pagesize, string url, string firstpage, string lastpage, string prevpage, string nextpage, int showcount)
        {
            // Passes every argument through unchanged; paging rules and the HTML come from the
            // common Pager.
            return Solvofen.Common.Pager.RenderPager(totalcount, nowpage, pagesize, url, firstpage, lastpage, prevpage, nextpage, showcount);
        }
        /// <summary>
        /// Same as above, but takes a string in place of the shown-page count; the common Pager
        /// decides how it is used.
        /// </summary>
        public string RenderPager(int totalcount, int nowpage, int pagesize, string url, string firstpage, string lastpage, string prevpage, string nextpage, string str)
        {
            return Solvofen.Common.Pager.RenderPager(totalcount, nowpage, pagesize, url, firstpage, lastpage, prevpage, nextpage, str);
        }
    }
}
