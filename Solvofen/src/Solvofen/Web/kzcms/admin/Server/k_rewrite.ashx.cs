/*
 * Admin endpoint that rewrites the URL patterns in the rewrite configuration file. When Act is
 * "Update" and the user passes the "高级管理员" purview check, five posted patterns are written into
 * the matching item nodes. The file is then saved, its cache entry dropped and routes registered
 * again. The reply is JSON from JsonHelper.ToJson, with "1" for success and "0" for refusal or
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Web;
using System.Web.SessionState;
using Solvofen.Common;
using System.Web.Routing;

namespace Solvofen.Web.kzcms.admin.Server
{
    /// <summary>
    /// Url重写
    /// </summary>
    public class Rewrite : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Read when the handler is constructed; IsReusable returns false, so each request gets a
        /// new instance with its own Act and html.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;

        public void ProcessRequest(HttpContext context)
        {
            if (Solvofen.BLL.Session.CheckPurview("高级管理员"))
            {
                // An Act other than "Update" leaves html empty, so the response body is empty.
                switch (Act)
                {
                    case "Update":
                        html = Update();
                        break;
                }
            }
            else
            {
                html = Solvofen.Common.JsonHelper.ToJson("0", "没有权限访问");
            }
            context.Response.Write(html);
            context.Response.End();
        }

        private string Update()
        {
            // Values arrive escaped and are unescaped before being stored as the new url
            // attributes.
            String FeedbackUrl = StringHelper.UnEscape(DNTRequest.GetString("Feedback"));
            String SearchUrl = StringHelper.UnEscape(DNTRequest.GetString("Search"));
            String ListUrl = StringHelper.UnEscape(DNTRequest.GetString("List"));
            String ListPageUrl = StringHelper.UnEscape(DNTRequest.GetString("ListPage"));
            String ArticleUrl = StringHelper.UnEscape(DNTRequest.GetString("Article"));
            try
            {
                //加载url配置文件
                string XmlPath = HttpContext.Current.Server.MapPath(Config.RewriteUrl);
                XmlDocument xmldoc = new System.Xml.XmlDocument();
                xmldoc.Load(XmlPath);
                var root = xmldoc.SelectSingleNode("rewrite");
                foreach (XmlNode xn in root.ChildNodes)
                {
                    // Only non-comment children named item, in any letter case, are updated. The
                    // type attribute must match one of the cases exactly, and any other type keeps
                    // its url.
                    if (xn.NodeType != XmlNodeType.Comment)
                    {
                        if (xn.Name.ToLower() == "item")
                        {
                            string Type = xn.Attributes["type"].Value;
                            switch (Type)
                            {
                                case "Feedback":
                                    xn.Attributes["url"].Value = FeedbackUrl;
                                    break;
                                case "Search":
                                    xn.Attributes["url"].Value = SearchUrl;
                                    break;
                                case "List":
                                    xn.Attributes["url"].Value = ListUrl;
                                    break;
                                case "ListPage":
                                    xn.Attributes["url"].Value = ListPageUrl;
                                    break;
                                case "Article":
                                    xn.Attributes["url"].Value = ArticleUrl;
                                    break;
                            }
                        }
                    }
                }
                // The file is saved before the cache entry is removed and routes are registered
                // again, so both later steps run after the new values are on disk.
                xmldoc.Save(XmlPath);
                //更新cache
                HttpRuntime.Cache.Remove(Config.RewritecacheKey);
                //刷新url重写
                new Solvofen.BLL.Route().RegisterRoutes(RouteTable.Routes);
                return Solvofen.Common.JsonHelper.ToJson("1", "修改成功");
            }
            catch (Exception ee)
            {
                // An exception before Save leaves the file untouched, while one raised afterwards
                // reports failure even though the file was already rewritten; the exception text
                // is appended to the message.
                return Solvofen.Common.JsonHelper.ToJson("0", "修改Url重写方式失败" + ee.ToString());
            }
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
