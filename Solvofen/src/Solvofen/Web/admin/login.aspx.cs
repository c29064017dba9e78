/*
 * Checks admin credentials and starts an admin session: the button handler rejects empty input in
 * either text box, loads the admin by user name, and compares password hashes. On success it
 * records the login time and stores the admin model in the session.
 */
using Solvofen.Common;
using Solvofen.Model;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;



namespace Solvofen.Web.admin
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Label1.Text = " ";
            string username = TextBox1.Text.Trim();
            if (username == "")
            {
                Label1.Text = "用户名不能为空";
                return;
            }
            string pwd = TextBox2.Text.Trim();
            if (pwd == "")
            {
                Label1.Text = "密码不能为空";
                return;
            }
            BLL.admin adminServices = new BLL.admin();
            Model.admin admin = adminServices.GetModel(username);
            if (admin == null)
            {
                Label1.Text = "用户名不存在";
            }
            else
            {
                // The stored Password is compared with jiami.MD5 of the trimmed input, so stored
                // values must be in that same hashed form.
                if (admin.Password != jiami.MD5(pwd))
                {
                    Label1.Text = "密码错误";
                }
                else
                {
                    admin.Lasttime = DateTime.Now.ToString();
                    adminServices.Update(admin);
                    // The session key solvofen_userinfo is the one logout.aspx removes;
                    // Session.Timeout is in minutes, so the session lasts 120 idle minutes.
                    Session.Add("solvofen_userinfo", admin);
                    Session.Timeout = 120;
                    Response.Redirect("default.aspx");
                }
            }
        }
    }
}
