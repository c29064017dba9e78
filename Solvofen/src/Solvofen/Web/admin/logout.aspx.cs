/*
 * Ends the admin session by removing the solvofen_userinfo key that login stores, then redirects
 * to login.aspx.
 */
using Solvofen.Common;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Solvofen.Web.admin
{
    public partial class logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Remove("solvofen_userinfo");
            Response.Redirect("login.aspx");
        }
    }
}
