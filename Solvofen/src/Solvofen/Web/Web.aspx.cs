/*
 * Serves every public page of the site by choosing a template under /themes/ and rendering it
 * through VelocityHelper. Page_Load reads the channel, article and page query values, loads the
 * site configuration and creates the template engine. LoadCommon then puts site-wide values into
 * the engine, and LoadDefault picks an article, list or home template and adds page-specific
 * values. Display renders that template, either on each request or through a cache file keyed by
 * the channel, article and page fields, which LoadDefault may clear first. Page_Error turns
 * request-validation failures into a short message.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Solvofen.Common;
using Solvofen.Web.UI;
using Solvofen.TemplateEngine;
using Solvofen.BLL;
using Solvofen.Model;



namespace Solvofen.Web
{
    /// <summary>
    /// Request state is kept in instance fields, so Page_Load, LoadCommon, LoadDefault and Display
    /// share it without passing it along.
    /// </summary>
    public class Web : System.Web.UI.Page
    {
        /// <summary>
        /// 模板相对路径
        /// </summary>
        private string rawurl = "";
        /// <summary>
        /// 频道url
        /// </summary>
        private string channelurl = "";
        /// <summary>
        /// 文章url
        /// </summary>
        private string articleurl = "";
        /// <summary>
        /// 分页
        /// </summary>
        private int page = 0;
        /// <summary>
        /// 模板引擎
        /// </summary>
        private VelocityHelper vh = null;
        /// <summary>
        /// 模板路径
        /// </summary>
        private string templatePath = null;
        /// <summary>
        /// 配置
        /// </summary>
        private Solvofen.Model.config Modelconfig;
        /// <summary>
        /// 栏目
        /// </summary>
        private Solvofen.TemplateEngine.channel TEchannel = new Solvofen.TemplateEngine.channel();
        /// <summary>
        /// 文章
        /// </summary>
        private Solvofen.TemplateEngine.article TEarticle = new Solvofen.TemplateEngine.article();
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            channelurl = RequestHelper.QueryString("channel", true);
            articleurl = RequestHelper.QueryString("article", true);
            page = RequestHelper.QueryInt("page", 0);
            // A page value takes precedence over an article. For example, ?channel=news&page=2
            // gives ../../ and themeurl ../../themes/, ?channel=news&article=a1 gives ../, and a
            // bare request keeps the empty prefix, so themeurl is themes/.
            if (page > 0)
            {
                rawurl = "../../";
            }
            else
            {
                if (articleurl != "")
                {
                    rawurl = "../";
                }
            }

            Modelconfig = new Solvofen.TemplateEngine.config().GetMaxModel();
            if (Modelconfig == null)
            {
                Response.Write("系统设置不正确！");
                return;
            }
            templatePath = Server.MapPath("/themes/");
            if (!Directory.Exists(templatePath))
            {
                Response.Write("系统错误！");
                return;
            }

            vh = new VelocityHelper(templatePath);//声明模板路径
            // LoadCommon must run after Modelconfig, rawurl and vh are set above; LoadDefault then
            // adds per-page values to the same engine.
            LoadCommon();//加载公用内容
            // Either lookup may return null. LoadDefault treats a null channel as the home page
            // and then ignores the article.
            Solvofen.Model.channel Modelchannel = TEchannel.GetModelByFilename(channelurl);//对应栏目
            Solvofen.Model.article Modelarticle = TEarticle.GetModelByFilename(articleurl);//对应文章
            LoadDefault(Modelchannel, Modelarticle, page);
        }
        #region 公用内容
        /// <summary>
        /// 公用内容
        /// </summary>
        protected void LoadCommon()
        {
            // Values put here are visible to every template, whichever page LoadDefault picks.
            vh.Put("config", Modelconfig);//Web配置信息
            vh.Put("siteurl", Modelconfig.Url);//网站域名
            vh.Put("sitename", Modelconfig.Sitename);//网站名称
            vh.Put("copyright", Modelconfig.Copyright.Replace("${url}", Modelconfig.Url).Replace("${sitename}", Modelconfig.Sitename).Replace("${icp}", Modelconfig.Icp).Replace("${statscript}", Modelconfig.StatScript));//公司备案信息,底部统计代码
            vh.Put("themeurl", string.Format("{0}themes/", rawurl));
            vh.Put("request_page", page);//页码
            // New helper instances are exposed so templates can call their methods while
            // rendering, to query articles, channels, labels, pagers and forms.
            vh.Put("method_article", new Solvofen.TemplateEngine.article());
            vh.Put("method_channel", new Solvofen.TemplateEngine.channel());
            vh.Put("method_lable", new Solvofen.TemplateEngine.Lable());
            vh.Put("method_pager", new Solvofen.TemplateEngine.Pager());
            vh.Put("method_form", new Solvofen.TemplateEngine.form());
            vh.Put("systemversion", Solvofen.Model.system.Version);
            vh.Put("systemsign", Solvofen.Model.system.Sign);
            vh.Put("systemname", Solvofen.Model.system.Sitename);
            vh.Put("systemurl", Solvofen.Model.system.Siteurl);
        }
        #endregion
        #region

        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="Modelchannel">栏目</param>
        /// <param name="Modelarticle">文章</param>
        /// <param name="page">分页</param>
        protected void LoadDefault(Solvofen.Model.channel Modelchannel, Solvofen.Model.article Modelarticle, int page)
        {
            // If the channel's theme value is empty, Display finds no file at the bare themes path
            // and redirects to 404.aspx.
            string templateFile = "";//模板页面
            #region 内页
            if (Modelchannel != null)
            {
                string title;//标题
                string keywords;//关键词
                string description;//描述
                if (Modelarticle != null)//内容页
                {
                    // Article page: each SEO field falls back when the article's own value is
                    // empty. The title falls back to article-channel-site; for example, Intro,
                    // News and site SeoTitle Demo give Intro-News-Demo.
                    title = Modelarticle.SeoTitle == "" ? string.Format("{0}-{1}-{2}", Modelarticle.Title, Modelchannel.Channelname, Modelconfig.SeoTitle) : Modelarticle.SeoTitle;
                    keywords = Modelarticle.SeoKeywords == "" ? Modelconfig.SeoKeywords : Modelarticle.SeoKeywords;
                    description = Modelarticle.SeoDescription == "" ? Modelconfig.SeoDescription : Modelarticle.SeoDescription;
                    // For example, channel 3 and article 12 give
                    // <Url>/form.aspx?channelid=3&articleid=12.
                    vh.Put("formurl", Modelconfig.Url + "/form.aspx?channelid=" + Modelchannel.ID + "&articleid=" + Modelarticle.ID);
                    vh.Put("title", title);
                    vh.Put("keywords", keywords);
                    vh.Put("description", description);
                    vh.Put("article", Modelarticle);
                    // Article pages use the channel's PageTheme, while list pages below use its
                    // ListTheme.
                    templateFile = Modelchannel.PageTheme;
                }
                else
                {
                    // No article matched, so this is a channel list. Clearing articleurl makes
                    // Display cache the page under the list's path even when an unknown article
                    // name was requested.
                    articleurl = "";
                    // For example, channel News with site SeoTitle Demo gives News-Demo when the
                    // channel has no SEO title of its own.
                    title = Modelchannel.SeoTitle == "" ? string.Format("{0}-{1}", Modelchannel.Channelname, Modelconfig.SeoTitle) : Modelchannel.SeoTitle;
                    keywords = Modelchannel.SeoKeywords == "" ? Modelconfig.SeoKeywords : Modelchannel.SeoKeywords;
                    description = Modelchannel.SeoDescription == "" ? Modelconfig.SeoDescription : Modelchannel.SeoDescription;
                    vh.Put("formurl", Modelconfig.Url + "/form.aspx?channelid=" + Modelchannel.ID);
                    vh.Put("title", title);
                    vh.Put("keywords", keywords);
                    vh.Put("description", description);
                    templateFile = Modelchannel.ListTheme;
                }
                // ishome lets templates tell the home page (1) from channel pages (0).
                vh.Put("ishome", 0);
                vh.Put("channel", Modelchannel);
                Display(templateFile);//读取生成静态文件
            #endregion
            }
            else
            {
                // No channel matched, so any unknown channel name shares the home page cache path
                // once channelurl is cleared.
                channelurl = "";
                // The home template name without .html is also tried as a channel filename. For
                // example, DefaultFile index.html looks up channel index; if found, it is exposed
                // to the home template.
                Modelchannel = TEchannel.GetModelByFilename(Modelconfig.DefaultFile.Replace(".html", ""));
                if (Modelchannel != null)
                {
                    vh.Put("channel", Modelchannel);
                }
                string title = Modelconfig.SeoTitle;
                string keywords = Modelconfig.SeoKeywords;
                string description = Modelconfig.SeoDescription;
                vh.Put("title", title);
                vh.Put("keywords", keywords);
                vh.Put("description", description);
                vh.Put("ishome", 1);
                Display(Modelconfig.DefaultFile);//读首页模板
            }
        }
        #endregion

        #region 404处理
        /// <summary>
        /// 出错，显示404页面
        /// </summary>
        protected void notfound()
        {
            // The status is set before rendering so the 404.html template is sent with a 404 code.
            Response.StatusCode = 404;
            vh.Put("title", string.Format("{0}-{1}", "页面没有找到", Modelconfig.SeoTitle));//标题
            vh.Put("keywords", Modelconfig.SeoKeywords);//关键词
            vh.Put("description", Modelconfig.SeoDescription);//描述
            Display("404.html");//读模板
            return;
        }
        #endregion

        #region 输出缓存
        /// <summary>
        /// 读模板并生成静态页面
        /// </summary>
        /// <param name="templateFile">模板文件</param>
        protected void Display(string templateFile)
        {
            // Response.Redirect(string) ends the response, so a missing template never reaches
            // rendering or caching.
            if (!File.Exists(templatePath + templateFile))
            {
                Response.Redirect("404.aspx");
            }
            string file = "";
            try
            {
                // A CacheClose value of 1 renders on every request; any other value stores the
                // rendered page as a file and reuses it.
                if (Modelconfig.CacheClose == 1)//不开启缓存
                {
                    file = vh.BuildString(templateFile);
                }
                else
                {
                    FileHelper fh = new FileHelper();//实例化文件操作类
                    // The cache path depends only on channelurl, articleurl and page, so
                    // LoadDefault's clearing of those fields decides which requests share a file.
                    string purl = fh.CacheUrl(channelurl, articleurl, page);//获取相对文件路径
                    FileInfo fileInfo = new FileInfo(Server.MapPath(purl));
                    // For a cache file that does not exist yet, FileInfo reports a LastWriteTime
                    // far in the past, so the age comes out large instead of throwing.
                    TimeSpan dt = DateTime.Now.Subtract(fileInfo.LastWriteTime);
                    // For example, a file written 25 hours ago is rendered again and overwritten,
                    // while one written 3 hours ago is served as it is.
                    if (!fh.exist() || (dt.TotalHours) > 24)
                    {
                        file = vh.BuildString(templateFile); //读模板数据
                        // Assigning fh.file stores the rendered text; the local copy is still what
                        // gets written to the response below.
                        fh.file = file; //生成静态文件
                    }
                    else
                    {
                        file = fh.file; //读文件
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, the exception is logged and a message written. file keeps whatever
                // it held, so an empty string follows when BuildString itself threw.
                Log.SaveException("Exception", ex);
                Response.Write("系统错误。");
            }
            Response.Write(file);
        }
        #endregion
        #region 过滤客户端请求

        /// <summary>
        /// 过滤客户端请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Error(object sender, EventArgs e)
        {
            Exception exc = Server.GetLastError();
            // Only request-validation exceptions are handled. A message with a back link is
            // written and the error cleared, so ASP.NET shows no error page; other errors are left
            // to normal handling.
            if (HttpContext.Current.Server.GetLastError() is HttpRequestValidationException)
            {
                HttpContext.Current.Response.Write("请输入合法的字符串【<a href=\"javascript:history.back(0);\">返回</a>】");
                HttpContext.Current.Server.ClearError();
            }
        }
        #endregion 
    }
}
