/*
 * Code-behind for the admin main page; Page_Load does nothing, so only the markup and its Head and
 * Menu controls render.
 */
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using System;
using System.Web;

namespace Web.admin
{
    public partial class Main : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
