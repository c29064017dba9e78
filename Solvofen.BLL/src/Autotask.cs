/*
 * Up to three periodic background jobs are driven by calls to DoTask: publishing scheduled
 * articles, rebuilding the two sitemap files, and fetching a system message from a remote address.
 * Each job's last run time is stored as text under its own key through Log, and update runs a job
 * only once more minutes than its interval have passed since then. The sitemap job builds its url
 * entries in GetUrlList from route templates and from the channel, article and search lists. End
 * waits and then requests the configured site URL once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Solvofen.Common;
using Solvofen.Model;

namespace Solvofen.BLL
{
    /// <summary>
    /// 非框架自动处理后台任务
    /// </summary>
    public class Autotask
    {

        /// <summary>
        /// 开始所有任务
        /// </summary>
        public static void DoTask()
        {
            //1.读取最大间隔
            double maxtime = 0;
            // With no config row, maxtime stays 0 and the sitemap job is not scheduled at all.
            Solvofen.Model.Config config = new Config().GetMaxModel();
            if (config != null)
            {
                maxtime = config.SitemapTime;
            }

            update("PostArticle", 5);//定时发布
            
            if (maxtime > 0)
            {
                update("UpdateSitemap", maxtime); //更新Sitemap
            }
            // GetMsg is scheduled only while the static flag is false. Once a non-empty message
            // has arrived, it is no longer requested.
            if (!Solvofen.Common.Config.GetMsg)
            {
                update("GetMsg", 5);//获取系统信息
            }
        }

        /// <summary>
          /// 检查更新
        /// </summary>
        public static void update(string txt, double min)
        {
            //2.若超时，则更新定时文本时间参数
            //2.1读取时间
            var timepost = Log.ReadTime(txt);
            DateTime postdate;
            // An empty value means this key has never run. The current time is stored and used, so
            // the job does not run on this first call but waits a full interval.
            if (timepost == "")
            {
                Log.WriteTime(txt, DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
                postdate = DateTime.Now;
            }
            else
            {
                // Times are written and parsed with the invariant culture, so the stored text
                // reads back the same whatever the server locale.
                postdate = Convert.ToDateTime(timepost, System.Globalization.CultureInfo.InvariantCulture);
            }

            Boolean isupdate = false;

            //2.2判断是否超时
            TimeSpan span = DateTime.Now.Subtract(postdate);
            // The comparison is strictly greater. If the last run was at 10:00 and min is 5, a
            // call at 10:05 does nothing and a call at 10:06 runs the job and stores 10:06.
            if (span.TotalMinutes > min)
            {
               //2.3超时，则执行任务,并更新定时文本时间参数

                switch (txt)
                {

                    case "PostArticle":
                        PostArticle();
                        isupdate = true;
                        break;
                    case "UpdateSitemap":
                        UpdateSitemap();
                        isupdate = true;
                        break;
                    case "GetMsg":
                        GetMsg();
                        isupdate = true;
                        break;
                    default:
                        break;
                }

                // An unknown key runs nothing, and its stored time is left unchanged.
                if (isupdate)
                {
                    //更新时间
                    Log.WriteTime(txt,DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

            }
        }

        /// <summary>
        /// 自动发布
        /// </summary>
        private static void PostArticle()
        {
            string ErrorMessage = "";
            Solvofen.BLL.Article bll = new Article();
             // State 2 with a Tasktime already passed marks an article due. Each one is set to
             // State 0 and saved separately, and any validation message is ignored.
             var list = bll.GetList(p => p.State == 2&&p.Tasktime<=DateTime.Now);
             foreach (var model in list)
             {
                 model.State = 0;//发布
                 bll.Update(model,ref ErrorMessage);
             }
        }

        /// <summary>
        /// 获取系统信息
        /// </summary>
        public static void GetMsg()
        {
            //1.读取配置信息
            string Url = "";
            string Sitename = "";
            Solvofen.Model.Config config = new Config().GetMaxModel();
            if (config != null)
            {
                Url = config.Url; Sitename = config.Sitename;
                // The AuthUrl template receives, in positions 0 to 4: site name, site URL,
                // version, sign and system name.
                string msgUrl = string.Format(Solvofen.Common.Config.AuthUrl, Sitename, Url, Solvofen.Common.Config.Version, Solvofen.Common.Config.Sign, Solvofen.Common.Config.Systemname);
                //2.把信息通过接口发送给远程系统
                string msg = new Solvofen.Common.Http().Get(msgUrl);
                // An empty reply leaves the flag false, so DoTask asks again after the next
                // 5-minute interval.
                if (msg != "")
                {
                    Solvofen.Common.Config.SystemMsg = msg;
                    Solvofen.Common.Config.GetMsg = true;
                }
            }

      
        }


        /// <summary>
        /// 结束
        /// </summary>
        public static bool End()
        {
             // The result is false on any exception during the wait or the request, after it is
             // logged. It is true once a response was received and closed.
             string Url = "";
                try
                {
                    Solvofen.Model.Config config = new Config().GetMaxModel();
                    if (config != null)
                    {
                        Url = config.Url;
                    }
                    //访问网站首页
                    Thread.Sleep(10000);//释放10秒
                    // No database or an empty URL when there is no configuration throws, which is
                    // logged and returns false.
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream mystream = response.GetResponseStream();
                    response.Close();
                }
                catch (Exception ex)
                {
                    Log.SaveException("Exception", ex);
                    return false;
                }  
            return true;
        }

        /// <summary>
        /// 更新Sitemap
        /// </summary>
        public static void UpdateSitemap()
        {
            string BaidusitemapPath = "/baidusitemap.xml"; string GoogleSitemapPath = "/googlesitemap.xml";
            string web = "";
            Solvofen.Model.Config config = new Config().GetMaxModel();
            if (config != null)
            {
                web = config.Url;
            }

            // No files are written when there is no config or its Url is empty.
            if (web != "")
            {
                //获取URL列表
               string urls=GetUrlList(web);
               StringBuilder baiduXml = new StringBuilder();
               StringBuilder googleXml = new StringBuilder();

               //添加百度SiteMap
               baiduXml.Append("<?xml  version=\"1.0\" encoding=\"utf-8\"?>\r\n");
               baiduXml.Append("<urlset>\r\n");

               baiduXml.Append(urls);
               baiduXml.Append("</urlset>\r\n");

               // Both documents share the same url entries. Only the Baidu one has an XML
               // declaration, and only the Google one declares a namespace.
               googleXml.Append("<urlset xmlns=\"http://www.google.com/schemas/sitemap/0.9\">\r\n");
               googleXml.Append(urls);
               googleXml.Append("</urlset>\r\n");


                // Each document is handed to FileHelper for its site-relative path by assigning
                // the text to the file property.
                FileHelper BaidusitemapFile = new FileHelper(BaidusitemapPath);
                BaidusitemapFile.file = baiduXml.ToString();
                FileHelper GooglesitemapFile = new FileHelper(GoogleSitemapPath);
                GooglesitemapFile.file = googleXml.ToString();
            }

        }

        /// <summary>
        /// 获取URL地址
        /// </summary>
        public static string GetUrlList(string Host)
        {
            #region 模块数据库
            var routelist = new Route().GetList();
            // Each route's Url is a template with placeholders such as {Channelname}, {ChannelID},
            // {ArticleID}, {Articlename} and {Keyword}. If a route type is missing, its variable
            // is null and throws when its Url is read below.
            var listRoute = routelist.FirstOrDefault(p => p.Type == "List");//列表模块
            var articleRoute = routelist.FirstOrDefault(p => p.Type == "Article");//文章模块
            var feedbackRoute = routelist.FirstOrDefault(p => p.Type == "Feedback");//反馈模块
            var searchRoute = routelist.FirstOrDefault(p => p.Type == "Search");//搜索模块
            #endregion

            #region 获得实体List
            Channel channelBll = new Channel();
            Article articleBll = new Article();
            Search searchBll = new Search();

            var channelList = channelBll.GetList();//栏目
            var articleList = articleBll.GetList();//文章
            var searchList = searchBll.GetList();//关键字库
            #endregion

            #region 构建URL

            StringBuilder sb = new StringBuilder();
            //1.首页
            sb.Append("<url>\r\n");
            sb.AppendFormat("<loc>{0}</loc>\r\n", Host);
            sb.Append("</url>\r\n");

            //2.栏目
            foreach (var channel in channelList)
            {
                // Only channels without their own Url are listed. With Host H, a list template
                // "list/{Channelname}" and Filename "news", the entry becomes "H/list/news".
                if (string.IsNullOrEmpty(channel.Url))
                {
                    //计算URL
                    channel.Url = String.Format("{0}/{1}", Host, listRoute.Url).Replace("{Channelname}", channel.Filename).Replace("{ChannelID}", channel.ID.ToString());
                    //添加Url
                    sb.Append("<url>\r\n");
                    sb.AppendFormat("<loc>{0}</loc>\r\n", channel.Url);
                    sb.Append("</url>\r\n");
                }
            }

            //3.文章
            foreach (var article in articleList)
            {
                // The channel is looked up per article. When none is found, the channel
                // placeholders stay unreplaced in the URL.
                var chan = channelBll.Get(article.Channelid);
                //计算URL
                if (chan != null)
                {
                    article.Url = String.Format("{0}/{1}", Host, articleRoute.Url).Replace("{Channelname}", chan.Filename).Replace("{ChannelID}", chan.ID.ToString()).Replace("{ArticleID}", article.ID.ToString());
                    // An article without a Filename uses its ID in place of {Articlename}.
                    if (string.IsNullOrEmpty(article.Filename))
                    {
                        article.Url = article.Url.Replace("{Articlename}", article.ID.ToString());
                    }
                    else
                    {
                        article.Url = article.Url.Replace("{Articlename}", article.Filename);
                    }
                }
                else
                {
                    //计算URL（没有栏目）
                    article.Url = String.Format("{0}/{1}", Host, articleRoute.Url).Replace("{ArticleID}", article.ID.ToString()).Replace("{Articlename}", article.Filename);
                }

                //添加Url
                sb.Append("<url>\r\n");
                sb.AppendFormat("<loc>{0}</loc>\r\n", article.Url);
                sb.Append("</url>\r\n");

            }

            //4.读留言地址
            sb.Append("<url>\r\n");
            // One feedback entry is always added, independent of any list.
            sb.AppendFormat("<loc>{0}</loc>\r\n", String.Format("{0}/{1}", Host, feedbackRoute.Url));
            sb.Append("</url>\r\n");

            //5.关键字搜索
            foreach (var search in searchList)
            {
                sb.Append("<url>\r\n");
                // Keywords go into the URL as they are, escaped for the XML.
                sb.AppendFormat("<loc>{0}</loc>\r\n", System.Security.SecurityElement.Escape(String.Format("{0}/{1}", Host, searchRoute.Url.Replace("{Keyword}",search.Keyword))));
                sb.Append("</url>\r\n");
            }


            #endregion

            // Only url elements are returned. The callers wrap them in urlset.
            return sb.ToString();
        }

    }
}
