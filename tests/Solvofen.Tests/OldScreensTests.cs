using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Solvofen.Tests
{
    /// <summary>
    /// The older Access version's screens (/admin/, /verifyimage.aspx) over HTTP: only what runs
    /// without its database (Mono has no OleDb).
    /// </summary>
    public class OldScreensTests
    {
        public OldScreensTests()
        {
            // The site's Global sends the first request of a fresh application to the installer.
            Site.EnsureInstalled();
        }

        /// <summary>Posts the login form of /admin/login.aspx as its image button does; returns Label1.</summary>
        static string Login(Site.Browser b, string user, string password)
        {
            var form = Site.Form(b.Text(b.Get("/admin/login.aspx")));
            form["TextBox1"] = user;
            form["TextBox2"] = password;
            form["ImageButton1.x"] = "10";
            form["ImageButton1.y"] = "10";
            return Regex.Match(b.Text(b.PostForm("/admin/login.aspx", form)), "id=\"Label1\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        [Fact]
        public void LoginRefusesAnEmptyUserNameOrPassword()
        {
            var b = new Site.Browser();
            Assert.Equal("用户名不能为空", Login(b, " ", "admin"));
            Assert.Equal("密码不能为空", Login(b, "admin", ""));
        }

        [Fact]
        public void CaptchaIsAGifWhoseCodeStaysInTheSession()
        {
            var b = new Site.Browser();
            var response = b.Get("/verifyimage.aspx");
            Assert.Equal("image/gif", response.Content.Headers.ContentType.MediaType.ToLower());
            Assert.Equal("GIF", System.Text.Encoding.ASCII.GetString(response.Content.ReadAsByteArrayAsync().Result, 0, 3));
            Assert.Null(b.Cookies.GetCookies(new System.Uri(Site.Url))["CheckCode"]);
            Assert.Matches("^[a-z0-9]{4}$", (string)Site.OnSite(() =>
            {
                Site.Handle("/verifyimage.aspx", "", () => new Solvofen.Web.verifyimage());
                Site.Result(System.Web.HttpContext.Current.Session["CheckCode"]);
            }, true));
        }

        [Fact]
        public void TheBackupListIsFilledOnceAcrossAPostback()
        {
            string bak = Site.New("b") + ".bak", path = System.IO.Path.Combine(Site.Root, "App_Data", bak);
            System.IO.File.WriteAllText(path, "");
            try
            {
                var b = new Site.Browser();
                var form = Site.Form(b.Text(b.Get("/admin/k_data/Modify.aspx")));
                form["DropDownList1"] = bak;
                form["Button2"] = "删除";
                // Without a session the delete is refused, and the list still names each backup once.
                string page = b.Text(b.PostForm("/admin/k_data/Modify.aspx", form));
                Assert.Contains("你没有权限操作", page);
                Assert.Single(Regex.Matches(page, ">" + bak + "<").Cast<Match>());
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AdminPagesWithoutASessionSendTheVisitorToTheLogin()
        {
            var b = new Site.Browser();
            var frames = b.Get("/admin/default.aspx");
            Assert.Equal(HttpStatusCode.Found, frames.StatusCode);
            Assert.EndsWith("/admin/login.aspx", frames.Headers.Location.OriginalString);
            // A page inside the frames asks the frame page to load the login in the whole window.
            Assert.Contains("parent.goto(\"../login.aspx\",\"top\")", b.Text(b.Get("/admin/K_article/List.aspx?id=1")));
        }
    }
}
