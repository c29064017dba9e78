/*
 * Code-behind for an admin page whose Page_Load does nothing, so all output comes from its markup
 * plus the declared head, header and menu controls.
 */
using System;
using System.Web;
using System.Web.UI;

using Solvofen.Common;
using Solvofen.Model;
using Solvofen.TemplateEngine;
using Solvofen.BLL;

using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Solvofen.Web.admin.k_cache
{
    public class modify : Page 
    {
        protected HtmlHead Head1;
        protected global::Web.admin.Head Head;
        protected global::Web.admin.Menu Menu;

        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}
