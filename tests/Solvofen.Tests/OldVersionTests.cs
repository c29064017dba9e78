/*
 * Tests the old version's admin permission checks against a session built by hand, without a
 * database. SignIn sets HttpContext.Current to a new context whose in-process session holds the
 * admin model under "solvofen_userinfo". AdminPage derives from the admin page class so the test
 * can call its checks.
 */
using System.IO;
using System.Web;
using System.Web.SessionState;
using Xunit;

namespace Solvofen.Tests
{
    /// <summary>
    /// The older Access version: its data classes need OleDb, which Mono lacks, so only the rules
    /// that don't touch the database are tested here.
    /// </summary>
    public class OldVersionTests
    {
        /// <summary>
        /// Derives from the admin page class so that CheckPurview and CheckSuperadmin can be called
        /// from a subclass.
        /// </summary>
        class AdminPage : Solvofen.Web.UI.admin
        {
            public static bool Purview(string purview) { return CheckPurview(purview); }
            public static bool Superadmin() { return CheckSuperadmin(); }
        }

        static void SignIn(Solvofen.Model.admin admin)
        {
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/admin/left.aspx", ""), new HttpResponse(new StringWriter()));
            var session = new HttpSessionStateContainer("test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(context, session);
            // With null, the session stays empty, which IsLogin and the permission checks treat as
            // not logged in.
            if (admin != null)
                context.Session["solvofen_userinfo"] = admin;
            HttpContext.Current = context;
        }

        [Fact]
        public void AdminPagePermissionsComeFromTheSessionAdmin()
        {
            SignIn(null);
            Assert.False(Solvofen.Web.UI.admin.IsLogin());
            Assert.False(AdminPage.Purview("addarticle"));

            // Purview is a list wrapped in commas, so "modifyarticle" is found and "delarticle" is
            // not.
            SignIn(new Solvofen.Model.admin { Superadmin = 0, Purview = ",addarticle,modifyarticle," });
            Assert.True(Solvofen.Web.UI.admin.IsLogin());
            Assert.True(AdminPage.Purview("modifyarticle"));
            Assert.False(AdminPage.Purview("delarticle"));
            Assert.False(AdminPage.Superadmin());

            // Superadmin 1 grants delarticle even though Purview lists nothing.
            SignIn(new Solvofen.Model.admin { Superadmin = 1, Purview = "," });
            Assert.True(AdminPage.Purview("delarticle"));
            Assert.True(AdminPage.Superadmin());
        }
    }
}
