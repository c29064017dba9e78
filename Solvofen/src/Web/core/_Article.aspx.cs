/*
 * Renders a front-end article page. The site configuration is loaded when the page is constructed;
 * on load the active theme folder must exist before a VelocityHelper is set up with common data.
 * LoadArticle then resolves the article from route values or the query string, increments and
 * saves its click count, blanks the author's password, puts the article, channel and SEO values
 * into the template context, and renders either the article's own template or article.html.
 */
using System;
using Solvofen.Model;
using Solvofen.BLL;
using System.Linq;
using Solvofen.TemplateEngine;

namespace Web.core
{
	public partial class _Article : System.Web.UI.Page
	{
		VelocityHelper vh = null;
		string templatePath = "";
		string themeurl = "";
		/// <summary>
		/// This initializer runs once per request, when the page object is constructed, so
		/// Page_Load sees fresh settings.
		/// </summary>
		Solvofen.Model.Config ModelConfig = new Solvofen.BLL.Config().GetMaxModel();
		int ArticleID = 0;
		string Articlename="";
		Solvofen.Model.Channel ModelChannel = null;
		Solvofen.BLL.Channel BLLChannel = new Solvofen.BLL.Channel();
		Solvofen.Model.Article ModelArticle=null;
		Solvofen.BLL.Article BLLArticle = new Solvofen.BLL.Article();
		protected void Page_Load(object sender, EventArgs e)
		{

			if (ModelConfig==null)
			{
				Response.Write("系统配置出错");
				return;
			}

			themeurl = string.Format("/kzcms/themes/{0}/", ModelConfig.Theme);
			templatePath = Server.MapPath(themeurl);

			if (!System.IO.Directory.Exists(templatePath))
			{
				Response.Write(string.Format("主题{0}不存在！", ModelConfig.Theme));
				return;
			}
			//声明并初始化VelocityHelper实例
			vh = new VelocityHelper(templatePath);
			vh.themeurl = themeurl;
			vh.ModelConfig = ModelConfig;
			// LoadCommon is called after themeurl and ModelConfig are assigned, so the common data
			// can use both.
			vh.LoadCommon();

			LoadArticle();

		}


		private void LoadArticle()
		{
			// Route values win; the query string is consulted only when the route gave 0 for the
			// ID or an empty name.
			ArticleID = RouteData.Values["ArticleID"] == null ? 0 : Convert.ToInt32(RouteData.Values["ArticleID"]);
			Articlename = RouteData.Values["Articlename"] == null ? "" : RouteData.Values["Articlename"].ToString();
		ArticleID = ArticleID == 0 ? Solvofen.Common.DNTRequest.GetInt("ArticleID", 0) : ArticleID;
		Articlename = Articlename == "" ? Solvofen.Common.DNTRequest.GetString("Articlename") : Articlename;
			//优先根据ArticleID查询
			ModelArticle = BLLArticle.GetList(p => p.ID == ArticleID && p.State==0).FirstOrDefault();
			if (ModelArticle!=null)
			{
				if (Articlename!="")
				{
					if (ModelArticle.Filename!=Articlename)
					{
						vh.NotFound();
						// Response.End stops the request after the not-found output, so the
						// article is not rendered as well.
						Response.End();
					}
				}
			}
			else
			{
				//如果URL中传的是文章标识
				if (Articlename!="")
				{
					// The name is used as a lookup only when no article matched the ID.
					ModelArticle = BLLArticle.GetList(p => p.Filename == Articlename && p.State == 0).FirstOrDefault();
				}
				
			}
			if (ModelArticle == null)
			{
				vh.NotFound();
				return;
			}

			string returnvalue = "";
			//点击率+1
			ModelArticle.Clicks++;
			BLLArticle.Update(ModelArticle,ref returnvalue);


			//格式化URL
			ModelArticle = new Solvofen.TemplateEngine.Article().FormatUrl(ModelArticle);
			//屏蔽掉密码字段
			if (ModelArticle.Admin != null)
			{
				// The password is blanked on the object handed to the template, after FormatUrl,
				// so templates cannot output it.
				ModelArticle.Admin.PassWord = "";
			}
			ModelChannel= BLLChannel.Get(ModelArticle.Channelid);

			vh.Put("articleid",ArticleID);
			vh.Put("channel",ModelChannel);
			vh.Put("articlename",Articlename);
			vh.Put("article",ModelArticle);
			vh.Put("page",this.Page);
			vh.Put("pagetype","article");
			// With an empty SeoTitle the title is "ArticleTitle-SiteSeoTitle". Otherwise
			// placeholders are replaced: for example, "${articletitle} | ${sitename}" with the
			// title Hello and the site MySite gives "Hello | MySite".
			vh.Put("title",string.IsNullOrEmpty(ModelArticle.SeoTitle)? string.Format("{0}-{1}",ModelArticle.Title,ModelConfig.SeoTitle):ModelArticle.SeoTitle.Replace("${sitename}",ModelConfig.Sitename).Replace("${channelname}",ModelChannel.Name).Replace("${articletitle}",ModelArticle.Title));
			vh.Put("keywords",string.IsNullOrEmpty(ModelArticle.SeoKeywords)? ModelConfig.SeoKeywords:ModelArticle.SeoKeywords);
			vh.Put("description",string.IsNullOrEmpty(ModelArticle.SeoDescription)? ModelConfig.SeoDescription:ModelArticle.SeoDescription);

			//加载自定义文章模板
			if (ModelArticle.PageTheme != "")
			{
				vh.Display(ModelArticle.PageTheme);
			}
			else
			{
				vh.Display("article.html");
			}
		}
	}

}
