/*
 * Sends every request for this page straight on to the /kzcms/Install/ folder URL, so the page
 * itself renders nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solvofen.Web.kzcms.install
{
    public partial class Install : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("/kzcms/Install/");
        }
    }
}
