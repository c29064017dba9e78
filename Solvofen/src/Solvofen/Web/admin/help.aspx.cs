/*
 * This page shows one of five hidden help sections chosen by the type query parameter and passes a
 * matching caption to client script as Channeltab. The values content, channel, setup, template
 * and site each unhide their own control. Any other or missing type shows no section and passes an
 * empty caption. The class derives from System.Web.UI.Page directly rather than from the admin
 * base used by the other admin pages.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin
{
    public class help : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HtmlGenericControl content;
        protected HtmlGenericControl channel;
        protected HtmlGenericControl setup;
        protected HtmlGenericControl template;
        protected HtmlGenericControl site;

        /// <summary>
        /// The switch below compares type exactly against lowercase names, so a value such as
        /// "Content" matches no case.
        /// </summary>
        string type = Solvofen.Common.RequestHelper.QueryString("type", true);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(IsPostBack))
            {
                string strChannel = "";
                switch (type)
                {
                    case "content":
                        strChannel = "内容管理-使用帮助";
                        content.Visible = true;
                        break;
                    case "channel":
                        strChannel = "栏目管理-使用帮助";
                        channel.Visible = true;
                        break;
                    case "setup":
                        strChannel = "网站设置-使用帮助";
                        setup.Visible = true;
                        break;
                    case "template":
                        strChannel = "模版管理-使用帮助";
                        template.Visible = true;
                        break;
                    case "site":
                        strChannel = "网站授权管理-使用帮助";
                        site.Visible = true;
                        break;
                    default:
                        break;
                }

                // strChannel is either one of the fixed captions above or empty, so only those
                // strings reach the script block.
                string str = "<script type=\"text/javascript\">var Channeltab='" + strChannel + "';</script>\n"; //当前位置栏目显示
                ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "Channeltab", str);

            }
        }
    }
}
