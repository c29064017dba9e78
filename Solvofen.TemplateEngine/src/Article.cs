/*
 * Reads articles for templates, keeping only rows with State 0, and adds a URL to each article
 * before it is returned. Every list, paging and single-item method queries the shared context
 * field, then passes its results through FormatUrl, which fills an empty Url from the route of
 * type "Article" and the article's channel. Queries filtered by a comma-separated channel ID
 * string load all articles with AsEnumerable and compare IDs as text in memory. The paging methods
 * fix the page size and index, count the matches, and return one page inside an ArticleList. The
 * attribute methods join a model's attribute definitions with each article's stored values.
 */
#region 命名空间

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Solvofen.BLL;
using Solvofen.DAL;
using Solvofen.Model;
using Attribute = Solvofen.Model.Attribute;

#endregion

namespace Solvofen.TemplateEngine
{
    /// <summary>
    /// 文章模型查询类
    /// </summary>
    public class Article
    {
        /// <summary>
        /// One context per Article instance, shared by every query method here; route, channel and
        /// search data come through BLL classes instead.
        /// </summary>
        private readonly SolvofenContext db = new SolvofenContext();

        /// <summary>
        /// Articles that already have a Url are left untouched, and if no route has Type "Article"
        /// the list comes back unchanged. Routes are loaded once per call, but each article with an
        /// empty Url triggers its own channel lookup.
        /// </summary>
        public List<Model.Article> FormatUrl(List<Model.Article> list)
        {
            List<Model.Route> RouteList = new BLL.Route().GetList();
            Model.Route route = RouteList.FirstOrDefault(p => p.Type == "Article");

            if (route != null)
            {
                foreach (Model.Article model in list)
                {
                    if (model.Url == null || model.Url.Length == 0)
                    {
                        Model.Channel channel = new BLL.Channel().Get(model.Channelid);

                        if (channel != null)
                        {
                            // The route template gets a leading slash before its placeholders are
                            // replaced. For example, route Url "{Channelname}/{ArticleID}.html",
                            // channel Filename "news" and article ID 42 give "/news/42.html".
                            model.Url =
                                string.Format("/{0}", route.Url).Replace("{Channelname}", channel.Filename).Replace(
                                    "{ChannelID}", channel.ID.ToString()).Replace("{ArticleID}", model.ID.ToString());

                            // If the article has no Filename, its ID fills {Articlename} so the
                            // segment is never empty.
                            if (string.IsNullOrEmpty(model.Filename))
                            {
                                model.Url = model.Url.Replace("{Articlename}", model.ID.ToString());
                            }
                            else
                            {
                                model.Url = model.Url.Replace("{Articlename}", model.Filename);
                            }
                        }
                        else
                        {
                            // Without a channel, only the article placeholders are replaced, so
                            // any {Channelname} or {ChannelID} text stays literally in the Url.
                            model.Url = string.Format("/{0}", route.Url).Replace("{ArticleID}", model.ID.ToString())
                                .Replace(
                                    "{Articlename}", model.Filename);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Single-article version of the list overload, with the same rules; a null article is
        /// returned as null without loading routes.
        /// </summary>
        public Model.Article FormatUrl(Model.Article model)
        {
            if (model == null)
            {
                return model;
            }

            List<Model.Route> RouteList = new BLL.Route().GetList();
            Model.Route route = RouteList.FirstOrDefault(p => p.Type == "Article");

            if (route != null)
            {
                if (model.Url == null || model.Url.Length == 0)
                {
                    Model.Channel channel = new BLL.Channel().Get(model.Channelid);

                    if (channel != null)
                    {
                        model.Url = string.Format("/{0}", route.Url).Replace("{Channelname}", channel.Filename).Replace(
                            "{ChannelID}", channel.ID.ToString()).Replace("{ArticleID}", model.ID.ToString());

                        if (string.IsNullOrEmpty(model.Filename))
                        {
                            model.Url = model.Url.Replace("{Articlename}", model.ID.ToString());
                        }
                        else
                        {
                            model.Url = model.Url.Replace("{Articlename}", model.Filename);
                        }
                    }
                    else
                    {
                        model.Url = string.Format("/{0}", route.Url).Replace("{ArticleID}", model.ID.ToString()).
                            Replace(
                                "{Articlename}", model.Filename);
                    }
                }
            }

            return model;
        }

        /// <summary>
        /// Returns every State 0 article in database order, with no limit.
        /// </summary>
        public List<Model.Article> GetList()
        {
            List<Model.Article> list =
                db.Articles.Where(p => p.State == 0)
                    .ToList();

            return FormatUrl(list);
        }

        /// <summary>
        /// Newest first by ID, at most top rows from one channel.
        /// </summary>
        public List<Model.Article> GetList(int top, int ChannelID)
        {
            List<Model.Article> list =
                db.Articles.Where(p => p.Channelid == ChannelID && p.State == 0).OrderByDescending(p => p.ID).Take(
                    top).
                    ToList();
            return FormatUrl(list);
        }

        public List<Model.Article> GetList(int top, string ChannelIDList)
        {
            // "3,7" matches channel 3 or 7. IDs are compared as strings, so an entry with spaces,
            // such as " 7", matches nothing. The full article table is read before filtering.
            string[] IDArr = ChannelIDList.Split(',');
            List<Model.Article> list =
                db.Articles.AsEnumerable().Where(p => IDArr.Contains(p.Channelid.ToString()) && p.State == 0).OrderByDescending(
                    p => p.ID).Take(top).
                    ToList();
            return FormatUrl(list);
        }

        public List<Model.Article> GetList(int top)
        {
            List<Model.Article> list =
                db.Articles.Where(p => p.State == 0).OrderByDescending(p => p.ID).Take(top).ToList();
            return FormatUrl(list);
        }

        /// <summary>
        /// Collects channels whose Treelist contains the ID wrapped in commas, so a ParentID of 5
        /// matches ",1,5," but not ",1,15,".
        /// </summary>
        public List<Model.Article> GetListByRootID(int top, int ParentID)
        {
            string ChannelIDList = "";
            List<Model.Channel> ChannelList = new BLL.Channel().GetList(p => p.Treelist.Contains( "," +ParentID+","));

            foreach (Model.Channel channel in ChannelList)
            {
                ChannelIDList = $"{ChannelIDList}{channel.ID},";
            }

            // The built string ends with a comma, so the split adds an empty entry that matches no
            // channel ID. With no matching channels, the array is just that entry and the result
            // is empty.
            string[] IDArr = ChannelIDList.Split(',');
            List<Model.Article> list =
                db.Articles.AsEnumerable().Where(p => IDArr.Contains(p.Channelid.ToString()) && p.State == 0).OrderByDescending(
                    p => p.ID).Take(top).
                    ToList();
            list = FormatUrl(list);
            return list;
        }

        /// <summary>
        /// Same as GetListByRootID but limited to direct children, matched by Parentid, and the
        /// parent channel itself is not included.
        /// </summary>
        public List<Model.Article> GetListByParentID(int top, int ParentID)
        {
            string ChannelIDList = "";
            List<Model.Channel> ChannelList = new BLL.Channel().GetList(p => p.Parentid == ParentID);

            foreach (Model.Channel channel in ChannelList)
            {
                ChannelIDList = $"{ChannelIDList}{channel.ID},";
            }

            string[] IDArr = ChannelIDList.Split(',');
            List<Model.Article> list =
                db.Articles.AsEnumerable().Where(p => IDArr.Contains(p.Channelid.ToString()) && p.State == 0).OrderByDescending(
                    p => p.ID).Take(top).
                    ToList();
            list = FormatUrl(list);
            return list;
        }

        /// <summary>
        /// Counts only State 0 articles in the one channel.
        /// </summary>
        public int GetAllCount(int ChannelID)
        {
            return db.Articles.Count(p => p.Channelid == ChannelID && p.State == 0);
        }

        /// <summary>
        /// Previous article: the State 0 row with the largest ID below the given one, or null at
        /// the start.
        /// </summary>
        public Model.Article GetLast(int ID)
        {
            Model.Article model = db.Articles.Where(p => p.ID < ID && p.State == 0).OrderByDescending(p => p.ID).
                FirstOrDefault();
            if (model != null)
            {
                // The loaded admin's PassWord is blanked, so the returned object carries no
                // password value.
                model.Admin.PassWord = "";
            }

            return FormatUrl(model);
        }

        /// <summary>
        /// Next article: the State 0 row with the smallest greater ID.
        /// </summary>
        public Model.Article GetNext(int ID)
        {
            Model.Article model = db.Articles.Where(p => p.ID > ID && p.State == 0).OrderBy(p => p.ID).FirstOrDefault();
            if (model != null)
            {
                model.Admin.PassWord = "";
            }

            return FormatUrl(model);
        }

        /// <summary>
        /// Returns null when the ID does not exist or the row's State is not 0.
        /// </summary>
        public Model.Article Get(int ID)
        {
            Model.Article CurModel = db.Articles.Where(p => p.ID == ID && p.State == 0).FirstOrDefault();
            if (CurModel == null)
            {
                return null;
            }
            CurModel.Admin.PassWord = "";
            if (CurModel.ID == ID)
            {
                return FormatUrl(CurModel);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one entry per attribute of the model, ordered by Sortid, and runs a separate
        /// value query for each attribute.
        /// </summary>
        public List<ArticleAttribute> GetAttributeList(int ModelID, int ArticleID)
        {
            List<ArticleAttribute> list = new List<ArticleAttribute>();

            List<Attribute> ModelAttributeList =
                db.Attributes.Where(p => p.Modelid == ModelID).OrderBy(p => p.Sortid).ToList();

            foreach (Attribute ModelAttribute in ModelAttributeList)
            {
                Model.AttributeValue CurModel =
                    db.AttributeValues.Where(p => p.Articleid == ArticleID && p.Attributeid == ModelAttribute.ID)
                        .FirstOrDefault();
                ArticleAttribute attributeModel = new ArticleAttribute();
                attributeModel.Articleid = ArticleID;
                attributeModel.Name = ModelAttribute.Name;
                attributeModel.Remark = ModelAttribute.Remark;
                attributeModel.Sortid = ModelAttribute.Sortid;
                if (CurModel != null)
                {
                    attributeModel.Value = CurModel.Value;
                }
                else
                {
                    // Attributes with no stored value for this article still appear, with an empty
                    // string as Value.
                    attributeModel.Value = "";
                }
                list.Add(attributeModel);
            }

            return list;
        }

        /// <summary>
        /// Same result as the ID overload, with the model and article IDs taken from the passed
        /// article.
        /// </summary>
        public List<ArticleAttribute> GetAttributeList(Model.Article ModelArticle)
        {
            List<ArticleAttribute> list = new List<ArticleAttribute>();

            List<Attribute> ModelAttributeList =
                db.Attributes.Where(p => p.Modelid == ModelArticle.Modelid).OrderBy(p => p.Sortid).ToList();

            foreach (Attribute ModelAttribute in ModelAttributeList)
            {
                Model.AttributeValue CurModel =
                    db.AttributeValues.Where(p => p.Articleid == ModelArticle.ID && p.Attributeid == ModelAttribute.ID)
                        .
                        FirstOrDefault();
                ArticleAttribute attributeModel = new ArticleAttribute();
                attributeModel.Articleid = ModelArticle.ID;
                attributeModel.Name = ModelAttribute.Name;
                attributeModel.Remark = ModelAttribute.Remark;
                attributeModel.Sortid = ModelAttribute.Sortid;
                if (CurModel != null)
                {
                    attributeModel.Value = CurModel.Value;
                }
                else
                {
                    attributeModel.Value = "";
                }
                list.Add(attributeModel);
            }

            return list;
        }

        /// <summary>
        /// Finds the attribute by name within the article's own model, then its value for that
        /// article. It returns an empty string if the article, the attribute or the value is
        /// missing. The article lookup here does not check State.
        /// </summary>
        public string GetAttributeValue(string AttributeName, int ArticleID)
        {
            string val = "";

            var ModelArticle = db.Articles.FirstOrDefault(p => p.ID == ArticleID);

            if (ModelArticle != null)
            {
                Attribute ModelAttribute =
                    db.Attributes.FirstOrDefault(
                        p => p.Name == AttributeName && p.Modelid == ModelArticle.Modelid);

                if (ModelAttribute != null)
                {
                    Model.AttributeValue AttributeValueModel = db.AttributeValues.FirstOrDefault(
                        p =>
                            p.Attributeid == ModelAttribute.ID &&
                            p.Articleid ==
                            ArticleID);
                    if (AttributeValueModel != null)
                    {
                        val = AttributeValueModel.Value;
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// Uses the same comma-separated, string-compared channel matching as the list overload, so
        /// it reads all articles into memory.
        /// </summary>
        public int GetAllCount(string ChannelIDList)
        {
            string[] IDArr = ChannelIDList.Split(',');

            return db.Articles.AsEnumerable().Where(p => IDArr.Contains(p.Channelid.ToString()) && p.State == 0).Count();
        }

        public int GetAllCount()
        {
            return db.Articles.Where(p => p.State == 0).Count();
        }

        /// <summary>
        /// A page size of 0 or less becomes 10, and an index below 1 becomes 1. Pinned articles
        /// (IsTop) come first, then newest by ID.
        /// </summary>
        public ArticleList GetPageList(int Pagesize, int Pageindex, int ChannelID)
        {
            if (!(Pagesize > 0))
            {
                Pagesize = 10;
            }
            if (Pageindex < 1)
            {
                Pageindex = 1;
            }
            var enumItemList = db.Articles.Where(p => p.Channelid == ChannelID && p.State == 0);
            // Page 3 with size 10 skips 20 rows.
            int SkipCount = (Pageindex - 1)*Pagesize;

            List<Model.Article> list =
                enumItemList.OrderByDescending(p => p.IsTop).ThenByDescending(p => p.ID).Skip(
                    SkipCount).
                    Take(Pagesize).ToList();
            list = FormatUrl(list);
            // AllCount runs its own count query on the same filter, without skip or take, so it is
            // the total across all pages.
            return new ArticleList {List = list, PageSize = Pagesize, PageIndex = Pageindex, AllCount = enumItemList.Count()};
        }

        /// <summary>
        /// Same paging rules as the single-channel overload, but it filters in memory by the
        /// comma-separated channel ID text. The in-memory sequence is enumerated twice, once to
        /// count and once to page.
        /// </summary>
        public ArticleList GetPageList(int Pagesize, int Pageindex, string ChannelIDList)
        {
            if (!(Pagesize > 0))
            {
                Pagesize = 10;
            }
            if (Pageindex < 1)
            {
                Pageindex = 1;
            }
            string[] IDArr = ChannelIDList.Split(',');
            var enumItemList = db.Articles.AsEnumerable().Where(p => IDArr.Contains(p.Channelid.ToString()) && p.State == 0);
            ArticleList list = new ArticleList();
            list.AllCount = enumItemList.Count();
            int SkipCount = (Pageindex - 1)*Pagesize;

            List<Model.Article> pageList =
                enumItemList.OrderByDescending(p => p.IsTop).ThenByDescending(p => p.ID).Skip(
                    SkipCount).
                    Take(Pagesize).ToList();
            pageList = FormatUrl(pageList);
            list.List = pageList;
            list.PageSize = Pagesize;
            list.PageIndex = Pageindex;

            return list;
        }

        /// <summary>
        /// Covers every State 0 article, and GetAllCount supplies the total with the same filter.
        /// </summary>
        public ArticleList GetPageList(int Pagesize, int Pageindex)
        {
            if (!(Pagesize > 0))
            {
                Pagesize = 10;
            }
            if (Pageindex < 1)
            {
                Pageindex = 1;
            }
            int SkipCount = (Pageindex - 1)*Pagesize;

            List<Model.Article> list =
                db.Articles.Where(p => p.State == 0).OrderByDescending(p => p.IsTop).ThenByDescending(p => p.ID).Skip
                    (SkipCount).
                    Take(Pagesize).ToList();
            list = FormatUrl(list);
            return new ArticleList
            {
                AllCount = GetAllCount(),
                List = list,
                PageSize = Pagesize,
                PageIndex = Pageindex
            };
        }

        /// <summary>
        /// Each call first records the keyword. A new keyword is stored with Clicks 1, and an
        /// existing one has Clicks raised by 1. The message from Add or Update is not checked, so
        /// the search runs either way.
        /// </summary>
        public ArticleList GetSearchPageList(int Pagesize, int Pageindex, string Keyword)
        {
            string msg = "";
            BLL.Search SearchBLL = new BLL.Search();
            Model.Search model = SearchBLL.GetList(p => p.Keyword == Keyword).FirstOrDefault();

            if (model == null)
            {
                model = new Model.Search();
                model.Keyword = Keyword;
                model.Addtime = DateTime.Now;
                model.Clicks = 1;
                SearchBLL.Add(model, ref msg);
            }
            else
            {
                model.Clicks += 1;
                SearchBLL.Update(model, ref msg);
            }

            // The page size and index are corrected only after the keyword is recorded. The values
            // are the same as in the other paging methods: 10 and 1.
            if (!(Pagesize > 0))
            {
                Pagesize = 10;
            }
            if (Pageindex < 1)
            {
                Pageindex = 1;
            }

            int SkipCount = (Pageindex - 1) * Pagesize;
            ArticleList list = new ArticleList();

            // An article matches if the keyword occurs in its Content or its Title, and only State
            // 0 rows count.
            IQueryable<Model.Article> enumItemList =
                db.Articles.Where(
                    p => p.State == 0 && (p.Content.Contains(Keyword) || p.Title.Contains(Keyword)));
            // The count materializes every match and counts them in memory.
            list.AllCount = enumItemList.ToList().Count();
            list.List =
                enumItemList.OrderByDescending(p => p.IsTop).ThenByDescending(p => p.ID).Skip(
                    SkipCount).
                    Take(Pagesize).ToList();
            list.List = FormatUrl(list.List);
            list.PageSize = Pagesize;
            list.PageIndex = Pageindex;

            return list;
        }

        /// <summary>
        /// Pages articles from every channel whose Treelist contains ",ParentID,", using the same
        /// matching as GetListByRootID. The filtered set is loaded into a list once, and both the
        /// count and the page are taken from it.
        /// </summary>
        public ArticleList GetPageListByRootID(int Pagesize, int Pageindex, int ParentID)
        {
            ArticleList list = new ArticleList();

            if (!(Pagesize > 0))
            {
                Pagesize = 10;
            }
            if (Pageindex < 1)
            {
                Pageindex = 1;
            }
            int SkipCount = (Pageindex - 1) * Pagesize;
            string ChannelIDList = "";
            List<Model.Channel> ChannelList = new BLL.Channel().GetList(p => p.Treelist.Contains("," + ParentID + ","));

            foreach (Model.Channel channel in ChannelList)
            {
                ChannelIDList = $"{ChannelIDList}{channel.ID},";
            }

            string[] IDArr = ChannelIDList.Split(',');

            IEnumerable<Model.Article> enumItemList =
                db.Articles.AsEnumerable().Where(p => IDArr.Contains(p.Channelid.ToString()) && p.State == 0).ToList();
            list.AllCount = enumItemList.Count();
            List<Model.Article> pageList =
                 enumItemList.OrderByDescending(p => p.IsTop).ThenByDescending(p => p.ID).Skip(
                    SkipCount).
                    Take(Pagesize).ToList();
            pageList = FormatUrl(pageList);
            list.List = pageList;
            list.PageSize = Pagesize;
            list.PageIndex = Pageindex;

            return list;
        }

        /// <summary>
        /// Pages articles from the direct children of ParentID, matched by Parentid. As with the
        /// root variant, the matches are loaded into a list first, so the count and the page come
        /// from the same snapshot.
        /// </summary>
        public ArticleList GetPageListByParentID(int Pagesize, int Pageindex, int ParentID)
        {
            if (!(Pagesize > 0))
            {
                Pagesize = 10;
            }
            if (Pageindex < 1)
            {
                Pageindex = 1;
            }
            int SkipCount = (Pageindex - 1) * Pagesize;
            string ChannelIDList = "";
            List<Model.Channel> ChannelList = new BLL.Channel().GetList(p => p.Parentid == ParentID);

            foreach (Model.Channel channel in ChannelList)
            {
                ChannelIDList = $"{ChannelIDList}{channel.ID},";
            }

            string[] IDArr = ChannelIDList.Split(',');

            var enumItemList =
                db.Articles.AsEnumerable().Where(p => IDArr.Contains(p.Channelid.ToString()) && p.State == 0).ToList();

            ArticleList list = new ArticleList();
            list.AllCount = enumItemList.Count();
            List<Model.Article> pageList =
                enumItemList.OrderByDescending(p => p.IsTop).ThenByDescending(p => p.ID).Skip(
                    SkipCount).
                    Take(Pagesize).ToList();
            pageList = FormatUrl(pageList);
            list.List = pageList;
            list.PageSize = Pagesize;
            list.PageIndex = Pageindex;

            return list;
        }
    }
}
