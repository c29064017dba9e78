/*
 * Reads channel records from the data context and returns them to templates with a usable Url.
 * Every public query filters and sorts the Channels set, materializes it, then passes the result
 * through one of the two FormatUrl overloads. FormatUrl fills any empty Url from the first route
 * whose Type is "List" and leaves stored Urls untouched. The route list is fetched anew on every
 * FormatUrl call, so each public query also triggers one route lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solvofen.DAL;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.BLL;

namespace Solvofen.TemplateEngine
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// 数据访问上下文
        /// </summary>
        readonly SolvofenContext db = new SolvofenContext();

        /// <summary>
        /// 格式化Url
        /// </summary>
        /// <param name="list">栏目集合</param>
        /// <returns>栏目</returns>
        List<Model.Channel> FormatUrl(List<Model.Channel> list)
        {
            // The route list is reloaded on each call and only the first route with Type "List" is
            // used, so if there are several such routes, the order GetList returns them in decides
            // which one applies.
            List<Model.Route> RouteList = new BLL.Route().GetList();
            Model.Route model = RouteList.FirstOrDefault(p => p.Type == "List");
            // With no List route the channels come back unchanged, and their Url may still be
            // empty.
            if (model != null)
            {
                foreach (Model.Channel s in list)
                {
                    // Only blank Urls are filled, so a channel with a stored Url keeps it.
                    if (string.IsNullOrEmpty(s.Url))
                    {
                        // Example: route Url "list/{ChannelID}" and channel ID 5 give "/list/5".
                        // "{Channelname}" is replaced by Filename, and both placeholders must
                        // match in case exactly.
                        s.Url = string.Format("/{0}", model.Url).Replace("{Channelname}", s.Filename).Replace("{ChannelID}", s.ID.ToString());
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 格式化Url
        /// </summary>
        /// <param name="model">栏目对象</param>
        /// <returns>栏目</returns>
        Model.Channel FormatUrl(Model.Channel model)
        {
            // A channel that Get did not find passes through as null instead of throwing.
            if (model == null) { return model; }
            List<Model.Route> RouteList = new BLL.Route().GetList();
            Model.Route rm = RouteList.FirstOrDefault(p => p.Type == "List");
            if (rm != null)
            {
                if (model.Url == null || model.Url.Length==0)
                {
                    model.Url = string.Format("/{0}", rm.Url).Replace("{Channelname}", model.Filename).Replace("{ChannelID}", model.ID.ToString());
                }
            }

            return model;
        }

        /// <summary>
        /// 获取所有栏目列表
        /// </summary>
        /// <returns>所有栏目集合</returns>
        public List<Model.Channel> GetList()
        {
            // Sorted by Sortid ascending, with ties broken by newest ID first; the other queries
            // use the same order except GetChildList and GetListByTreeList.
            List<Model.Channel> list = db.Channels.OrderBy(p => p.Sortid).ThenByDescending(p => p.ID).ToList();
            return FormatUrl(list);
        }
        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <returns>栏目集合</returns>
        public List<Model.Channel> GetList(int ParentID)
        {
            List<Model.Channel> list = db.Channels.Where(p => p.Parentid == ParentID).OrderBy(p => p.Sortid).ThenByDescending(p => p.ID).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <returns>栏目集合</returns>
        public List<Model.Channel> GetListBottom(int ParentID)
        {
            // Like GetList(ParentID), but keeps only children whose Showinbottom flag is true.
            List<Model.Channel> list= db.Channels.Where(p => p.Parentid == ParentID && p.Showinbottom==true).OrderBy(p => p.Sortid).ThenByDescending(p => p.ID).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <returns>栏目集合</returns>
        public List<Model.Channel> GetListTop(int ParentID)
        {
            // Like GetList(ParentID), but keeps only children whose Showintop flag is true.
            List<Model.Channel> list= db.Channels.Where(p => p.Parentid == ParentID && p.Showintop==true).OrderBy(p => p.Sortid).ThenByDescending(p => p.ID).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <returns>栏目集合</returns>
        public List<Model.Channel> GetListByTreeList(string TreeList)
        {
            // Splitting ",1,4," yields "", "1", "4", ""; the empty pieces never equal an ID
            // string, so surrounding commas do no harm.
            var IDArr =TreeList.Split(',');
            // AsEnumerable loads every channel into memory first, so the ID string match and the
            // Depth ordering run client-side, with the shallowest channels first.
            List<Model.Channel> list= db.Channels.AsEnumerable().Where(p => IDArr.Contains(p.ID.ToString())).OrderBy(p=>p.Depth).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <returns>栏目集合</returns>
        public List<Model.Channel> GetChildList(int ParentID)
        {
            // Wrapping the ID in commas stops parent 1 from matching the ",12," inside another
            // channel's Treelist.
            string tree = string.Format(",{0},", ParentID);
            // A positive ParentID returns every channel whose Treelist contains that ID, sorted by
            // Sortid descending, unlike the other queries; zero or a negative value returns all
            // channels in ascending Sortid order.
            List<Model.Channel> list = ParentID > 0 ? db.Channels.Where(p => p.Treelist.Contains(tree)).OrderByDescending(p => p.Sortid).ThenByDescending(p => p.ID).ToList()
                : db.Channels.OrderBy(p => p.Sortid).ThenByDescending(p => p.ID).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <param name="Pagesize">每页条数</param>
        /// <param name="Pageindex">当前页数</param>
        /// <returns>栏目集合</returns>
        public List<Model.Channel> GetPageList(int Pagesize, int Pageindex,int ChannelID)
        {
            var m = db.Channels.Where(p => p.Parentid == ChannelID).OrderBy(p => p.Sortid).ThenByDescending(p => p.ID);
            // Pageindex is 1-based: page 3 with size 10 skips 20 rows and takes rows 21 to 30.
            int SkipCount = (Pageindex - 1) * Pagesize;
            List<Model.Channel> list = m.Skip(SkipCount).Take(Pagesize).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <param name="Pagesize">每页条数</param>
        /// <param name="Pageindex">当前页数</param>
        /// <returns>栏目集合</returns>
        public List<Model.Channel> GetPageList(int Pagesize, int Pageindex, string ChannelIDList)
        {
            // ChannelIDList must wrap every ID in commas, such as ",3,7,"; a plain "3,7" matches
            // neither channel, because it contains neither ",3," nor ",7,".
            var m = db.Channels.Where(p => ChannelIDList.Contains("," + p.ID + ",")).OrderBy(p => p.Sortid).ThenByDescending(p => p.ID);
            int SkipCount = (Pageindex - 1) * Pagesize;
            List<Model.Channel> list = m.Skip(SkipCount).Take(Pagesize).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// 获取指定栏目
        /// </summary>
        /// <param name="ID">栏目ID</param>
        /// <returns>栏目</returns>
        public Model.Channel Get(int ID)
        {
            // Returns null when no row has this ID, and FormatUrl passes that null back.
            Model.Channel m = db.Channels.FirstOrDefault(p => p.ID == ID);
            return FormatUrl(m);
        }
    }
}
