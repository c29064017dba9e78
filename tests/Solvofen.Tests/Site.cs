using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Xml;
using MySql.Data.MySqlClient;
using Xunit;

// The HTTP tests share one site and its settings: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solvofen.Tests
{
    /// <summary>
    /// The site that run.sh serves (SOLVOFEN_URL, default http://127.0.0.1:8080; web root SOLVOFEN_SITE,
    /// default Solvofen/site), installed through its wizard on first use, and its database.
    /// </summary>
    public static class Site
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("SOLVOFEN_URL") ?? "http://127.0.0.1:8080";

        /// <summary>The web root.</summary>
        public static readonly string Root = FindRoot();

        /// <summary>The web root's web.config, which the wizard writes.</summary>
        public static readonly string WebConfig = Path.Combine(Root, "web.config");

        /// <summary>run.sh's folder: the vendor stand-in's notice and reports.</summary>
        public static readonly string Run = Path.GetFullPath(Path.Combine(Root, "../../.run"));

        /// <summary>What the wizard answered when this run installed the site (null when it was installed before).</summary>
        public static string EmptyFieldReply, InstallRedirect;

        static readonly Lazy<bool> installed = new Lazy<bool>(Install);

        /// <summary>Installs the site through the wizard unless it is installed.</summary>
        public static void EnsureInstalled()
        {
            Assert.True(installed.Value);
        }

        static bool Install()
        {
            Browser b = new Browser();
            // On a fresh start the first request is sent to the wizard by Global.
            b.Get("/");
            string page = b.Text(b.Get("/kzcms/install/default.aspx"));
            DateTime since = DateTime.Now.AddSeconds(-1);
            bool wizard = page.Contains("TextBox2");
            if (wizard)
            {
                foreach (string file in new[] { "/kzcms/themes", "/kzcms/html", "/kzcms/upload", "web.config", "baidusitemap.xml", "googlesitemap.xml" })
                {
                    Assert.Contains("√", b.Text(b.Get("/kzcms/install/CheckWriteable.ashx?file=" + Uri.EscapeDataString(file))));
                }
                EmptyFieldReply = Label8(b.Text(b.PostForm("/kzcms/install/default.aspx", Wizard(page, ""))));
                HttpResponseMessage done = b.PostForm("/kzcms/install/default.aspx", Wizard(page, "solvofen_" + DateTime.Now.ToString("yyyyMMddHHmmss")));
                InstallRedirect = done.Headers.Location == null ? Label8(b.Text(done)) : done.Headers.Location.OriginalString;
            }
            // Writing web.config restarts the application, which under Mono takes up to two minutes; until
            // then the old one answers, without the task timer. Wait for the installed site and, after an
            // install, for the start note that Global logs once it has started the timer.
            for (int i = 0; i < 90; i++)
            {
                HttpResponseMessage home = b.Get("/");
                if (home.StatusCode == HttpStatusCode.OK && (!wizard || StartedSince(since))) return true;
                Thread.Sleep(2000);
            }
            return false;
        }

        static bool StartedSince(DateTime since)
        {
            string log = Path.Combine(Root, "App_Data/Log", DateTime.Now.ToString("yyyyMMdd") + ".log");
            return File.Exists(log) && Regex.Matches(File.ReadAllText(log), @"^\[([^\]]+)\] Application: Application Start!", RegexOptions.Multiline)
                .Cast<Match>().Any(m => DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) >= since);
        }

        /// <summary>The hidden fields (view state and the like) of a WebForms page's form.</summary>
        public static Dictionary<string, string> Form(string page)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")) form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return form;
        }

        static Dictionary<string, string> Wizard(string page, string database)
        {
            Dictionary<string, string> form = Form(page);
            form["TextBox1"] = "127.0.0.1";
            form["TextBox2"] = database;
            form["TextBox3"] = "solvofen";
            form["TextBox4"] = "solvofen";
            form["Button1"] = "安装";
            return form;
        }

        static string Label8(string page)
        {
            return Regex.Match(page, "id=\"Label8\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        static string FindRoot()
        {
            string site = Environment.GetEnvironmentVariable("SOLVOFEN_SITE");
            if (site != null) return site;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Solvofen/site/web.config"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, "Solvofen/site");
        }

        /// <summary>A value as the admin pages send it: escape()d.</summary>
        public static string E(string s) => Solvofen.Common.StringHelper.Escape(s);

        /// <summary>A handler's {"S","Msg"} reply.</summary>
        public static string R(string s, string msg) => "{\"S\":\"" + s + "\",\"Msg\":\"" + msg + "\"}";

        /// <summary>A unique name.</summary>
        public static string New(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>The connection string the wizard wrote.</summary>
        public static string ConnectionString
        {
            get
            {
                XmlDocument config = new XmlDocument();
                config.Load(WebConfig);
                return config.SelectSingleNode("//connectionStrings/add[@name='SolvofenConn']/@connectionString").Value;
            }
        }

        /// <summary>Runs SQL with parameters (name, value, …) on the site's database; returns the first value.</summary>
        public static object Sql(string sql, params object[] args)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i += 2) command.Parameters.AddWithValue((string)args[i], args[i + 1]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Checks both sitemaps as the site serves them: the home page and the feedback page, every channel
        /// without its own Url (the first of them by ID checked by name), every article and every search word.
        /// </summary>
        public static void SitemapsListEverything()
        {
            long count = 2 + Convert.ToInt64(Sql("SELECT (SELECT COUNT(*) FROM Channel WHERE IFNULL(Url,'')='') + (SELECT COUNT(*) FROM Article) + (SELECT COUNT(*) FROM Search)"));
            string channel = (string)Sql("SELECT Filename FROM Channel WHERE IFNULL(Url,'')='' ORDER BY ID LIMIT 1");
            Browser b = new Browser();
            foreach (string map in new[] { "/baidusitemap.xml", "/googlesitemap.xml" })
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(b.Text(b.Get(map)));
                string[] locs = xml.GetElementsByTagName("loc").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
                Assert.Equal(count, locs.Length);
                Assert.Contains(Url + "/" + channel, locs);
            }
        }

        /// <summary>
        /// Runs call in a new AppDomain configured by the site's web.config and returns what call stored
        /// there as "result". Under Mono, once System.Web has started in a domain (earlier tests, Log's path
        /// mapping), the domain's configuration is the web one, without the site's connection string:
        /// Entity Framework is started first. With application, the domain is the site's application (its
        /// web root at "/"), so that Request and Handle can run the site's own classes in it. data holds
        /// name/value pairs for call's GetData.
        /// </summary>
        public static object OnSite(CrossAppDomainDelegate call, bool application = false, params object[] data)
        {
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            setup.ConfigurationFile = WebConfig;
            AppDomain domain = AppDomain.CreateDomain("Solvofen", null, setup);
            for (int i = 0; i < data.Length; i += 2) domain.SetData((string)data[i], data[i + 1]);
            if (application)
            {
                domain.SetData(".appPath", Root + "/");
                domain.SetData(".appVPath", "/");
            }
            try
            {
                domain.DoCallBack(() => new BLL.Config().GetMaxModel());
                domain.DoCallBack(call);
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Results for OnSite's caller.</summary>
        public static void Result(object result) => AppDomain.CurrentDomain.SetData("result", result);

        static HttpSessionStateContainer session;

        /// <summary>
        /// In an application domain of OnSite: makes url?query (escaped) from 127.0.0.1 the current request;
        /// every request in the domain has the same session, as one browser has. Returns what the response
        /// writes.
        /// </summary>
        public static StringWriter Request(string url, string query)
        {
            StringWriter writer = new StringWriter();
            HttpContext context = new HttpContext(new SimpleWorkerRequest(url.TrimStart('/'), query, writer));
            if (session == null) session = new HttpSessionStateContainer("test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(context, session);
            HttpContext.Current = context;
            return writer;
        }

        /// <summary>As Request, then runs the site's page or handler that handler makes for it; returns what it wrote.</summary>
        public static string Handle(string url, string query, Func<IHttpHandler> handler)
        {
            StringWriter writer = Request(url, query);
            handler().ProcessRequest(HttpContext.Current);
            HttpContext.Current.Response.Flush();
            return writer.ToString();
        }

        /// <summary>A browser: keeps its cookies, does not follow redirects.</summary>
        public class Browser
        {
            public readonly CookieContainer Cookies = new CookieContainer();
            readonly HttpClient http;

            public Browser()
            {
                http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false })
                {
                    BaseAddress = new Uri(Url),
                    Timeout = TimeSpan.FromMinutes(2)
                };
            }

            public HttpResponseMessage Get(string url) => http.GetAsync(url).Result;

            public string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

            public HttpResponseMessage PostForm(string url, IEnumerable<KeyValuePair<string, string>> form) => http.PostAsync(url, new FormUrlEncodedContent(form)).Result;

            /// <summary>Posts name/value pairs to an admin handler; returns the reply text.</summary>
            public string Post(string handler, params object[] pairs)
            {
                var form = new List<KeyValuePair<string, string>>();
                for (int i = 0; i < pairs.Length; i += 2) form.Add(new KeyValuePair<string, string>((string)pairs[i], pairs[i + 1].ToString()));
                return Text(PostForm("/kzcms/admin/Server/" + handler, form));
            }

            public Browser Login(string user, string password)
            {
                Assert.Equal(R("1", "登录成功"), Post("k_check.ashx?Act=Login", "Username", user, "Password", password));
                return this;
            }
        }
    }

    public class InstallTests
    {
        [Fact]
        public void WizardInstallsIntoAFreshDatabaseOnceOnly()
        {
            Site.EnsureInstalled();
            if (Site.InstallRedirect != null)
            {
                Assert.Equal("请填写数据库配置参数", Site.EmptyFieldReply);
                Assert.EndsWith("/kzcms/install/Success.aspx", Site.InstallRedirect);
            }
            Assert.Equal("admin", Site.Sql("SELECT UserName FROM Admin WHERE ID=1"));
            Site.Browser b = new Site.Browser();
            Assert.Contains("程序已经安装过", b.Text(b.Get("/kzcms/install/default.aspx")));
            Assert.Contains("/kzcms/themes/default/", b.Text(b.Get("/")));
        }
    }
}
