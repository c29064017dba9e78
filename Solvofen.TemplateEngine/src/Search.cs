/*
 * Reads search keyword records and gives them Urls built from the first route whose Type is
 * "Search". The count-limited queries order the set, take that many rows and pass the list through
 * FormatUrl, which overwrites each Url. The parameterless GetList returns the records with Url as
 * stored.
 */
using System.Collections.Generic;
using System.Linq;
using Solvofen.DAL;
using Solvofen.Model;
using Solvofen.BLL;

namespace Solvofen.TemplateEngine
{
    /// <summary>
    /// 搜索关键字
    /// </summary>
    public class Search
    {
        /// <summary>
        /// 数据访问上下文
        /// </summary>
        readonly SolvofenContext db = new SolvofenContext();

        /// <summary>
        /// 格式化Url
        /// </summary>
        /// <param name="list">网址集合</param>
        /// <returns>网址</returns>
        public List<Model.Search> FormatUrl(List<Model.Search> list)
        {
            List<Model.Route> RouteList = new BLL.Route().GetList();
            // Each keyword's Url is the Search route's Url with {Keyword} filled in.
            Model.Route model = RouteList.FirstOrDefault(p => p.Type == "Search");
            // Without a Search route the keywords are returned with their stored Urls.
            if (model != null)
            {
                foreach (Model.Search s in list)
                {
                    // Unlike the channel version, this overwrites any existing Url. Example: route
                    // Url "search/{Keyword}" and keyword "abc" give "/search/abc"; the keyword is
                    // inserted as-is, without URL encoding.
                    s.Url = string.Format("/{0}", model.Url).Replace("{Keyword}", s.Keyword);
                }
            }
            return list;
        }

        /// <summary>
        /// 格式化Url
        /// </summary>
        /// <param name="model">网址对象</param>
        /// <returns>网址</returns>
        public Model.Search FormatUrl(Model.Search model)
        {
            if (model == null) { return model; }
            List<Model.Route> RouteList = new BLL.Route().GetList();
            Model.Route rm = RouteList.FirstOrDefault(p => p.Type == "Search");
            if (rm != null)
            {
                // Follows the same rule as the list overload: the Url is always replaced when a
                // Search route exists.
                model.Url = string.Format("/{0}", rm.Url).Replace("{Keyword}", model.Keyword);
            }

            return model;
        }

        /// <summary>
        /// 获取搜索关键字列表
        /// </summary>
        /// <returns>搜索关键字集合</returns>
        public List<Model.Search> GetList()
        {
            // Skips FormatUrl, so each Url holds whatever the store has.
            return db.Searchs.ToList();
        }

        /// <summary>
        /// 获取搜索关键字列表
        /// </summary>
        /// <returns>搜索关键字集合</returns>
        public List<Model.Search> GetList(int top)
        {
            // Returns the newest keywords first by ID, with top capping how many come back.
            List<Model.Search> list= db.Searchs.OrderByDescending(p=>p.ID).Take(top).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取搜索关键字列表
        /// </summary>
        /// <returns>搜索关键字集合</returns>
        public List<Model.Search> GetHotList(int top)
        {
            // Returns the most-clicked keywords first, with top capping how many come back.
            List<Model.Search> list = db.Searchs.OrderByDescending(p => p.Clicks).Take(top).ToList();
            return FormatUrl(list);
        }
    }
}
