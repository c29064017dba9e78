/*
 * Drives the admin handlers of an installed site through logged-in and anonymous browser sessions,
 * and checks each reply against direct SQL reads, files on disk and the public pages. Each test
 * logs in as admin, records the state it is about to change, and then asserts on handler JSON,
 * page HTML and database rows. Config rows, rewrite rules, theme folders and created records are
 * mostly put back in finally blocks, because all tests share one running site and one database.
 * The xUnit collection keeps these tests from running in parallel with other tests of the same
 * collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Solvofen.Common;
using Xunit;
using static Solvofen.Tests.Site;

namespace Solvofen.Tests
{
    /// <summary>
    /// Admin console, part 2, over HTTP on the installed site (run.sh): settings and URL rules, users,
    /// models and attributes, themes, links, feedback, cache and sitemaps, each through its handler in
    /// /kzcms/admin/Server/ as the pages call it. Every setting a test changes is put back.
    /// </summary>
    [Collection("Admin console")]
    public class AdminPart2Tests
    {
        public AdminPart2Tests()
        {
            // xUnit builds a new instance for each test, so the install check runs before every
            // test.
            Site.EnsureInstalled();
        }

        /// <summary>
        /// Fetches a URL in the given session and returns the body text. A fresh Browser that never
        /// logged in sees the page as a visitor, while b sees it as the admin.
        /// </summary>
        static string Page(Site.Browser b, string url) => b.Text(b.Get(url));

        /// <summary>
        /// Add handlers reply with JSON whose Msg holds the new ID, for example {"S":"1","Msg":2}
        /// gives 2. A reply whose Msg is a text message makes the cast throw, so a failed add stops
        /// the test here.
        /// </summary>
        static int Id(string reply) => (int)JObject.Parse(reply)["Msg"];

        [Fact]
        public void SettingsAndAChangedUrlRuleShowOnTheSiteAtOnce()
        {
            var b = new Site.Browser().Login("admin", "admin");
            // Read before any change so that the finally block can save the original site name and
            // title.
            JObject config = JObject.Parse(b.Post("Config.ashx?Act=Get"));
            // Get fills an empty Url with the host: keep the stored one.
            config["Url"] = E(Convert.ToString(Site.Sql("SELECT Url FROM Config WHERE ID=1")));
            // Posts every field Get returned except S, Sitename and SeoTitle, then appends those
            // two with the given values, so only the name and title differ from the stored config.
            Func<string, string, string> save = (name, title) => b.Post("Config.ashx?Act=Update", config.Properties()
                .Where(p => p.Name != "S" && p.Name != "Sitename" && p.Name != "SeoTitle").SelectMany(p => new object[] { p.Name, (string)p.Value })
                .Concat(new object[] { "Sitename", name, "SeoTitle", title }).ToArray());
            // The first top-menu channel whose Filename is only letters, digits and underscores,
            // so it can be placed in a URL path as it is.
            string file = (string)Site.Sql("SELECT Filename FROM Channel WHERE Showintop=1 AND Filename REGEXP '^[A-Za-z0-9_]+$' ORDER BY ID LIMIT 1");
            string xml = Path.Combine(Root, "App_Data/rewrite.xml");
            // The raw bytes are kept so that the finally block restores the file exactly, whatever
            // the rewrite handler writes to it.
            byte[] rules = File.ReadAllBytes(xml);
            // Scrapes the size-40 text inputs of the config page into name to HTML-decoded value.
            // This yields the current rewrite rules, which are resent unchanged so that only List
            // differs.
            var shown = Regex.Matches(Page(b, "/kzcms/admin/k_config/modify.aspx"), "name=\"(\\w+)\" size=\"40\" value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            Func<string, string> rewrite = list => b.Post("k_rewrite.ashx?Act=Update", "List", E(list), "ListPage", E(shown["ListPage"]), "Article", E(shown["Article"]),
                "Search", E(shown["Search"]), "Feedback", E(shown["Feedback"]));
            try
            {
                string name = New("站名");
                Assert.Equal(R("1", "修改成功"), save(E(name), E("标题" + name)));
                string home = Page(new Site.Browser(), "/");
                Assert.Contains(name, home);
                Assert.Contains("<title>标题" + name + "</title>", home);

                // With the list rule moved under lanmu/, the channel is served at the new path and
                // the old path returns 404 without a restart.
                Assert.Equal(R("1", "修改成功"), rewrite("lanmu/{Channelname}"));
                Assert.Equal(HttpStatusCode.OK, new Site.Browser().Get("/lanmu/" + file).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, new Site.Browser().Get("/" + file).StatusCode);
                // The public navigation links switch to the new rule form as well.
                Assert.Contains("href=\"/lanmu/" + file + "\"", Page(new Site.Browser(), "/"));
                Assert.Contains("value=\"lanmu/{Channelname}\"", Page(b, "/kzcms/admin/k_config/modify.aspx"));
            }
            finally
            {
                // Restores the name and title, then the list rule through the handler, then
                // overwrites rewrite.xml with the saved bytes, in that order.
                save((string)config["Sitename"], (string)config["SeoTitle"]);
                rewrite(shown["List"]);
                File.WriteAllBytes(xml, rules);
            }
            // Outside the try, this confirms that the restore brought the channel back at its old
            // path.
            Assert.Equal(HttpStatusCode.OK, new Site.Browser().Get("/" + file).StatusCode);
        }

        [Fact]
        public void OnlyTheSuperadminManagesUsersAndGradeOneIsKeptOutOfGradeTwoHandlers()
        {
            var admin = new Site.Browser().Login("admin", "admin");
            string name = New("u");
            // An add with an empty password is refused before any row is written.
            Assert.Equal(R("0", "请输入密码"), admin.Post("User.ashx?Act=Add", "Username", E(name), "Password", "", "NickName", E("小编"), "Grade", 1));
            Assert.Equal(R("1", "添加成功"), admin.Post("User.ashx?Act=Add", "Username", E(name), "Password", E("pw"), "NickName", E("小编"), "Remark", E("说明"), "Grade", 1));
            // The ID comes from the database because the add reply carries only a message.
            int id = Convert.ToInt32(Site.Sql("SELECT ID FROM Admin WHERE UserName=@n", "@n", name));
            try
            {
                JObject user = JObject.Parse(admin.Post("User.ashx?Act=Get", "ID", id));
                // Get returns the stored fields, with PassWord as an empty string.
                Assert.Equal(new[] { "小编", "说明", "1", "" }, new[] { (string)user["NickName"], (string)user["Remark"], (string)user["Grade"], (string)user["PassWord"] });
                Assert.Contains(name, admin.Post("User.ashx?Act=GetList"));
                Assert.Equal("", admin.Post("User.ashx?Act=Del", "ID", id));

                // A grade 1 user can still open the config page, but each listed handler replies
                // with the refusal.
                var editor = new Site.Browser().Login(name, "pw");
                Assert.Equal(HttpStatusCode.OK, editor.Get("/kzcms/admin/k_config/modify.aspx").StatusCode);
                foreach (string handler in new[] { "User.ashx?Act=GetList", "Config.ashx?Act=Get", "k_rewrite.ashx?Act=Update", "k_model.ashx?Act=GetList", "Attribute.ashx?Act=GetList",
                    "Theme.ashx?Act=GetList", "Link.ashx?Act=GetPageList", "Feedback.ashx?Act=GetPageList" })
                {
                    Assert.Equal(R("0", "没有权限访问"), editor.Post(handler));
                }

                // Grade is capped at 9; an empty password keeps the old one.
                Assert.Equal(R("1", "修改成功"), admin.Post("User.ashx?Act=Update", "ID", id, "Username", E(name), "Password", "", "NickName", E("主编"), "Grade", 12));
                // The stored grade confirms the cap: 12 is saved as 9.
                Assert.Equal(9, Convert.ToInt32(Site.Sql("SELECT Grade FROM Admin WHERE ID=@id", "@id", id)));
                // Logs in again so the new session carries grade 9. That grade reads the config,
                // but user handlers stay closed to it.
                editor = new Site.Browser().Login(name, "pw");
                Assert.StartsWith("{\"S\":\"1\"", editor.Post("Config.ashx?Act=Get"));
                Assert.Equal(R("0", "没有权限访问"), editor.Post("User.ashx?Act=Get", "ID", id));
                // ID 0 matches no user and gets its own refusal.
                Assert.Equal(R("0", "用户不存在"), admin.Post("User.ashx?Act=Update", "ID", 0, "Username", E(name), "NickName", E("x")));
            }
            finally
            {
                // Removed by SQL so the account goes even if an assertion above failed.
                Site.Sql("DELETE FROM Admin WHERE ID=@id", "@id", id);
            }
        }

        [Fact]
        public void ModelsAndAttributesAreCheckedRenamedDisabledAndDeleted()
        {
            var b = new Site.Browser().Login("admin", "admin");
            string name = New("模型"), size = New("大小"), lang = New("语言");
            // Posts a new model (ModelID 0) with two attributes in bracketed form-array fields:
            // the given name with remark MB, and lang with an empty remark.
            Func<object, string, string, string, string> add = (sortid, model, type, attribute) => b.Post("k_model.ashx", "Act", "Add", "ModelID", 0, "Sortid", sortid,
                "Modelname", E(model), "ModelType", type, "Remark", "说明", "AttributeList[0][Name]", E(attribute), "AttributeList[0][Remark]", E("MB"),
                "AttributeList[1][Name]", E(lang), "AttributeList[1][Remark]", E(""));
            // Each call breaks one rule in turn: a sort of 0, a name with a space, an unknown
            // type, then an attribute name with a space.
            Assert.Equal(R("0", "排序必须大于0"), add(0, name, "产品", size));
            Assert.Equal(R("0", "模型名称只能为汉字字母数字组合"), add(1, "a b", "产品", size));
            Assert.Equal(R("0", "模型类型错误"), add(1, name, "图片", size));
            Assert.Equal(R("0", "扩展属性名[a b]只能为汉字字母数字组成"), add(1, name, "产品", "a b"));
            // other starts at 0 and holds the second model's ID once that model is created.
            int model = Id(add(3, name, "产品", size)), other = 0;
            try
            {
                Assert.Equal(R("0", "模型名“" + name + "”已经被使用，请换用其他名称"), add(1, name, "产品", size));
                // Attribute names are kept apart by model.
                other = Id(add(3, name + "二", "产品", size));
                // OrderBy on n == lang sorts false before true, so size comes before lang whatever
                // order the handler returns them in.
                Assert.Equal(new[] { size, lang }, JArray.Parse(b.Post("Attribute.ashx?Act=GetList", "ModelID", other)).Select(a => (string)a["Name"]).OrderBy(n => n == lang));
                // The edit page embeds the model ID into a script variable.
                Assert.Contains("var ModelID = " + model + ",", Page(b, "/kzcms/admin/k_model/modify.aspx?ID=" + model));
                JObject got = JObject.Parse(b.Post("k_model.ashx?Act=Get", "ModelID", model));
                Assert.Equal(new[] { "产品", "说明" }, new[] { (string)got["Type"], (string)got["Remark"] });
                Assert.Equal(new[] { size, lang }, got["AttributeList"].Select(a => (string)a["Name"]).OrderBy(n => n == lang));
                // The ID of the size attribute, which is used for the update checks below.
                int first = (int)got["AttributeList"].First(a => (string)a["Name"] == size)["ID"];

                Func<string, object, string> addAttribute = (n, m) => b.Post("Attribute.ashx?Act=Add", "ModelID", m, "AttributeName", E(n), "AttributeRemark", E(""), "AttributeSortid", 5);
                // A duplicate name within the same model is refused, and model 0 is rejected as
                // bad data.
                Assert.Equal(R("0", "该模型已经存在扩展属性名【" + lang + "】"), addAttribute(lang, model));
                Assert.Equal(R("0", "数据错误"), addAttribute(New("色"), 0));
                int third = Id(addAttribute(New("色"), model));
                // An update is refused for a sort of 0 and for a rename onto a name the model
                // already has. A valid rename with a new remark then succeeds.
                Assert.Equal(R("0", "排序必须为正数"), b.Post("Attribute.ashx?Act=Update", "AttributeID", first, "AttributeName", E(size), "AttributeSortid", 0));
                Assert.Equal(R("0", "该模型已经存在扩展属性名【" + lang + "】"), b.Post("Attribute.ashx?Act=Update", "AttributeID", first, "AttributeName", E(lang), "AttributeSortid", 1));
                Assert.StartsWith("{\"S\":\"1\"", b.Post("Attribute.ashx?Act=Update", "AttributeID", first, "AttributeName", E(size + "改"), "AttributeRemark", E("KB"), "AttributeSortid", 1));
                Assert.Equal(R("1", "删除成功"), b.Post("Attribute.ashx?Act=Del", "ID", third));
                // A second delete of the same attribute finds nothing and replies with the
                // not-found message.
                Assert.Equal(R("0", "该模型不存在"), b.Post("Attribute.ashx?Act=Del", "ID", third));
                got = JObject.Parse(b.Post("k_model.ashx?Act=Get", "ModelID", model));
                // Asserted in returned order: the renamed attribute first, then lang.
                // AttributeCount counts the two that remain.
                Assert.Equal(new[] { size + "改", lang }, got["AttributeList"].Select(a => (string)a["Name"]));
                Assert.Equal(2, (int)got["AttributeCount"]);

                Assert.Equal(R("1", "修改成功"), b.Post("k_model.ashx?Act=Update", "ModelID", model, "Sortid", 4, "Modelname", E(name + "改"), "Remark", E("新说明")));
                Assert.Equal(R("0", "数据不存在"), b.Post("k_model.ashx?Act=Update", "ModelID", 0, "Sortid", 4, "Modelname", E(name)));
                // State 0 hides the model from a list filtered by State 1, while the unfiltered
                // list still shows it with its new remark.
                Assert.Equal(R("1", "修改成功"), b.Post("k_model.ashx?Act=UpdateState", "ModelID", model, "State", 0));
                Assert.DoesNotContain(name + "改", b.Post("k_model.ashx?Act=GetList", "State", 1));
                Assert.Contains("\"Remark\":\"新说明\"", b.Post("k_model.ashx?Act=GetList"));
            }
            finally
            {
                // The ID list ends with a comma, and Msg is the number of models deleted. It is
                // asserted inside finally so that a failed delete is still reported.
                Assert.Equal("{\"S\":\"1\",\"Msg\":2}", b.Post("k_model.ashx?Act=DelList", "IDList", model + "," + other + ","));
            }
            // Once the model is deleted, its attributes are gone too, and Get replies with ID "0".
            Assert.Equal("[]", b.Post("Attribute.ashx?Act=GetList", "ModelID", model));
            Assert.Equal("{\"ID\":\"0\",\"Msg\":\"没有内容\"}", b.Post("k_model.ashx?Act=Get", "ModelID", model));
            // A list holding only a comma is refused.
            Assert.Equal(R("0", "参数错误"), b.Post("k_model.ashx?Act=DelList", "IDList", ","));
        }

        [Fact]
        public void ACopiedThemeIsListedUsedEditedZippedAndDeletedOnceNotInUse()
        {
            var b = new Site.Browser().Login("admin", "admin");
            string themes = Path.Combine(Root, "kzcms/themes"), dir = New("t"), path = Path.Combine(themes, dir);
            foreach (string f in Directory.GetFiles(Path.Combine(themes, "default"), "*", SearchOption.AllDirectories))
            {
                // Keeps the path below default, so themes/default/css/style.css is copied to
                // themes/<dir>/css/style.css.
                string to = path + f.Substring(Path.Combine(themes, "default").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            // theme.xml may hold comments.
            File.WriteAllText(Path.Combine(path, "theme.xml"), File.ReadAllText(Path.Combine(path, "theme.xml")).Replace("<theme>", "<theme>\n  <!-- 复制的模板 -->"));
            // The current theme, unescaped, is kept so it can be switched back before deleting and
            // in finally.
            string theme = StringHelper.UnEscape((string)JObject.Parse(b.Post("Config.ashx?Act=Get"))["Theme"]);
            try
            {
                // Single fails the test unless exactly one card lists the copied folder.
                JToken card = JArray.Parse(b.Post("Theme.ashx?Act=GetList")).Single(t => (string)t["Dir"] == dir);
                Assert.Equal("/kzcms/themes/" + dir + "/theme.jpg", (string)card["Img"]);
                // After the switch, the list marks the theme as in use, the home page loads its
                // stylesheet, and deletion is refused.
                Assert.Equal(R("1", "修改成功"), b.Post("Config.ashx?Act=UpdateTheme", "Theme", E(dir)));
                Assert.Contains("当前使用</span>)", (string)JArray.Parse(b.Post("Theme.ashx?Act=GetList")).Single(t => (string)t["Dir"] == dir)["Themename"]);
                Assert.Contains("/kzcms/themes/" + dir + "/css/style.css", Page(new Site.Browser(), "/"));
                Assert.Equal(R("0", "模板正在使用中，不能被删除"), b.Post("Theme.ashx?Act=Del", "Theme", E(dir)));

                // Returns the file text escaped, plus HTML and CSS lists of edit links that point
                // at modify.aspx.
                JObject files = JObject.Parse(b.Post("Theme.ashx?Act=GetFileList", "Theme", E(dir), "Filepath", E("footer.html")));
                Assert.Equal(File.ReadAllText(Path.Combine(path, "footer.html")), StringHelper.UnEscape((string)files["FileInfo"]));
                string link = "modify.aspx?theme=" + dir + "&filepath=footer.html";
                Assert.Contains("'" + link + "'", (string)files["HtmlList"]);
                Assert.Contains("filepath=style.css'", (string)files["CssList"]);
                Assert.Equal(HttpStatusCode.OK, b.Get("/kzcms/admin/k_theme/" + link).StatusCode);
                Assert.Equal(R("1", "更新成功"), b.Post("Theme.ashx?Act=UpdateFileInfo", "Theme", E(dir), "Filepath", E("footer.html"), "FileInfo", E("<p>页脚" + dir + "</p></body></html>")));
                // Filepath style.css is written to css/style.css, as the file check below expects.
                Assert.Equal(R("1", "更新成功"), b.Post("Theme.ashx?Act=UpdateFileInfo", "Theme", E(dir), "Filepath", E("style.css"), "FileInfo", E("body { color: blue; }")));
                // A path that climbs out of the theme folder is refused.
                Assert.Equal(R("0", "参数错误"), b.Post("Theme.ashx?Act=UpdateFileInfo", "Theme", E(dir), "Filepath", E("../default/footer.html"), "FileInfo", E("x")));
                Assert.Contains("<p>页脚" + dir + "</p>", Page(new Site.Browser(), "/"));
                Assert.Equal("body { color: blue; }", File.ReadAllText(Path.Combine(path, "css/style.css")));

                // The reply is the zip's URL, and the body starts with PK, the zip signature.
                string zip = b.Post("Theme.ashx?Act=DownloadTheme", "Theme", E(dir));
                Assert.Equal("/kzcms/themes/" + dir + ".zip", zip);
                Assert.StartsWith("PK", Page(b, zip));
                // A following list call is expected to remove the zip from disk.
                b.Post("Theme.ashx?Act=GetList");
                Assert.False(File.Exists(Path.Combine(themes, dir + ".zip")));

                // The theme is switched back first, because an in-use theme cannot be deleted.
                Assert.Equal(R("1", "修改成功"), b.Post("Config.ashx?Act=UpdateTheme", "Theme", E(theme)));
                Assert.Equal(R("1", "删除成功"), b.Post("Theme.ashx?Act=Del", "Theme", E(dir)));
                Assert.DoesNotContain(dir, b.Post("Theme.ashx?Act=GetList"));
                // An empty theme name is refused.
                Assert.Equal(R("0", "参数错误"), b.Post("Theme.ashx?Act=Del", "Theme", ""));
            }
            finally
            {
                b.Post("Config.ashx?Act=UpdateTheme", "Theme", E(theme));
                // Removes the copied folder in case the delete above never ran.
                if (Directory.Exists(path)) Directory.Delete(path, true);
            }
        }

        [Fact]
        public void LinksNeedAnHttpUrlAndShowOnTheHomePage()
        {
            var b = new Site.Browser().Login("admin", "admin");
            // Sends fixed logo, remark, sort, state and show-on-home fields, followed by the
            // per-call fields.
            Func<string, object[], string> save = (act, fields) => b.Post("Link.ashx?Act=" + act, new object[] { "Logo", "", "Remark", E("说明"), "Sortid", 1, "State", 1, "ShowDefault", 1 }.Concat(fields).ToArray());
            string one = New("甲"), two = New("乙");
            Assert.Equal(R("0", "Url地址必须以http://开头"), save("Add", new object[] { "Name", E(one), "Url", E("https://one.example/") }));
            Assert.Equal(R("1", "添加成功"), save("Add", new object[] { "Name", E(one), "Url", E("http://one.example/") }));
            Assert.Equal(R("1", "添加成功"), save("Add", new object[] { "Name", E(two), "Url", E("http://two.example/") }));
            // With a page size of 2, the newest link comes first, so index 1 holds the first link
            // added and index 0 holds the second.
            JObject page = JObject.Parse(b.Post("Link.ashx?Act=GetPageList", "Pageindex", 1, "Pagesize", 2));
            Assert.Equal(new[] { two, one }, page["List"].Select(l => (string)l["Name"]));
            int first = (int)page["List"][1]["ID"], second = (int)page["List"][0]["ID"];
            try
            {
                Assert.Equal("http://one.example/", (string)JObject.Parse(b.Post("Link.ashx?Act=Get", "ID", first))["Url"]);
                Assert.Equal(R("1", "修改成功"), save("Update", new object[] { "ID", first, "Name", E(one + "改"), "Url", E("http://one.example/new") }));
                // ID 0 matches no link.
                Assert.Equal(R("0", "ID为0的数据不存在"), save("Update", new object[] { "ID", 0, "Name", E(one), "Url", E("http://one.example/") }));
                string home = Page(new Site.Browser(), "/");
                // The home page renders the edited link in a new window, with its new name and
                // URL.
                Assert.Contains("<a href=\"http://one.example/new\" target=\"_blank\">" + one + "改</a>", home);
                Assert.Contains(two, home);
                // Msg counts the links deleted, here 1. Once deleted, the link is gone from the
                // home page.
                Assert.Equal("{\"S\":\"1\",\"Msg\":1}", b.Post("Link.ashx?Act=DelList", "IDList", second + ","));
                Assert.Equal("{\"ID\":\"0\",\"Msg\":\"没有内容\"}", b.Post("Link.ashx?Act=Get", "ID", second));
                Assert.DoesNotContain(two, Page(new Site.Browser(), "/"));
            }
            finally
            {
                // Deletes both links again. The second is already gone, and the reply is not
                // checked.
                b.Post("Link.ashx?Act=DelList", "IDList", first + "," + second + ",");
            }
        }

        [Fact]
        public void AVisitorsFeedbackIsRepliedToAndDeleted()
        {
            var b = new Site.Browser().Login("admin", "admin");
            string title = New("咨询");
            // Both flags are saved and then set so that a visitor's post is accepted. They are
            // restored right after the post.
            object open = Site.Sql("SELECT OpenFeedback FROM Config WHERE ID=1"), code = Site.Sql("SELECT CodeFeedback FROM Config WHERE ID=1");
            Site.Sql("UPDATE Config SET OpenFeedback=1, CodeFeedback=0 WHERE ID=1");
            // Declared outside the try so it stays in scope after the finally block restores the
            // flags.
            int id;
            try
            {
                var visitor = new Site.Browser();
                // A plain anonymous form post to the public handler. Its Msg holds the new
                // feedback ID.
                id = Id(visitor.Text(visitor.PostForm("/kzcms/core/_Feedback.ashx", new Dictionary<string, string> { { "Title", title }, { "Name", "张三" }, { "Content", "多少钱？" },
                    { "Email", "a@b.example" }, { "QQ", "1" }, { "Tel", "2" } })));
            }
            finally
            {
                Site.Sql("UPDATE Config SET OpenFeedback=@o, CodeFeedback=@c WHERE ID=1", "@o", open, "@c", code);
            }
            // With a page size of 1, the list holds only the newest feedback, which is the one
            // just posted.
            JObject page = JObject.Parse(b.Post("Feedback.ashx?Act=GetPageList", "Pageindex", 1, "Pagesize", 1));
            Assert.Equal(id, (int)page["List"][0]["ID"]);
            Assert.Equal("多少钱？", (string)JObject.Parse(b.Post("Feedback.ashx?Act=Get", "ID", id))["Content"]);
            // A reply containing & round-trips unchanged through Update and Get.
            Assert.Equal(R("1", "修改成功"), b.Post("Feedback.ashx?Act=Update", "ID", id, "ReplyContent", E("一百元 & 包邮"), "State", 1));
            JObject got = JObject.Parse(b.Post("Feedback.ashx?Act=Get", "ID", id));
            Assert.Equal(new[] { "一百元 & 包邮", "1" }, new[] { (string)got["ReplyContent"], (string)got["State"] });
            Assert.Equal(R("0", "ID为0的数据不存在"), b.Post("Feedback.ashx?Act=Update", "ID", 0, "ReplyContent", E("x")));
            // Msg counts the feedback deleted, Get then finds nothing, and an empty ID list is
            // refused.
            Assert.Equal("{\"S\":\"1\",\"Msg\":1}", b.Post("Feedback.ashx?Act=DelList", "IDList", id + ","));
            Assert.Equal("{\"ID\":\"0\",\"Msg\":\"没有内容\"}", b.Post("Feedback.ashx?Act=Get", "ID", id));
            Assert.Equal(R("0", "参数错误"), b.Post("Feedback.ashx?Act=DelList", "IDList", ""));
        }

        [Fact]
        public void TheCacheIsClearedAndBothSitemapsListEveryChannelAndArticle()
        {
            // A session that never logged in is refused.
            Assert.Equal(R("0", "没有权限访问"), new Site.Browser().Post("Cache.ashx?Act=RemoveCache"));
            var b = new Site.Browser().Login("admin", "admin");
            string cached = Path.Combine(Root, "kzcms/html/t/1.html");
            Directory.CreateDirectory(Path.GetDirectoryName(cached));
            File.WriteAllText(cached, "x");
            Assert.Equal(R("1", "更新缓存成功"), b.Post("Cache.ashx?Act=RemoveCache"));
            Assert.False(File.Exists(cached));

            object url = Site.Sql("SELECT Url FROM Config WHERE ID=1");
            // Points the config Url at the test site so the sitemaps link there, and stores the
            // old value for the finally block.
            Site.Sql("UPDATE Config SET Url=@u WHERE ID=1", "@u", Site.Url);
            string word = New("A&B");
            // A search keyword containing & is added before the sitemaps are built, and the shared
            // sitemap check runs against them.
            Site.Sql("INSERT INTO Search (Keyword,Addtime,Clicks) VALUES (@k,NOW(),1)", "@k", word);
            try
            {
                Assert.Equal(R("1", "更新网站地图成功"), b.Post("Cache.ashx?Act=UpdateSitemap"));
                SitemapsListEverything();
            }
            finally
            {
                // Puts the Url back and removes the keyword in a single SQL call.
                Site.Sql("UPDATE Config SET Url=@u WHERE ID=1; DELETE FROM Search WHERE Keyword=@k", "@u", url, "@k", word);
            }
        }
    }
}
