/*
 * Logs the admin out by removing the session entry named by Config.Sessionname, then redirects to
 * default.aspx in the same folder.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Solvofen.Common;
using Solvofen.BLL;

namespace Web.admin
{
    public partial class logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Remove(Solvofen.Common.Config.Sessionname);
            Response.Redirect("default.aspx");
        }
    }
}
