/*
 * Checks the site's business and template classes by running them in a separate AppDomain through
 * Site.OnSite, with the test and that domain sharing the site's database. Values go into the
 * domain as named data that the code there reads with AppDomain.GetData. Results come back as one
 * comma-joined string, which the test splits and parses. Rows made by a test are deleted in a
 * finally block, so the database is cleaned up even when an assertion fails.
 */
using System;
using System.Linq;
using Xunit;

namespace Solvofen.Tests
{
    /// <summary>
    /// The business and template classes called directly, on the site's database (Site.OnSite).
    /// </summary>
    public class BusinessTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, but EnsureInstalled runs the install only once
        /// per run.
        /// </summary>
        public BusinessTests()
        {
            Site.EnsureInstalled();
        }

        /// <summary>
        /// Inserts a channel row directly and returns its new ID. The name is used as both Name and
        /// Filename, and the channel is at depth 1 under the given parent.
        /// </summary>
        static int Channel(string name, int parent, int sortid)
        {
            // LAST_INSERT_ID belongs to the connection, so the SELECT has to run in the same Sql
            // call as the INSERT.
            return Convert.ToInt32(Site.Sql("INSERT INTO Channel (Name,Filename,Sortid,Parentid,Treelist,Depth,Showintop,Showinbottom,State,ListTheme,PageTheme,DefaultModelid,ShowArea)"
                + " VALUES (@n,@n,@s,@p,',',1,0,0,1,'list.html','article.html',1,0); SELECT LAST_INSERT_ID()", "@n", name, "@s", sortid, "@p", parent));
        }

        [Fact]
        public void AnAddRefusedByItsRulesLeavesTheNextAddOnTheSameObjectFree()
        {
            string name = Site.New("b");
            // The lambda runs in the other AppDomain, so the unique name is passed in as OnSite
            // data pairs and read back with GetData("name").
            int[] ids = ((string)Site.OnSite(() =>
            {
                // One error variable is shared by reference across all eight Add calls, and its
                // final text is not checked.
                string error = "", n = (string)AppDomain.CurrentDomain.GetData("name");
                DateTime now = DateTime.Now;
                BLL.Channel channels = new BLL.Channel();
                BLL.Config configs = new BLL.Config();
                BLL.Feedback feedbacks = new BLL.Feedback();
                BLL.Comment comments = new BLL.Comment();
                // Each empty model breaks a Required rule; the valid one after it is added.
                int[] added =
                {
                    channels.Add(new Model.Channel(), ref error),
                    channels.Add(new Model.Channel { Name = n, Filename = n, Treelist = ",", Depth = 1, ListTheme = "list.html", PageTheme = "article.html", DefaultModelid = 1 }, ref error),
                    configs.Add(new Model.Config(), ref error),
                    configs.Add(new Model.Config { Sitename = n, SeoTitle = n, SeoKeywords = n, SeoDescription = n, Icp = n, Theme = "default" }, ref error),
                    feedbacks.Add(new Model.Feedback(), ref error),
                    feedbacks.Add(new Model.Feedback { Title = n, Content = n, Name = n, IP = "127.0.0.1", Addtime = now, Replytime = now }, ref error),
                    comments.Add(new Model.Comment(), ref error),
                    comments.Add(new Model.Comment { Username = n, IP = "127.0.0.1", Content = n, Addtime = now }, ref error)
                };
                // The eight IDs cross back to the test's domain as a single string.
                Site.Result(string.Join(",", added));
            }, false, "name", name)).Split(',').Select(int.Parse).ToArray();
            try
            {
                // Each empty model, at the even positions, is refused and returns 0.
                Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { ids[0], ids[2], ids[4], ids[6] });
                // Each valid model added straight after a refused one still gets a positive ID.
                Assert.All(new[] { ids[1], ids[3], ids[5], ids[7] }, id => Assert.True(id > 0));
            }
            finally
            {
                // Only the IDs at the odd positions made rows; the refused adds left nothing to
                // delete.
                Site.Sql("DELETE FROM Channel WHERE ID=@a; DELETE FROM Config WHERE ID=@b; DELETE FROM Feedback WHERE ID=@c; DELETE FROM Comment WHERE ID=@d",
                    "@a", ids[1], "@b", ids[3], "@c", ids[5], "@d", ids[7]);
            }
        }

        [Fact]
        public void TemplatesPageThroughTheChildrenOfAChannel()
        {
            string name = Site.New("p");
            // Two children, with sortids 1 and 2, are made under a new top-level parent.
            int parent = Channel(name, 0, 1), first = Channel(name + "a", parent, 1), second = Channel(name + "b", parent, 2);
            try
            {
                // Of the two children, GetPageList(1, 2, parent) is expected to return only the
                // one made second, so the result is name+"b" alone.
                Assert.Equal(name + "b", Site.OnSite(() =>
                {
                    // The template engine needs a current request and session, so OnSite is called
                    // with application true.
                    Site.Request("/", "");
                    int id = (int)AppDomain.CurrentDomain.GetData("parent");
                    Site.Result(string.Join(",", new TemplateEngine.Channel().GetPageList(1, 2, id).Select(c => c.Name)));
                }, true, "parent", parent));
            }
            finally
            {
                Site.Sql("DELETE FROM Channel WHERE ID IN (@a,@b,@c)", "@a", parent, "@b", first, "@c", second);
            }
        }
    }
}
