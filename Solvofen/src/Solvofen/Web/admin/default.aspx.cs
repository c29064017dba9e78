/*
 * Back-office start page: a visitor without a login is redirected to login.aspx. Otherwise the
 * nickname of the admin object stored under the session key solvofen_userinfo fills the welcome
 * label, and a fixed footer text is set.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solvofen.Web.UI;
using Solvofen.Model;
namespace Solvofen.Web.admin
{
    public class Default : Solvofen.Web.UI.admin
    {
        protected Label Label2;
        protected Label Label1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsLogin())
                Response.Redirect("login.aspx");
            else
            {
                Solvofen.Model.admin loginuser = (Solvofen.Model.admin)(this.Session["solvofen_userinfo"]);
                Label2.Text = "&nbsp;&nbsp;欢迎登录：" + loginuser.Nickname;
                Label1.Text = "Kscor网站管理系统 Copyright 2011 <a href='http://www.cms-vendor.example/'>cms-vendor.example</a> All rights reserved   技术支持：<a href='http://www.cms-vendor.example/'>示例作者</a>  QQ10000000";
            }
        }
    }
}
