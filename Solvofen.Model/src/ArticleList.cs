/*
 * Carries one page of articles with the total count and its paging settings.
 */
using System.Collections.Generic;

namespace Solvofen.Model
{
    public class ArticleList
    {
        public List<Article> List { get; set; }
        public int AllCount { get; set; }
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
    }
}
