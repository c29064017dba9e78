/*
 * Tests the helpers in Solvofen.Common that need no running site. These cover request values read
 * from a hand-built HttpContext, JSON replies, JavaScript-style escaping, two name checks and the
 * pager's HTML.
 */
using System;
using System.IO;
using System.Web;
using Solvofen.Common;
using Xunit;

namespace Solvofen.Tests
{
    public class CommonTests
    {
        static void Request(string query)
        {
            // The query is given both in the URL and as the queryString argument.
            // HttpContext.Current is static, so the DNTRequest calls after this read this context.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/x.ashx?" + query, query), new HttpResponse(new StringWriter()));
        }

        [Fact]
        public void RequestValuesFallBackToTheirDefaults()
        {
            Request("ID=12&Page=x&Name=abc");
            Assert.Equal(12, DNTRequest.GetInt("ID", 0));
            // "x" is not a number, so GetInt returns the default, 1.
            Assert.Equal(1, DNTRequest.GetInt("Page", 1));
            Assert.Equal(-1, DNTRequest.GetInt("Missing", -1));
            Assert.Equal("abc", DNTRequest.GetString("Name"));
            // A missing string value comes back as "", not null.
            Assert.Equal("", DNTRequest.GetString("Missing"));
        }

        [Fact]
        public void JsonHasStatusAndMessageAndLeavesNavigationOutUnlessAsked()
        {
            Assert.Equal("{\"S\":\"0\",\"Msg\":\"栏目不存在\"}", JsonHelper.ToJson("0", "栏目不存在"));
            // A string message is quoted in the JSON, but a number such as 7 is written bare.
            Assert.Equal("{\"S\":\"1\",\"Msg\":7}", JsonHelper.ToJson("1", 7));
            var link = new Solvofen.Model.Link { ID = 3, Name = "a", Url = "http://a" };
            var article = new Solvofen.Model.Article { ID = 5, Title = "t", Channel = new Solvofen.Model.Channel { ID = 9, Name = "c" } };
            Assert.Contains("\"Url\":\"http://a\"", JsonHelper.ObjectToJson(new[] { link }, false));
            // With false, the Channel navigation property is left out of the JSON. With true, it
            // is written as a nested object.
            Assert.DoesNotContain("\"Channel\"", JsonHelper.ObjectToJson(article, false));
            Assert.Contains("\"Channel\":{", JsonHelper.ObjectToJson(article, true));
        }

        [Fact]
        public void EscapeIsJavaScriptEscapeAndUnEscapeItsInverse()
        {
            string text = "栏目 A&b=1/ü+@*_-.";
            // Characters above 255 become %uXXXX and others become %XX. The characters / + @ * _ -
            // . stay as they are.
            Assert.Equal("%u680F%u76EE%20A%26b%3D1/%FC+@*_-.", StringHelper.Escape(text));
            Assert.Equal(text, StringHelper.UnEscape(StringHelper.Escape(text)));
            // A % with no hex digits after it is left unchanged rather than failing.
            Assert.Equal("100%", StringHelper.UnEscape("100%"));
        }

        [Fact]
        public void NameCheckAndUrlCheckDiffer()
        {
            // Checkzifu, with a lower-case z, accepts Chinese, Latin letters and digits, and
            // refuses the underscore and the empty string.
            Assert.True(StringHelper.Checkzifu("新闻News1"));
            Assert.False(StringHelper.Checkzifu("news_1"));
            Assert.False(StringHelper.Checkzifu(""));
            // CheckZifu, with a capital Z, accepts letters, digits, _ and -, and also accepts the
            // empty string. It refuses Chinese and /.
            Assert.True(StringHelper.CheckZifu("news_1-a"));
            Assert.True(StringHelper.CheckZifu(""));
            Assert.False(StringHelper.CheckZifu("新闻"));
            Assert.False(StringHelper.CheckZifu("a/b"));
        }

        [Fact]
        public void PagerLinksAroundTheCurrentPage()
        {
            // 45 items at 10 per page make 5 pages. On page 3 with the final argument 1, page 4 is
            // linked but page 5 gets no numbered link, and the last-page link points to
            // list_5.html.
            string html = Pager.RenderPager(45, 3, 10, "list_{0}.html", "首页", "尾页", "上一页", "下一页", 1);
            Assert.Contains("<a href=\"list_1.html\">首页</a>", html);
            Assert.Contains("<a href=\"list_2.html\">上一页</a>", html);
            Assert.Contains("<span class=\"current\">3</span>", html);
            Assert.Contains("<a href=\"list_4.html\">4</a>", html);
            Assert.DoesNotContain(">5</a>", html);
            Assert.Contains("<a href=\"list_5.html\">尾页</a>", html);
            // On page 5, the last page, "next" is a disabled span instead of a link.
            Assert.Contains("<span class=\"disabled\">下一页</span>", Pager.RenderPager(45, 5, 10, "list_{0}.html", "首页", "尾页", "上一页", "下一页", 1));
        }
    }
}
