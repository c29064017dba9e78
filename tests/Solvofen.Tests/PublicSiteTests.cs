/*
 * Tests the public pages over HTTP on the installed site. SiteData is an xUnit class fixture: it
 * inserts, once for the whole class, a channel with a random filename and 12 articles, one of
 * which carries a random word, and deletes them all afterwards. The tests send requests through
 * one static HttpClient, then check the rendered HTML and, where needed, the database and log
 * files. The feedback test changes Config row 1 and puts the saved values back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using MySql.Data.MySqlClient;
using Xunit;

namespace Solvofen.Tests
{
    /// <summary>
    /// The public pages over HTTP on the installed site (run.sh), with a channel of 12 articles made
    /// for the test class: its list template is named "List.html" and article 7's "Article.html", as
    /// the seed data spells them.
    /// </summary>
    public class PublicSiteTests : IClassFixture<PublicSiteTests.SiteData>
    {
        /// <summary>
        /// Redirects are not followed, so the tests see the real status codes. Cookies are off, so
        /// Send can set a Cookie header by hand.
        /// </summary>
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false })
        {
            BaseAddress = new Uri(Site.Url),
            Timeout = TimeSpan.FromMinutes(2)
        };
        readonly SiteData data;

        public PublicSiteTests(SiteData data)
        {
            this.data = data;
        }

        public class SiteData : IDisposable
        {
            /// <summary>
            /// Random values keep this run's channel and search word unique in the shared database.
            /// </summary>
            public readonly string Filename = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            public readonly string Word = "w" + Guid.NewGuid().ToString("N").Substring(0, 12);
            public readonly int ChannelID;
            public readonly int FirstArticleID;

            public SiteData()
            {
                Site.EnsureInstalled();
                ChannelID = Convert.ToInt32(Site.Sql("INSERT INTO Channel (Name,Filename,Sortid,Parentid,Treelist,Depth,Showintop,Showinbottom,State,Url,Target,ListTheme,PageTheme,Remark,SeoTitle,SeoKeywords,SeoDescription,DefaultModelid,ShowArea)"
                    + " VALUES ('测试栏目',@f,99,0,'',1,1,0,1,'','','List.html','Article.html','','','','',1,0); SELECT LAST_INSERT_ID()", "@f", Filename));
                List<string> rows = new List<string>();
                List<object> args = new List<object> { "@c", ChannelID, "@w", Word };
                for (int i = 1; i <= 12; i++)
                {
                    // Titles run from 第1篇 to 第12篇, and only article 7 gets the search word and its
                    // own page theme. The IF is evaluated by MySQL for each row.
                    rows.Add(string.Format("(CONCAT('第{0}篇', IF({0}=7, CONCAT(' ', @w), '')),'',CONCAT('内容{0}'),'文章',NOW(),NOW(),NOW(),0,1,0,0,0,0,IF({0}=7,'Article.html',''),0,0,0,0,0,@c,1)", i));
                }
                // One statement, so the 12 articles get consecutive IDs.
                FirstArticleID = Convert.ToInt32(Site.Sql("INSERT INTO Article (Title,Filename,Content,Type,Addtime,Updatetime,Tasktime,Clicks,Adminid,Areaid,Specialid,State,IsTop,PageTheme,Digg,Bury,CostPrice,Price,Quantity,Channelid,Modelid) VALUES "
                    + string.Join(",", rows) + "; SELECT LAST_INSERT_ID()", args.ToArray()));
            }

            /// <summary>
            /// Deletes the articles before their channel, using only the channel's ID.
            /// </summary>
            public void Dispose()
            {
                Site.Sql("DELETE FROM Article WHERE Channelid=@c; DELETE FROM Channel WHERE ID=@c", "@c", ChannelID);
            }
        }

        static HttpResponseMessage Send(HttpMethod method, string url, Dictionary<string, string> form = null, string cookie = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, url);
            if (form != null) request.Content = new FormUrlEncodedContent(form);
            if (cookie != null) request.Headers.Add("Cookie", cookie);
            return http.SendAsync(request).Result;
        }

        /// <summary>
        /// Asserts the status first and then returns the body, so a wrong status fails before any
        /// content check.
        /// </summary>
        static string Get(string url, HttpStatusCode status = HttpStatusCode.OK)
        {
            HttpResponseMessage response = Send(HttpMethod.Get, url);
            Assert.Equal(status, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        static int Clicks(int id)
        {
            // Reads the counter from the "document.write(n)" script. If the script is missing,
            // int.Parse throws.
            return int.Parse(Regex.Match(Get("/kzcms/core/_Click.ashx?ID=" + id), @"document\.write\((\d+)\)").Groups[1].Value);
        }

        [Fact]
        public void HomeListsChannelsWithTheirNewestArticles()
        {
            string home = Get("/");
            Assert.Contains("<a href=\"/" + data.Filename + "\">测试栏目</a>", home);
            Assert.Contains(">第12篇</a>", home);
        }

        [Fact]
        public void ChannelListPagesThroughItsArticles()
        {
            string page1 = Get("/" + data.Filename);
            // Newest first at 10 per page, the 12 articles split as 12 down to 3 on page 1 and 2
            // and 1 on page 2.
            Assert.Contains(">第12篇</a>", page1);
            Assert.Contains(">第3篇</a>", page1);
            Assert.DoesNotContain(">第2篇</a>", page1);
            Assert.Contains("href=\"/" + data.Filename + "/2\"", page1);
            string page2 = Get("/" + data.Filename + "/2");
            Assert.Contains(">第2篇</a>", page2);
            Assert.Contains(">第1篇</a>", page2);
            Assert.DoesNotContain(">第3篇</a>", page2);
        }

        [Fact]
        public void ArticleShowsItselfItsNeighboursAndCountsEachView()
        {
            // Article 7 has ID FirstArticleID+6, because the single insert gave the articles
            // consecutive IDs.
            int id = data.FirstArticleID + 6;
            int before = Clicks(id);
            string page = Get(string.Format("/{0}/{1}.html", data.Filename, id));
            Assert.Contains("<h2>第7篇 " + data.Word + "</h2>", page);
            Assert.Contains("内容7", page);
            // The neighbours are the articles whose IDs are one below and one above.
            Assert.Contains(string.Format("<a href=\"/{0}/{1}.html\">第6篇</a>", data.Filename, id - 1), page);
            Assert.Contains(string.Format("<a href=\"/{0}/{1}.html\">第8篇</a>", data.Filename, id + 1), page);
            Assert.Contains("/kzcms/core/_Click.ashx?ID=" + id, page);
            Assert.Equal(before + 1, Clicks(id));
        }

        [Fact]
        public void SearchFindsTheTitleAndStoresTheKeyword()
        {
            string page = Get("/search/" + data.Word);
            Assert.Contains("共找到 1 篇", page);
            Assert.Contains(">第7篇 " + data.Word + "</a>", page);
            // The word is new to this run, so its Search row has exactly 1 click.
            Assert.Equal(1, Convert.ToInt32(Site.Sql("SELECT Clicks FROM Search WHERE Keyword=@k", "@k", data.Word)));
        }

        [Fact]
        public void UnknownPagesGiveThe404TemplateAndNothingElse()
        {
            // Checks an unknown path, a filename with one extra character, and the channel page
            // with a Channelname that does not match.
            foreach (string url in new[] { "/no/such/" + data.Filename, "/" + data.Filename + "x", "/kzcms/core/_Channel.aspx?ChannelID=" + data.ChannelID + "&Channelname=other" })
            {
                string page = Get(url, HttpStatusCode.NotFound);
                Assert.Contains("<title>页面没有找到-", page);
                // A 404 must not show any of the channel's content.
                Assert.DoesNotContain("第12篇", page);
            }
        }

        [Fact]
        public void AnErrorOnAPageIsLoggedAndReported()
        {
            // The ID is too large for an int, so the page fails with a 500 error and an
            // OverflowException.
            string url = "/" + data.Filename + "/99999999999.html", reports = Path.Combine(Site.Run, "vendor-reports.txt");
            string log = Path.Combine(Site.Root, "App_Data/Log/" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            // The day's log may already exist, so only the text written after this point is
            // searched.
            string before = File.Exists(log) ? File.ReadAllText(log) : "";
            Get(url, HttpStatusCode.InternalServerError);
            Assert.Contains("OverflowException", File.ReadAllText(log).Substring(before.Length));
            Assert.Contains("Url: " + Site.Url + url, File.ReadAllText(reports));
        }

        [Fact]
        public void FeedbackIsStoredOrRefusedAsTheSettingsSay()
        {
            string title = "留言" + data.Word;
            // Posts one feedback message with the given content and check code, plus an optional
            // Cookie header, and returns the reply.
            Func<string, string, string, string> post = (content, code, cookie) => Send(HttpMethod.Post, "/kzcms/core/_Feedback.ashx",
                new Dictionary<string, string> { { "Title", title }, { "Name", "访客" }, { "Content", content }, { "CheckCode", code } }, cookie).Content.ReadAsStringAsync().Result;
            // Keeps the three settings so the finally block can restore them.
            object[] saved = { Site.Sql("SELECT OpenFeedback FROM Config WHERE ID=1"), Site.Sql("SELECT CheckFeedback FROM Config WHERE ID=1"), Site.Sql("SELECT CodeFeedback FROM Config WHERE ID=1") };
            try
            {
                // With CheckFeedback 1 and CodeFeedback 0, a message with content is accepted and
                // an empty one is refused.
                Site.Sql("UPDATE Config SET OpenFeedback=1, CheckFeedback=1, CodeFeedback=0 WHERE ID=1");
                Assert.Contains("action=\"/kzcms/core/_Feedback.ashx\"", Get("/feedback"));
                Assert.StartsWith("{\"S\":\"1\"", post("你好", "", null));
                Assert.StartsWith("{\"S\":\"0\"", post("", "", null));

                Site.Sql("UPDATE Config SET CheckFeedback=0, CodeFeedback=1 WHERE ID=1");
                Assert.Contains("k_verfiyImage.aspx", Get("/feedback"));
                // The code stays in the session: the image sets no cookie that holds it.
                Assert.DoesNotContain("CheckCodeFeedback", string.Join(";", Send(HttpMethod.Get, "/kzcms/core/k_verfiyImage.aspx").Headers.GetValues("Set-Cookie")));
                // A cookie holding the code does not pass the check, because the code is compared
                // with the session.
                Assert.Equal("{\"S\":\"0\",\"Msg\":\"验证码不正确\"}", post("你好", "abcd", "CheckCodeFeedback=abcd"));
                // In the site's own classes: the image's code is taken once.
                string[] replies = ((string)Site.OnSite(() =>
                {
                    // Request gives every call in this domain the same session, so the handler
                    // sees the CheckCodeFeedback that the image stored.
                    Site.Handle("/kzcms/core/k_verfiyImage.aspx", "", () => new Solvofen.Web.core.VerifyImage());
                    string feedback = "Title=" + Uri.EscapeDataString((string)AppDomain.CurrentDomain.GetData("title")) + "&Name=x&Content=x&CheckCode=" + HttpContext.Current.Session["CheckCodeFeedback"];
                    // The same message is posted twice: the first is accepted and the second is
                    // refused, so the code works only once.
                    Site.Result(Site.Handle("/kzcms/core/_Feedback.ashx", feedback, () => new Solvofen.Web.core._FeedbackHandler())
                        + "|" + Site.Handle("/kzcms/core/_Feedback.ashx", feedback, () => new Solvofen.Web.core._FeedbackHandler()));
                }, true, "title", title)).Split('|');
                Assert.StartsWith("{\"S\":\"1\"", replies[0]);
                Assert.Equal("{\"S\":\"0\",\"Msg\":\"验证码不正确\"}", replies[1]);
                // Worked through: the first stored message came while CheckFeedback was 1 and has
                // State 0. The message stored in the domain came while it was 0 and has State 1.
                Assert.Equal("0,1", Site.Sql("SELECT GROUP_CONCAT(CAST(State AS CHAR) ORDER BY ID) FROM Feedback WHERE Title=@t", "@t", title));

                Site.Sql("UPDATE Config SET OpenFeedback=0 WHERE ID=1");
                // With OpenFeedback 0, every post is refused whatever its content.
                Assert.Equal("{\"S\":\"0\",\"Msg\":\"留言功能已经关闭\"}", post("你好", "", null));
            }
            finally
            {
                // Restores the saved settings and removes every message carrying this run's title.
                Site.Sql("UPDATE Config SET OpenFeedback=@o, CheckFeedback=@c, CodeFeedback=@v WHERE ID=1; DELETE FROM Feedback WHERE Title=@t",
                    "@o", saved[0], "@c", saved[1], "@v", saved[2], "@t", title);
            }
        }
    }
}
