/*
 * Fills four display strings from the Admin object stored in session under Config.Sessionname.
 * With no admin there, it redirects instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.Common;
using Solvofen.Model;
using Config = Solvofen.Common.Config;

namespace Web.admin.k_admin
{
    public partial class password : System.Web.UI.Page
    {
        /// <summary>
        /// These stay empty strings unless an admin is found in the session.
        /// </summary>
        protected string UserName = "";
        protected string NickName = "";
        protected string Remark = "";
        protected string Auth = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session entry gives null, but an object of another type in that slot makes
            // the direct cast throw.
            Admin model = (Admin)System.Web.HttpContext.Current.Session[Config.Sessionname];
            // Without an admin in the session the user is sent to the login page.
            if (model == null)
            {
                // Response.Redirect with only a URL ends the response at once, so no later page
                // code runs for a visitor without a session.
                Response.Redirect("/kzcms/admin/default.aspx");
            }
            else
            {
                UserName = model.UserName;
                NickName = model.NickName;
                Remark = model.Remark;
                // Superadmin takes precedence over Grade; grades other than 1 or 2 leave Auth
                // empty.
                if (model.Superadmin)
                {
                    Auth = "超级管理员";
                }
                else
                {
                    switch (model.Grade)
                    {
                        case 1:
                            Auth = "普通管理员";
                            break;
                        case 2:
                            Auth = "高级管理员";
                            break;
                    }
                }
            }
        }
    }
}
