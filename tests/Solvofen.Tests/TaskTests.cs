/*
 * Tests the timed tasks against the installed site's database. Two helpers insert an article with
 * a given channel, state and task time, then read its state back. The three tests drive Autotask's
 * PostArticle publishing, the site timer's sitemap rewrite and GetMsg's notice fetch. Each test
 * changes shared state (article rows, task time files, the Config Url or the notice file) and
 * deletes or restores it in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Solvofen.BLL;
using Solvofen.Common;
using Xunit;

namespace Solvofen.Tests
{
    /// <summary>
    /// The timed tasks: Autotask called directly on the site's database and the vendor stand-in (task
    /// times in this directory), the sitemaps by the site's own timer.
    /// </summary>
    public class TaskTests
    {
        public TaskTests()
        {
            Site.EnsureInstalled();
        }

        /// <summary>
        /// Returns the new row's ID by running SELECT LAST_INSERT_ID() in the same command as the
        /// insert. A random hex title keeps each inserted row distinct.
        /// </summary>
        static int Article(int channel, int state, DateTime tasktime)
        {
            return Convert.ToInt32(Site.Sql("INSERT INTO Article (Title,Filename,Content,Type,Addtime,Updatetime,Tasktime,Clicks,Adminid,Areaid,Specialid,State,IsTop,Digg,Bury,CostPrice,Price,Quantity,Channelid,Modelid)"
                + " VALUES (@t,'','内容','文章',NOW(),NOW(),@tt,0,1,0,0,@s,0,0,0,0,0,0,@c,1); SELECT LAST_INSERT_ID()", "@t", Guid.NewGuid().ToString("N"), "@tt", tasktime, "@s", state, "@c", channel));
        }

        static int State(int article)
        {
            return Convert.ToInt32(Site.Sql("SELECT State FROM Article WHERE ID=@id", "@id", article));
        }

        [Fact]
        public void PostArticlePublishesDueArticlesEveryFiveMinutesWhateverTheCulture()
        {
            int channel = Convert.ToInt32(Site.Sql("SELECT MIN(ID) FROM Channel"));
            // Both articles start at state 2. Only due, whose task time is a minute past, should
            // be published; later's time is two minutes ahead.
            int due = Article(channel, 2, DateTime.Now.AddMinutes(-1)), later = Article(channel, 2, DateTime.Now.AddMinutes(2));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The first check only writes the time; the next, in another culture, reads it back.
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data/Task/PostArticle.txt"));
                // With no time file, the en-US call only records the time. The de-DE call must
                // read that time back and find fewer than five minutes passed, so due stays at 2.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Autotask.update("PostArticle", 5);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Autotask.update("PostArticle", 5);
                Thread.CurrentThread.CurrentCulture = culture;
                Assert.Equal(2, State(due));

                // A time six minutes back exceeds the five-minute interval, so the next update
                // runs. It is written in the invariant culture, the same format used to read it on
                // the last check.
                Log.WriteTime("PostArticle", DateTime.Now.AddMinutes(-6).ToString(CultureInfo.InvariantCulture));
                Site.OnSite(() => Autotask.update("PostArticle", 5));
                // Publishing sets due to state 0, while later keeps state 2 because its task time
                // has not come.
                Assert.Equal(0, State(due));
                Assert.Equal(2, State(later));
                // The run stores the current time, so the stored time's age must lie between zero
                // and one minute.
                Assert.InRange(DateTime.Now - Convert.ToDateTime(Log.ReadTime("PostArticle"), CultureInfo.InvariantCulture), TimeSpan.Zero, TimeSpan.FromMinutes(1));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Site.Sql("DELETE FROM Article WHERE ID IN (@a,@b)", "@a", due, "@b", later);
            }
        }

        [Fact]
        public void TheSiteTimerRewritesBothSitemapsWhenDue()
        {
            string[] maps = { Path.Combine(Site.Root, "baidusitemap.xml"), Path.Combine(Site.Root, "googlesitemap.xml") };
            object url = Site.Sql("SELECT Url FROM Config WHERE ID=1");
            // The Config Url is saved here and put back in finally, whatever happens to the
            // sitemaps.
            Site.Sql("UPDATE Config SET Url=@u WHERE ID=1", "@u", Site.Url);
            try
            {
                // Empty files let the loop detect a rewrite as a non-zero length.
                foreach (string map in maps) File.WriteAllText(map, "");
                // The seed's SitemapTime is 1440 minutes; Global's timer checks the tasks every minute.
                Directory.CreateDirectory(Path.Combine(Site.Root, "App_Data/Task"));
                // Two days exceeds the 1440-minute interval, so the next timer check rewrites both
                // maps.
                File.WriteAllText(Path.Combine(Site.Root, "App_Data/Task/UpdateSitemap.txt"), DateTime.Now.AddDays(-2).ToString(CultureInfo.InvariantCulture));
                // The loop polls every two seconds for at most 50 tries (about 100 seconds). It
                // never fails by itself; SitemapsListEverything checks the result afterwards.
                for (int i = 0; i < 50 && maps.Any(map => new FileInfo(map).Length == 0); i++) Thread.Sleep(2000);
            }
            finally
            {
                Site.Sql("UPDATE Config SET Url=@u WHERE ID=1", "@u", url);
            }
            Site.SitemapsListEverything();
        }

        [Fact]
        public void GetMsgStoresTheVendorNotice()
        {
            string notice = Path.Combine(Site.Run, "vendor-notice.txt"), saved = File.ReadAllText(notice);
            // A unique notice means a previously stored message cannot match by chance.
            File.WriteAllText(notice, "通知" + Guid.NewGuid().ToString("N"));
            try
            {
                Assert.Equal(File.ReadAllText(notice), Site.OnSite(() =>
                {
                    Autotask.GetMsg();
                    // The stored message counts only when the GetMsg flag is set; otherwise the
                    // result is null and the assertion fails.
                    Site.Result(Solvofen.Common.Config.GetMsg ? Solvofen.Common.Config.SystemMsg : null);
                }));
            }
            finally
            {
                File.WriteAllText(notice, saved);
            }
        }
    }
}
