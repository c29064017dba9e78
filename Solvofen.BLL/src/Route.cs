/*
 * Builds the URL rewrite table from an XML file and registers it with ASP.NET routing. GetList
 * reads the file's item elements into Route models, fills in the target page and display name from
 * each item's type, keeps one entry per type and caches the list with a dependency on the file, so
 * editing the file drops the cache and the next call rereads it. RegisterRoutes clears the route
 * collection, then either maps each entry with regex constraints plus a final catch-all not-found
 * route, or, before installation, sends every URL to the install page.
 */
using System;    //包含类DateTime类 
using System.Collections.Generic;   //用于List<>泛型集合类的引用 
using System.Data;
using System.Linq;
using System.Web;
using System.Xml;
using System.Web.Routing;
using Solvofen.Model;
namespace Solvofen.BLL
{
    /// <summary>
    /// 伪静态路由设置
    /// </summary>
    public class Route
    {
        /// <summary>
        /// 获取Url列表
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Route> GetList()
        {
            // True when a usable cached list exists and the file need not be read.
            bool cached = false;
            List<Solvofen.Model.Route> routelist = null;
            //如果网页编译或重新启动，需要进行重新建立缓存
            object cacheItem = System.Web.HttpRuntime.Cache.Get(Solvofen.Common.Config.RewritecacheKey);
            // A missing item, a null list or an empty list all leave cached false and fall through
            // to reloading the file.
            if (cacheItem != null)
            {
                //判断Cache，检测是否有内容 
                routelist = (List<Solvofen.Model.Route>)System.Web.HttpRuntime.Cache.Get(Solvofen.Common.Config.RewritecacheKey);
                if (routelist != null)
                {
                    //判断缓存内容总数是否大于0
                    if (routelist.Count() > 0)
                    { cached = true; }
                }
            }
            //如果缓存中不存在，就读取文件到缓中
            if (!cached)
            {
                // MapPath goes through HttpContext.Current, so this branch needs a current
                // request.
                string XmlPath = HttpContext.Current.Server.MapPath(Solvofen.Common.Config.RewriteUrl);

                routelist = new List<Solvofen.Model.Route>();

                XmlDocument xDoc = new XmlDocument();
                // With no resolver, loading fetches no external DTDs or entities.
                xDoc.XmlResolver = null;
                xDoc.Load(XmlPath);
                XmlNode Root = xDoc.SelectSingleNode("rewrite");
                // Expects a root element named rewrite; its non-comment children named item, in
                // any letter case, become routes, and each needs url and type attributes or
                // reading Value throws.
                foreach (XmlNode node in Root.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Comment)
                    {
                        if (node.Name.ToLower() == "item")
                        {
                            Solvofen.Model.Route ModelRoute = new Solvofen.Model.Route();
                            ModelRoute.Url = node.Attributes["url"].Value;
                            ModelRoute.Type = node.Attributes["type"].Value;
                             // A type outside these cases leaves File and Name unset. List and
                             // ListPage share the channel page but stay separate entries because
                             // their types differ.
                             switch(ModelRoute.Type)
                             {
                                 case "Default":
                                     ModelRoute.File = "~/kzcms/core/_Default.aspx";
                                     ModelRoute.Name = "首页";
                                     break;
                                 case "Search":
                                     ModelRoute.File = "~/kzcms/core/_Search.aspx";
                                     ModelRoute.Name = "搜索";
                                     break;
                                 case "List":
                                     ModelRoute.File = "~/kzcms/core/_Channel.aspx";
                                     ModelRoute.Name = "栏目";
                                     break;
                                 case "ListPage":
                                     ModelRoute.File = "~/kzcms/core/_Channel.aspx";
                                     ModelRoute.Name = "栏目";
                                     break;
                                 case "Article":
                                     ModelRoute.File = "~/kzcms/core/_Article.aspx";
                                     ModelRoute.Name = "文章";
                                     break;
                                 case "NotFound":
                                     ModelRoute.File = "~/kzcms/core/_404.aspx";
                                     ModelRoute.Name = "未找到";
                                     break;
                                 case "Feedback":
                                     ModelRoute.File = "~/kzcms/core/_Feedback.aspx";
                                     ModelRoute.Name = "留言";
                                     break;

                             }
                            //按类型不重复添加
                             if (routelist.Where(p => p.Type == ModelRoute.Type).Count() == 0)
                             {
                                 // Only the first item of each type is kept, e.g. a second Article
                                 // item is ignored; this keeps the route names built from Type
                                 // unique in RegisterRoutes.
                                 routelist.Add(ModelRoute);
                             }
                        }
                    }
                }

                //将表格数据存入缓存，建立缓存依赖
                if (routelist != null)
                {
                    // The CacheDependency on XmlPath evicts the list when the file changes.
                    HttpRuntime.Cache.Insert(Solvofen.Common.Config.RewritecacheKey, routelist, new System.Web.Caching.CacheDependency(XmlPath));
                }
            }
            return routelist;
        }
        /// <summary>
        /// 重新加载路由
        /// </summary>
        /// <param name="routes">RouteTable.Routes</param>
        public void RegisterRoutes(RouteCollection routes)
        {
            //清除所有路由
            routes.Clear();
            // 排除axd文件类型，不然会报错
            //MapPageRoute用来对网页路由
            //MapRoute用来对一般路由设定
            routes.Ignore("{resource}.axd/{*pathInfo}");

            if (Solvofen.Common.Config.Install)
            {
                //正式加载路由
                List<Solvofen.Model.Route> routelist = new Route().GetList();
                //自定义约束
                RouteValueDictionary constraints;
                foreach (Solvofen.Model.Route item in routelist)
                {
                    // A fresh dictionary per route, so constraints from one URL do not carry over
                    // to the next. Routing matches each regex against the whole parameter value,
                    // e.g. {ChannelID} accepts 12 but not abc.
                    constraints = new RouteValueDictionary();
                    if (item.Url.Contains("{ChannelID}"))
                    { constraints.Add("ChannelID", @"\d+"); }
                    if (item.Url.Contains("{Keyword}"))
                    { constraints.Add("Keyword", @".+"); }
                    if (item.Url.Contains("{Channelname}"))
                    { constraints.Add("Channelname", @"[A-Za-z0-9_]+"); }
                    if (item.Url.Contains("{ArticleID}"))
                    { constraints.Add("ArticleID", @"\d+"); }
                    if (item.Url.Contains("{Articlename}"))
                    { constraints.Add("Articlename", @"[A-Za-z0-9_-]+"); }
                    if (item.Url.Contains("{FormID}"))
                    { constraints.Add("FormID", @"\d+"); }
                    if (item.Url.Contains("{Formname}"))
                    { constraints.Add("Formname", @"\w+"); }
                    if (item.Url.Contains("{Page}"))
                    { constraints.Add("Page", @"\d+"); }
                    // Route names are "Page" plus the type, e.g. PageList; checkPhysicalUrlAccess
                    // is false.
                    routes.MapPageRoute("Page" + item.Type, item.Url, item.File, false, null, constraints);//后面的两个参数用于约束，首先：自定义约束参数；再后：自定义约束参数的值，以正则表达式定义。
                }
                // Added last, so the catch-all only receives URLs that no earlier route matched.
                routes.MapPageRoute("NotFound", "{*NotFound}", "~/kzcms/core/_404.aspx");
            }
            else
            {
                // Not installed: every URL, whatever its path, is served by the install page.
                routes.MapPageRoute("NotFound", "{*NotFound}", Solvofen.Common.Config.InstallUrl);
            }
        }
    }
}
