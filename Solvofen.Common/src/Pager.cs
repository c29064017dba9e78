/*
 * Renders a page navigation bar as HTML: first and previous links, a window of page numbers around
 * the current page, next and last links, and a current/total label. The string overload parses the
 * window size and passes it on; Link writes either an anchor or a disabled span.
 */
using System;
using System.Text;

namespace Solvofen.Common
{
    /// <summary>
    /// 分页HTML
    /// </summary>
    public static class Pager
    {
        /// <summary>
        /// url 中的 {0} 为页码；showcount 为当前页前后各显示的页码数
        /// </summary>
        public static string RenderPager(int totalcount, int nowpage, int pagesize, string url, string firstpage, string lastpage, string prevpage, string nextpage, int showcount)
        {
            // Ceiling division: 95 items at 10 per page give 10 pages; pagesize 0 or no items
            // still give one page.
            int pagecount = pagesize > 0 ? (totalcount + pagesize - 1) / pagesize : 0;
            if (pagecount < 1) pagecount = 1;
            // Out-of-range pages are clamped, so page 0 shows page 1 and page 20 of 10 shows page
            // 10.
            nowpage = Math.Max(1, Math.Min(nowpage, pagecount));
            StringBuilder sb = new StringBuilder("<div class=\"pager\">");
            Link(sb, url, 1, firstpage, nowpage > 1);
            Link(sb, url, nowpage - 1, prevpage, nowpage > 1);
            // With page 5 of 10 and showcount 2, the window is pages 3 to 7.
            for (int i = Math.Max(1, nowpage - showcount); i <= Math.Min(pagecount, nowpage + showcount); i++)
            {
                if (i == nowpage)
                    sb.AppendFormat("<span class=\"current\">{0}</span>", i);
                else
                    Link(sb, url, i, i.ToString(), true);
            }
            Link(sb, url, nowpage + 1, nextpage, nowpage < pagecount);
            Link(sb, url, pagecount, lastpage, nowpage < pagecount);
            sb.AppendFormat("<span class=\"total\">{0}/{1}</span></div>", nowpage, pagecount);
            return sb.ToString();
        }

        /// <summary>
        /// 同上，str 为页码的显示个数（不是数字时为5）
        /// </summary>
        public static string RenderPager(int totalcount, int nowpage, int pagesize, string url, string firstpage, string lastpage, string prevpage, string nextpage, string str)
        {
            int showcount;
            return RenderPager(totalcount, nowpage, pagesize, url, firstpage, lastpage, prevpage, nextpage, int.TryParse(str, out showcount) ? showcount : 5);
        }

        static void Link(StringBuilder sb, string url, int page, string text, bool enabled)
        {
            // url must hold {0} where the page number goes, so list_{0}.html gives list_3.html.
            if (enabled)
                sb.AppendFormat("<a href=\"{0}\">{1}</a>", string.Format(url, page), text);
            else
                sb.AppendFormat("<span class=\"disabled\">{0}</span>", text);
        }
    }
}
