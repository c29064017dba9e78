/*
 * Renders a public channel list page through the Velocity template engine. The site configuration
 * is loaded when the page object is created. Page_Load checks that configuration and that the
 * configured theme folder exists, sets up VelocityHelper with the theme and common data, then
 * calls LoadList. LoadList resolves the channel from route values or the query string and fills
 * the SEO and paging variables. It then displays the channel's own list template or "list.html".
 */
using System;
using System.Data;
using System.Web;
using System.IO;
using System.Text;
using System.Web.UI;
using Solvofen.Common;
using Solvofen.TemplateEngine;
using Solvofen.Model;
using Solvofen.BLL;
using System.Web.UI.WebControls;
using System.Linq;

namespace Web.core
{
    public class _Channel : Page
    {
        VelocityHelper vh = null;
         string templatePath = "";
         string themeurl = "";//模板主题路径
        /// <summary>
        /// Loaded in a field initializer, so it is read once per request before Page_Load runs.
        /// </summary>
        Solvofen.Model.Config ModelConfig = new Solvofen.BLL.Config().GetMaxModel();
        int ChannelID = 0;
        int PageIndex = 0;
        string Channelname = "";
        Solvofen.Model.Channel ModelChannel = null;
        Solvofen.BLL.Channel BLLChannel = new Solvofen.BLL.Channel();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ModelConfig == null)
            {
                Response.Write("系统配置出错");
                return;
            }
            //判断主题文件是否存在
            themeurl = string.Format("/kzcms/themes/{0}/",ModelConfig.Theme);
            // Server.MapPath turns the theme URL into a physical folder; both forms are kept
            // because the engine needs the folder and templates need the URL.
            templatePath = Server.MapPath(themeurl);
            if (!Directory.Exists(templatePath))
            {
                Response.Write(string.Format("主题{0}不存在！",ModelConfig.Theme));
                return;
            }
            //创建模板类对象
            vh = new VelocityHelper(templatePath);
            vh.themeurl = themeurl;
            vh.ModelConfig = ModelConfig;
            vh.LoadCommon();
            LoadList();
        }


        /// <summary>
        /// 显示显示栏目列表
        /// </summary>
        /// <returns></returns>
        void LoadList()
        {
            ChannelID = RouteData.Values["ChannelID"] == null ? 0 : Convert.ToInt32(RouteData.Values["ChannelID"]);
            Channelname = RouteData.Values["Channelname"] == null ? "" : RouteData.Values["Channelname"].ToString();
            PageIndex = RouteData.Values["Page"] == null?0:Convert.ToInt32(RouteData.Values["Page"]);

            // Route values take priority; the query string is consulted only when the route gives
            // 0 or an empty name.
            ChannelID = ChannelID == 0 ? DNTRequest.GetInt("ChannelID", 0) : ChannelID;
            PageIndex = PageIndex == 0 ? DNTRequest.GetInt("PageIndex", 0) : PageIndex;
            Channelname = Channelname == "" ? DNTRequest.GetString("Channelname") : Channelname;

            ModelChannel = BLLChannel.Get(ChannelID);
            if (ModelChannel != null)
            {
                // When both an ID and a name are supplied, they must refer to the same channel,
                // otherwise NotFound is called.
                if (Channelname != "") {
                    if (ModelChannel.Filename != Channelname)
                    {
                        vh.NotFound();
                    }
            }
            }
            else {
                // If the ID matches nothing, the channel is looked up by its filename instead, so
                // name-only URLs work.
                ModelChannel = BLLChannel.GetList(p=>p.Filename  == Channelname).FirstOrDefault();
            }
            if (ModelChannel == null)
            {
                vh.NotFound();
                return;
            }

            vh.Put("pagetype", "channel");
            // channelid is the requested ID, which stays 0 when the channel was found by filename;
            // the channel object itself carries the real ID.
            vh.Put("channelid", ChannelID);
            vh.Put("channelname", Channelname);
            vh.Put("channel", ModelChannel);
            vh.Put("page", PageIndex);

            // Without a channel SEO title, the title is "Name-site SEO title". Otherwise the
            // placeholders are substituted; for example, "${channelname} | ${sitename}" with
            // channel "News" and site "Demo" gives "News | Demo".
            vh.Put("title", (string.IsNullOrEmpty(ModelChannel.SeoTitle)? string.Format("{0}-{1}",ModelChannel.Name,ModelConfig.SeoTitle) :ModelChannel.SeoTitle.Replace("${sitename}", ModelConfig.Sitename).Replace("${channelname}", ModelChannel.Name)));//设置seo title
            vh.Put("keywords", (string.IsNullOrEmpty(ModelChannel.SeoKeywords) ? ModelConfig.SeoKeywords: ModelChannel.SeoKeywords));
            vh.Put("description", (string.IsNullOrEmpty(ModelChannel.SeoDescription) ? ModelConfig.SeoDescription : ModelChannel.SeoDescription));

            // A channel-specific list template overrides the theme's default "list.html".
            if (ModelChannel.ListTheme != "")
            {
                vh.Display(ModelChannel.ListTheme);
            }
            else {
                vh.Display("list.html");
            }
        }

    }
}
