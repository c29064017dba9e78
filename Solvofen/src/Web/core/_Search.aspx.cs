/*
 * Renders the public search page through the current theme's Velocity templates. It loads the
 * config record, checks that the theme folder exists and sets up a VelocityHelper with the common
 * variables. LoadSearch then adds the keyword, page and SEO values and displays search.html. Route
 * values take priority over query-string values.
 */
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.TemplateEngine;
using System;
using System.IO;
using System.Web;
using Config = Solvofen.BLL.Config;

namespace Web.core
{
    public partial class _Search : System.Web.UI.Page
    {
        VelocityHelper vh = null;
        int PageIndex = 0;
        private string templatePath = "";
        private string themeurl = "";
        private string Keyword = "";
        /// <summary>
        /// This initializer runs when the page object is built, before Page_Load checks it for
        /// null.
        /// </summary>
        private Solvofen.Model.Config ModelConfig = new Config().GetMaxModel();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ModelConfig == null)
            {
                Response.Write("系统配置出错");
                return;
            }
            // For example, Theme "default" gives "/kzcms/themes/default/", which is mapped to a
            // disk folder next.
            themeurl = string.Format("/kzcms/themes/{0}/", ModelConfig.Theme);
            templatePath = Server.MapPath(themeurl);
            if (!System.IO.Directory.Exists(templatePath))
            {
                Response.Write(string.Format("主题{0}不存在！", ModelConfig.Theme));
                return;
            }
            vh = new VelocityHelper(templatePath);
            vh.themeurl = themeurl;
            vh.ModelConfig = ModelConfig;
            vh.LoadCommon();//加载公共变量
            LoadSearch();
        }

        public void LoadSearch()
        {
            // The query string is used only when the route gives no keyword or page 0. For
            // example, route Page 2 with query PageIndex 5 gives 2.
            Keyword = RouteData.Values["Keyword"] == null ? "" : RouteData.Values["Keyword"].ToString();
            PageIndex = RouteData.Values["Page"] == null ? 0 : Convert.ToInt32(RouteData.Values["Page"]);
            PageIndex = PageIndex == 0 ? DNTRequest.GetInt("PageIndex", 0) : PageIndex;
            Keyword = Keyword == "" ? DNTRequest.GetString("Keyword") : Keyword;
            // The keyword is HTML-encoded once, and that encoded form goes into keyword, title and
            // keywords. The title joins it to SeoTitle with a hyphen.
            string encodedKeyword = HttpUtility.HtmlEncode(Keyword);
            vh.Put("pagetype", "search");
            vh.Put("keyword", encodedKeyword);
            vh.Put("page", PageIndex);
            vh.Put("title", string.Format("{0}-{1}", encodedKeyword, ModelConfig.SeoTitle));
            vh.Put("keywords", encodedKeyword);
            vh.Put("description", ModelConfig.SeoDescription);
            vh.Display("search.html");
        }
    }
}
