/*
 * A header user control that redirects anyone not logged in to the admin entry page. For a
 * logged-in user it takes the admin from session to fill the user name and the role label, then
 * builds the tab list, marking one tab as selected according to MenuType, which the hosting page
 * sets before load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.Common;

namespace Web.admin
{
	public partial class Head : System.Web.UI.UserControl
	{
		protected string Username = "";
		protected string Purview = "";
		protected string Url = "";
		protected string Menu = "";
		protected bool IsAdmin = false;
		/// <summary>
		/// The hosting page sets this value; an empty or unmatched value takes the default branch,
		/// where no tab is selected.
		/// </summary>
		public string MenuType = "";//菜单的高亮显示
		protected void Page_Load(object sender, EventArgs e)
		{


			if (!Solvofen.BLL.Session.IsLogin())
			{
				// Response.Redirect with a single argument ends the response, so the return is
				// only a guard.
				Response.Redirect("/kzcms/admin/");
				return;
			}

			// The cast relies on the session entry holding a Model.Admin once IsLogin has returned
			// true.
			Solvofen.Model.Admin admin = (Solvofen.Model.Admin)Session[Config.Sessionname];
			Username = admin.UserName;
			IsAdmin = admin.Superadmin;
			Purview = IsAdmin ? "超级管理员" : "管理员";

			switch (MenuType)
			{
				case "内容":
					this.Menu = "<li class=\"selected\"><span>内容管理</span></li><li><span><a href=\"/kzcms/admin/k_channel/list.aspx\">栏目管理</a></span></li><li><span>站点设置</span></li>";
					break;
				case "栏目":
					this.Menu = "<li><span>内容管理</span></li><li class=\"selected\"><span><a href=\"/kzcms/admin/k_channel/list.aspx\">栏目管理</a></span></li><li><span>站点设置</span></li>";
					break;
				case "站点":
					this.Menu = "<li><span>内容管理</span></li><li><span><a href=\"/kzcms/admin/k_channel/list.aspx\">栏目管理</a></span></li><li class=\"selected\"><span>站点设置</span></li>";
					break;
				default:
					this.Menu = "<li><span>内容管理</span></li><li><span><a href=\"/kzcms/admin/k_channel/list.aspx\">栏目管理</a></span></li><li><span>站点设置</span></li>";
					break;
			}
		}
	}
}
