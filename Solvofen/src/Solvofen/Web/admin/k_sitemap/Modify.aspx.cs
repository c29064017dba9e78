/*
 * Builds an HTML list of links to each channel returned by channel.GetList with an empty filter
 * and to each of that channel's articles. The list is stored through a FileHelper bound to
 * /baidu_sitemap.html and echoed to the response. The click handler first checks the modifyarticle
 * permission, then reads site settings from config.GetMaxModel, and generates nothing when that
 * returns null.
 */
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.Web.UI;
using System;
using System.Data;
using System.Text;


namespace Solvofen.Web.admin.k_sitemap
{
    public partial class Modify : UI.admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!CheckPurview("modifyarticle"))
            {
                ShowError("你没有权限访问！");
                return;
            }
            StringBuilder sb = new StringBuilder();
            Solvofen.BLL.channel channelServices = new Solvofen.BLL.channel();
            Solvofen.BLL.article articleServices = new Solvofen.BLL.article();
            Solvofen.BLL.config configServices = new Solvofen.BLL.config();

            Solvofen.Model.config Config = configServices.GetMaxModel();
            DataSet ds1;
            DataSet ds2;
            int i = 0;
            int j = 0;
            int k = 0;
            int l = 0;
            int m = 0;
            string channelname = "";
            string channelurl = "";
            string seotitlec = "";
            string seotitlec2 = "";
            string articlename = "";
            string articleurl = "";
            string seotitlea = "";
            string seotitlea2 = "";
            // A UrlRewrite value of 2 selects .html links; any other value, or a missing config,
            // selects .aspx.
            var ext = Config != null && Config.UrlRewrite == 2 ? ".html" : ".aspx";
            var endstring = "";
            if (Config != null)
            {
                //生成百度网站地图
                Response.Write("开始生成百度网站地图。。。<br><br>");
                // A failure while reading rows leaves endstring empty, so only the failure message
                // appears; a failure while handing the text to FileHelper still echoes the built
                // list below.
                try //此处预防出错
                {

                    ds1 = channelServices.GetList("");
                    i = ds1.Tables[0].Rows.Count;
                    if (i > 0)
                    {
                        k = 0;
                        for (; k < ds1.Tables[0].Rows.Count; k++)
                        {
                            channelname = ds1.Tables[0].Rows[k]["channelname"].ToString();
                            channelurl = ds1.Tables[0].Rows[k]["filename"].ToString();
                            seotitlec2 = ds1.Tables[0].Rows[k]["SeoTitle"].ToString();
                            // An empty SeoTitle falls back to the channel name joined to the site
                            // title, so channel News on a site titled Demo gives News-Demo.
                            seotitlec = seotitlec2 == "" ? string.Format("{0}-{1}", channelname, Config.SeoTitle) : seotitlec2;

                            sb.AppendFormat("<a href='{0}/{1}{2}'>{3}</a><br>", Config.Url, channelurl, ext, seotitlec);

                            // Articles are fetched per channel by a channelid condition built from
                            // the row's id.
                            ds2 = articleServices.GetList("channelid=" + Convert.ToInt32(ds1.Tables[0].Rows[k]["id"]));
                            j = ds2.Tables[0].Rows.Count;
                            if (j > 0)
                            {
                                l = 0;
                                for (; l < ds2.Tables[0].Rows.Count; l++)
                                {
                                    articlename = ds2.Tables[0].Rows[l]["title"].ToString();
                                    articleurl = ds2.Tables[0].Rows[l]["filename"].ToString();
                                    seotitlea2 = ds2.Tables[0].Rows[l]["SeoTitle"].ToString();
                                    // Articles use the same fallback with three parts: article
                                    // Intro in channel News on site Demo gives Intro-News-Demo.
                                    seotitlea = seotitlea2 == "" ? string.Format("{0}-{1}-{2}", articlename, channelname, Config.SeoTitle) : seotitlea2;

                                    // Article links sit under the channel filename, so channel
                                    // news, article intro and ext .html give Config.Url followed
                                    // by /news/intro.html.
                                    sb.AppendFormat("<a href='{0}/{1}/{2}{3}'>{4}</a><br>", Config.Url, channelurl, articleurl, ext, seotitlea);

                                }
                            }
                            // A blank line separates one channel group from the next.
                            sb.Append("<br>");
                        }
                    }
                    endstring = sb.ToString();
                    FileHelper fileHelper = new FileHelper("/baidu_sitemap.html");
                    fileHelper.file = endstring;
                }
                catch (Exception)
                {
                    Response.Write("生成百度网站地图失败。");
                }
            }
            Response.Write(endstring);
        }
        private string GetUrl(string channel,string article)
        {

            return "";
        }
    }
}
