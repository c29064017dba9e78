/*
 * Exercises the admin console from outside, as a browser would. Each fact uses one or more
 * Site.Browser sessions to post form fields to the handlers and to fetch pages, then compares the
 * JSON text or HTTP status with the exact reply expected. Channels, models, articles and editors
 * get unique names from New, so facts can share one installed site and its database. Rows and
 * files a fact creates are removed at its end, and settings it changes are put back in a finally
 * block even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json.Linq;
using Solvofen.Common;
using Xunit;
using static Solvofen.Tests.Site;

namespace Solvofen.Tests
{
    /// <summary>
    /// Admin console, part 1, over HTTP on the installed site (run.sh): log in and out, password,
    /// channels, articles with attributes and attachments, each through its handler in
    /// /kzcms/admin/Server/ as the pages call it (values the handler UnEscapes are sent escape()d).
    /// The collection keeps admin tests that change settings from running beside each other.
    /// </summary>
    [Collection("Admin console")]
    public class AdminPart1Tests
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so the site is checked for installation
        /// before each one runs.
        /// </summary>
        public AdminPart1Tests()
        {
            Site.EnsureInstalled();
        }

        /// <summary>
        /// The status must be 302. Only the end of Location is compared, so an absolute or a
        /// relative Location header both pass as long as they end with the expected path.
        /// </summary>
        static void Redirects(HttpResponseMessage response, string location)
        {
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith(location, response.Headers.Location.OriginalString);
        }

        /// <summary>A new admin of grade 1, added by the superadmin; returns the user name.</summary>
        static string NewEditor(Site.Browser admin, string password)
        {
            string name = New("ed");
            Assert.Equal(R("1", "添加成功"), admin.Post("User.ashx?Act=Add", "Username", E(name), "Password", E(password), "NickName", E("编辑"), "Grade", 1));
            return name;
        }

        /// <summary>
        /// Posts the fields the add form sends, with Showintop set. The reply must report success,
        /// and its Msg field is taken as the new channel's ID.
        /// </summary>
        static int AddChannel(Site.Browser b, string name, string filename, int parent, int model)
        {
            string reply = b.Post("Channel.ashx?Act=Add", "Channelname", E(name), "Filename", E(filename), "Parentid", parent, "Modelid", model,
                "ListTheme", "list.html", "PageTheme", "article.html", "Showintop", 1);
            Assert.StartsWith("{\"S\":\"1\"", reply);
            return (int)JObject.Parse(reply)["Msg"];
        }

        [Fact]
        public void LoginChecksItsFieldsAndOnlyASessionOpensTheConsole()
        {
            var b = new Site.Browser();
            // Without a session, main.aspx sends the browser to the login folder, while a page
            // under k_admin goes to default.aspx.
            Redirects(b.Get("/kzcms/admin/main.aspx"), "/kzcms/admin/");
            Redirects(b.Get("/kzcms/admin/k_admin/password.aspx"), "/kzcms/admin/default.aspx");
            // The handlers do not redirect a caller without a session; they answer with a JSON
            // refusal.
            Assert.Equal(R("0", "没有权限访问"), b.Post("Channel.ashx?Act=GetList"));
            // The login checks run in this order: empty account, empty password, wrong password. A
            // wrong password for an existing account and one for an unknown account give different
            // messages.
            Assert.Equal(R("0", "请输入帐号"), b.Post("k_check.ashx?Act=Login", "Username", "", "Password", "admin"));
            Assert.Equal(R("0", "请输入密码"), b.Post("k_check.ashx?Act=Login", "Username", "admin", "Password", ""));
            Assert.Equal(R("0", "登录失败，帐号或密码不正确"), b.Post("k_check.ashx?Act=Login", "Username", "admin", "Password", "wrong"));
            Assert.Equal(R("0", "帐号或密码不正确"), b.Post("k_check.ashx?Act=Login", "Username", New("nobody"), "Password", "wrong"));

            b.Login("admin", "admin");
            // A successful login leaves no cookie named Password in the browser's cookie jar.
            Assert.Null(b.Cookies.GetCookies(new Uri(Site.Url))["Password"]);
            string main = b.Get("/kzcms/admin/main.aspx").Content.ReadAsStringAsync().Result;
            Assert.Contains("admin（超级管理员）", main);
            Assert.Contains("name: \"添加栏目\",url: \"/kzcms/admin/k_channel/add.aspx\"", main);
            foreach (string page in new[] { "k_channel/list.aspx", "k_channel/add.aspx", "k_channel/modify.aspx?ChannelID=1", "k_article/list.aspx?channelid=1",
                "k_article/add.aspx?ChannelID=1", "k_admin/password.aspx" })
            {
                Assert.Equal(HttpStatusCode.OK, b.Get("/kzcms/admin/" + page).StatusCode);
            }
            // An article ID that matches no article sends the editor back to main.aspx rather than
            // showing an empty form.
            Redirects(b.Get("/kzcms/admin/k_article/modify.aspx?ArticleID=0"), "/kzcms/admin/main.aspx");

            // After logout the same browser is a stranger again: pages redirect to the login and
            // handlers refuse.
            Redirects(b.Get("/kzcms/admin/logout.aspx"), "/kzcms/admin/default.aspx");
            Redirects(b.Get("/kzcms/admin/k_channel/list.aspx"), "/kzcms/admin/");
            Assert.Equal(R("0", "没有权限访问"), b.Post("Article.ashx?Act=GetPageList", "ChannelID", 1));
        }

        [Fact]
        public void LoginAsksForTheCaptchaWhenCodeAdminIsOn()
        {
            var admin = new Site.Browser().Login("admin", "admin");
            // Config Get gives every value escaped, as Update takes them back.
            JObject config = JObject.Parse(admin.Post("Config.ashx?Act=Get"));
            // Flattens the properties into name and value pairs, leaving out the S status and
            // CodeAdmin, then appends CodeAdmin with the requested value. Post receives the array
            // as its list of field pairs.
            Func<int, string> setCode = on => admin.Post("Config.ashx?Act=Update", config.Properties().Where(p => p.Name != "S" && p.Name != "CodeAdmin")
                .SelectMany(p => new object[] { p.Name, (string)p.Value }).Concat(new object[] { "CodeAdmin", on }).ToArray());
            try
            {
                // From here the setting is on, so it must be switched back for the other admin
                // facts; the finally block does that.
                Assert.StartsWith("{\"S\":\"1\"", setCode(1));
                var b = new Site.Browser();
                Assert.Contains("/kzcms/admin/VerifyImage.aspx", b.Get("/kzcms/admin/default.aspx").Content.ReadAsStringAsync().Result);
                Assert.Equal(R("0", "验证码不正确"), b.Post("k_check.ashx?Act=Login", "Username", "admin", "Password", "admin", "CheckCode", "x"));
                HttpResponseMessage image = b.Get("/kzcms/admin/VerifyImage.aspx");
                Assert.Equal("image/Gif", image.Content.Headers.ContentType.MediaType);
                // The code stays in the session: the browser gets no cookie that holds it.
                Assert.Null(b.Cookies.GetCookies(new Uri(Site.Url))["CheckCodeAdmin"]);
                // In the site's own classes: the image's code logs in once.
                Assert.Equal(R("1", "登录成功") + R("0", "验证码不正确"), Site.OnSite(() =>
                {
                    Site.Handle("/kzcms/admin/VerifyImage.aspx", "", () => new Solvofen.Web.admin.VerifyImage());
                    string login = "Act=Login&Username=admin&Password=admin&CheckCode=" + ((string)HttpContext.Current.Session["CheckCodeAdmin"]).ToUpper();
                    Site.Result(Site.Handle("/kzcms/admin/Server/k_check.ashx", login, () => new global::Web.admin.Server.Check())
                        + Site.Handle("/kzcms/admin/Server/k_check.ashx", login, () => new global::Web.admin.Server.Check()));
                }, true));
            }
            finally
            {
                // The saved value comes back escaped, as Get gives it. It is unescaped and
                // converted to a number before being resent.
                setCode(Convert.ToInt32(StringHelper.UnEscape((string)config["CodeAdmin"])));
            }
        }

        [Fact]
        public void PasswordChangeNeedsTheOldPasswordAndTheNewOneLogsIn()
        {
            // The superadmin creates a grade-1 editor, and the password change is tried on that
            // account so the admin's own password never changes.
            string name = NewEditor(new Site.Browser().Login("admin", "admin"), "pass1");
            var b = new Site.Browser().Login(name, "pass1");
            Assert.Contains("普通管理员", b.Get("/kzcms/admin/k_admin/password.aspx").Content.ReadAsStringAsync().Result);
            // An empty old password is refused before the old password is compared.
            Assert.Equal(R("0", "请输入密码"), b.Post("k_check.ashx?Act=UpdatePassword", "OldPassword", "", "Password", "pass2"));
            Assert.Equal(R("0", "修改密码失败，原密码不正确"), b.Post("k_check.ashx?Act=UpdatePassword", "OldPassword", "bad", "Password", "pass2"));
            Assert.Equal(R("1", "修改密码成功"), b.Post("k_check.ashx?Act=UpdatePassword", "OldPassword", "pass1", "Password", "pass2"));
            // A fresh browser is used so the existing session cannot mask the result; the old
            // password no longer logs in.
            Assert.Equal(R("0", "登录失败，帐号或密码不正确"), new Site.Browser().Post("k_check.ashx?Act=Login", "Username", name, "Password", "pass1"));
            new Site.Browser().Login(name, "pass2");
            // A browser that has no session is refused by UpdatePassword before any password is
            // checked.
            Assert.Equal(R("0", "请先登录"), new Site.Browser().Post("k_check.ashx?Act=UpdatePassword", "OldPassword", "pass2", "Password", "pass3"));
        }

        [Fact]
        public void ChannelsAreCheckedKeptInTreeOrderAndKeptWhileTheyHoldArticles()
        {
            var b = new Site.Browser().Login("admin", "admin");
            string name = New("栏目"), file = New("c");
            Func<string, string, int, int, string> add = (n, f, parent, model) => b.Post("Channel.ashx?Act=Add", "Channelname", E(n), "Filename", E(f),
                "Parentid", parent, "Modelid", model, "ListTheme", "list.html", "PageTheme", "article.html");
            // Each call breaks one rule while the others are valid: the reserved short name
            // search, a short name with a space, model 0, and a parent ID that cannot exist.
            Assert.Equal(R("0", "英文简写“search”不能为“search”"), add(name, "search", 0, 1));
            Assert.Equal(R("0", "英文简写“a b”格式不正确"), add(name, "a b", 0, 1));
            Assert.Equal(R("0", "模型不存在"), add(name, file, 0, 0));
            Assert.Equal(R("0", "父级栏目不存在"), add(name, file, int.MaxValue, 1));

            int parent = AddChannel(b, name, file, 0, 1);
            // Channel name and short name are each checked for duplicates on their own; changing
            // only the other field does not get past the check.
            Assert.Equal(R("0", "已经存在栏目名“" + name + "”"), add(name, file + "x", 0, 1));
            Assert.Equal(R("0", "已经存在英文简写“" + file + "”"), add(name + "x", file, 0, 1));
            int child = AddChannel(b, name + "子", file + "z", parent, 1);
            // GetListOrder from the root lists channels in tree order. The child must come
            // directly after its parent, with Depth 2 because the parent sits at depth 1.
            JArray order = JArray.Parse(b.Post("Channel.ashx?Act=GetListOrder", "Parentid", 0));
            int at = order.ToList().FindIndex(c => (int)c["ID"] == parent);
            Assert.Equal(child, (int)order[at + 1]["ID"]);
            Assert.Equal(2, (int)order[at + 1]["Depth"]);

            // Always sends file + "z" as the short name, which is the child's own, so updating the
            // child does not hit the duplicate short-name check.
            Func<int, string, int, string> update = (id, n, p) => b.Post("Channel.ashx?Act=Update", "ChannelID", id, "Channelname", E(n), "Filename", E(file + "z"),
                "Parentid", p, "Modelid", 1, "ListTheme", "list.html", "PageTheme", "article.html");
            Assert.Equal(R("1", "保存成功"), update(child, name + "改", parent));
            Assert.Equal(name + "改", (string)JObject.Parse(b.Post("Channel.ashx?Act=Get", "ChannelID", child))["Name"]);
            // A channel given itself as parent is refused.
            Assert.Equal(R("0", "父级栏目不能为本身"), update(child, name + "改", child));
            // Renaming the child to the parent's name is refused.
            Assert.Equal(R("0", "已经存在栏目名“" + name + "”"), update(child, name, parent));
            // The parent is not allowed to take the child's short name.
            Assert.Equal(R("0", "已经存在英文简写“" + file + "z”"), b.Post("Channel.ashx?Act=Update", "ChannelID", parent, "Channelname", E(name), "Filename", E(file + "z"),
                "Parentid", 0, "Modelid", 1, "ListTheme", "list.html", "PageTheme", "article.html"));
            // A refused short name leaves the channel's generated pages in place.
            string generated = Path.Combine(Site.Root, "kzcms/html/" + file + "z/1.html");
            // A page file is written by hand where the child's generated pages are kept, then the
            // update below is refused because of its bad short name.
            Directory.CreateDirectory(Path.GetDirectoryName(generated));
            File.WriteAllText(generated, "x");
            Assert.Equal(R("0", "英文简写“a b”格式不正确"), b.Post("Channel.ashx?Act=Update", "ChannelID", child, "Channelname", E(name + "改"), "Filename", E("a b"),
                "Parentid", parent, "Modelid", 1, "ListTheme", "list.html", "PageTheme", "article.html"));
            Assert.True(File.Exists(generated));
            // The folder made for the check is removed so later runs start clean.
            Directory.Delete(Path.GetDirectoryName(generated), true);

            string article = b.Post("Article.ashx?Act=Add", "ChannelID", child, "Modelid", 1, "Title", E(New("文章")), "Content", E("内容"));
            Assert.StartsWith("{\"S\":\"1\"", article);
            // A channel that still holds an article cannot be deleted.
            Assert.Equal(R("0", "栏目下还有数据，不能被删除"), b.Post("Channel.ashx?Act=Del", "ID", child));
            // DelList takes IDs each followed by a comma. The article's ID comes from the Msg of
            // the add reply.
            b.Post("Article.ashx?Act=DelList", "IDList", (string)JObject.Parse(article)["Msg"] + ",");
            // The child is deleted first, then its parent. A second delete of the same ID reports
            // that the row is gone.
            Assert.Equal(R("1", "删除成功"), b.Post("Channel.ashx?Act=Del", "ID", child));
            Assert.Equal(R("1", "删除成功"), b.Post("Channel.ashx?Act=Del", "ID", parent));
            Assert.Equal(R("0", "数据不存在"), b.Post("Channel.ashx?Act=Del", "ID", parent));
        }

        [Fact]
        public void ArticlesKeepTheirAttributesAndAttachmentsAndShowOnTheSite()
        {
            var b = new Site.Browser().Login("admin", "admin");
            string source = New("来源");
            // The model is sent as form fields, and its attribute list uses indexed keys such as
            // AttributeList[0][Name]. The first attribute plays the author and the second the
            // source.
            string modelReply = b.Post("k_model.ashx", "Act", "Add", "ModelID", 0, "Sortid", 5, "Modelname", E(New("模型")), "ModelType", "文章", "Remark", "",
                "AttributeList[0][Name]", E(New("作者")), "AttributeList[0][Remark]", E(""), "AttributeList[1][Name]", E(source), "AttributeList[1][Remark]", E(""));
            int model = (int)JObject.Parse(modelReply)["Msg"];
            // Attribute IDs are read in the order GetList returns them. The test relies on
            // attrs[0] being the author and attrs[1] the source.
            int[] attrs = JArray.Parse(b.Post("Attribute.ashx?Act=GetList", "ModelID", model)).Select(a => (int)a["ID"]).ToArray();
            string file = New("n"), title = New("新闻");
            int channel = AddChannel(b, New("新闻"), file, 0, model);
            try
            {
                // Every article posted through add fills the first attribute and a content that
                // contains the title. The caller appends any further field pairs.
                Func<string, object[], string> add = (t, more) => b.Post("Article.ashx?Act=Add", new object[] { "ChannelID", channel, "Modelid", model, "Title", E(t),
                    "Content", E("<p>正文" + t + "</p>"), "Attribute" + attrs[0], E("张三") }.Concat(more).ToArray());
                // Leaving the source attribute out is refused, and the message names that
                // attribute.
                Assert.Equal(R("0", "扩展属性“" + source + "”不能为空"), add(title, new object[0]));
                // State 2 needs a Tasktime that parses as a time; the message ends with the
                // rejected text.
                Assert.Equal(R("0", "定时发布时间格式不正确tomorrow"), add(title, new object[] { "Attribute" + attrs[1], E("网"), "State", 2, "Tasktime", E("tomorrow") }));
                // A missing file is refused before the article is saved.
                Assert.Equal(R("0", "文件地址错误"), add(title, new object[] { "Attribute" + attrs[1], E("网"), "FileList", E("/kzcms/images/none.gif,图|") }));
                // The FileList entry uses the same form as the refused one above but points at an
                // image that exists, so the article is saved with one attachment.
                string first = add(title, new object[] { "Attribute" + attrs[1], E("网"), "FileList", E("/kzcms/images/add.gif,图|") });
                Assert.StartsWith("{\"S\":\"1\"", first);
                int id = int.Parse((string)JObject.Parse(first)["Msg"]);
                // A second article with the same title is refused.
                Assert.Equal(R("0", "已经有标题为“" + title + "”的文章"), add(title, new object[] { "Attribute" + attrs[1], E("网") }));
                // Scheduled for 2099, this article stays in State 2 throughout the test and must
                // not show on the public site.
                int scheduled = int.Parse((string)JObject.Parse(add(title + "定时", new object[] { "Attribute" + attrs[1], E("网"), "State", 2, "Tasktime", E("2099-01-01 08:00:00") }))["Msg"]);

                // Update keeps one value per attribute, the time the article was added and a given summary, and the superadmin may edit a
                // published article; a grade-1 admin may not edit or delete another's, and what he adds or edits waits for review.
                Site.Sql("UPDATE Article SET Addtime='2020-01-02 03:04:05' WHERE ID=@id", "@id", id);
                Assert.Equal(R("1", "更新成功"), b.Post("Article.ashx?Act=Update", "ArticleID", id, "ChannelID", channel, "Title", E(title), "Content", E("<p>改过</p>"),
                    "Summary", E("摘要"), "Attribute" + attrs[0], E("李四"), "Attribute" + attrs[1], E("网")));
                JArray values = JArray.Parse(b.Post("k_attributevalue.ashx?Act=GetList", "ArticleID", id));
                // The values are sorted by attribute ID so their order matches attrs.
                Assert.Equal(new[] { "李四", "网" }, values.OrderBy(v => (int)v["Attributeid"]).Select(v => (string)v["Value"]));
                JObject updated = JObject.Parse(b.Post("Article.ashx?Act=Get", "ArticleID", id));
                Assert.Equal(new[] { "2020-01-02 03:04:05", "摘要" }, new[] { (string)updated["Addtime"], (string)updated["Summary"] });
                // The editor is created by the superadmin's browser and then logs in with a
                // browser of its own.
                var editor = new Site.Browser().Login(NewEditor(b, "pw"), "pw");
                Assert.Equal(R("0", "你没有权限修改该文章"), editor.Post("Article.ashx?Act=Update", "ArticleID", id, "ChannelID", channel, "Title", E("x"), "Content", E("x")));
                Assert.Equal(R("0", "你没有权限删除该文章"), editor.Post("Article.ashx?Act=DelList", "IDList", id + ","));
                // The editor asks for State 0. The check after the update reads the stored state
                // back with the superadmin's browser.
                object[] own = { "ChannelID", channel, "Modelid", model, "Title", E(title + "编辑"), "Content", E("x"), "State", 0, "Attribute" + attrs[0], E("王五"), "Attribute" + attrs[1], E("网") };
                int edited = int.Parse((string)JObject.Parse(editor.Post("Article.ashx?Act=Add", own))["Msg"]);
                Assert.Equal(R("1", "更新成功"), editor.Post("Article.ashx?Act=Update", own.Concat(new object[] { "ArticleID", edited }).ToArray()));
                Assert.Equal(1, (int)JObject.Parse(b.Post("Article.ashx?Act=Get", "ArticleID", edited))["State"]);
                // Msg in the DelList reply is the number of articles deleted, here the editor's
                // single article.
                Assert.Equal("{\"S\":\"1\",\"Msg\":1}", editor.Post("Article.ashx?Act=DelList", "IDList", edited + ","));

                // The article is pinned. With Pagesize 1 the first page must then hold it, while
                // AllCount still counts both remaining articles, given as the string "2".
                Assert.Equal(R("1", "置顶成功"), b.Post("Article.ashx?Act=Tuijian", "ArticleID", id, "IsTop", 1));
                JObject page = JObject.Parse(b.Post("Article.ashx?Act=GetPageList", "ChannelID", channel, "Pageindex", 1, "Pagesize", 1));
                Assert.Equal("2", (string)page["AllCount"]);
                Assert.Equal(id, (int)page["List"][0]["ID"]);
                // The keyword search matches only the scheduled article, whose title ends with 定时.
                Assert.Equal(scheduled, (int)JObject.Parse(b.Post("Article.ashx?Act=GetPageList", "ChannelID", channel, "Keyword", E("定时")))["List"].Single()["ID"]);
                Assert.Equal(2, (int)JObject.Parse(b.Post("Article.ashx?Act=Get", "ArticleID", scheduled))["State"]);

                JToken attach = JArray.Parse(b.Post("Attach.ashx?Act=GetList", "ArticleID", id)).Single();
                Assert.Equal("图片", (string)attach["Type"]);
                // Attachments added on their own get the same file-existence check as FileList,
                // and ArticleID 0 is refused as bad data.
                Assert.Equal(R("0", "文件地址错误"), b.Post("Attach.ashx?Act=Add", "ArticleID", id, "FileUrl", E("/kzcms/images/none.gif"), "FileRemark", E("x")));
                Assert.Equal(R("0", "数据错误"), b.Post("Attach.ashx?Act=Add", "ArticleID", 0, "FileUrl", E("/kzcms/images/add.gif"), "FileRemark", E("x")));
                // A copied upload with an upper-case .GIF extension is accepted; the file is
                // deleted once the attachment row exists.
                string upper = "/kzcms/upload/" + New("u") + ".GIF";
                File.Copy(Path.Combine(Site.Root, "kzcms/images/add.gif"), Site.Root + upper);
                Assert.StartsWith("{\"S\":\"1\"", b.Post("Attach.ashx?Act=Add", "ArticleID", scheduled, "FileUrl", E(upper), "FileRemark", E("二")));
                File.Delete(Site.Root + upper);
                Assert.Equal(R("1", "删除成功"), b.Post("Attach.ashx?Act=Del", "ID", (int)attach["ID"]));
                Assert.Empty(JArray.Parse(b.Post("Attach.ashx?Act=GetList", "ArticleID", id)));

                // Fresh browsers with no session read the public channel page and article page.
                // The scheduled article must be missing from the list, and the updated content and
                // attribute must appear on the article page.
                string list = new Site.Browser().Get("/" + file).Content.ReadAsStringAsync().Result;
                Assert.Contains(title, list);
                Assert.DoesNotContain(title + "定时", list);
                string shown = new Site.Browser().Get("/" + file + "/" + id + ".html").Content.ReadAsStringAsync().Result;
                Assert.Contains("改过", shown);
                Assert.Contains("李四", shown);

                // Both remaining articles are deleted in one call, Msg 2, after which the public
                // article page answers 404.
                Assert.Equal("{\"S\":\"1\",\"Msg\":2}", b.Post("Article.ashx?Act=DelList", "IDList", id + "," + scheduled + ","));
                Assert.Equal(HttpStatusCode.NotFound, new Site.Browser().Get("/" + file + "/" + id + ".html").StatusCode);
            }
            finally
            {
                // Runs even after a failed assertion. The channel is removed before the model it
                // uses, and the replies are not checked.
                b.Post("Channel.ashx?Act=Del", "ID", channel);
                b.Post("k_model.ashx?Act=DelList", "IDList", model + ",");
            }
        }
    }
}
