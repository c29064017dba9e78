/*
 * Creates a new ordinary administrator account from the form, once the user is logged in and
 * passes the super-admin check. Button1_Click validates the passwords and rejects a username that
 * BLLadmin.GetModel already finds. It then hashes the password with jiami.MD5, enforces length
 * limits, and builds a comma-delimited permission string from ten checkboxes before calling
 * BLLadmin.Add. Any failed check shows a message and returns without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.BLL;
using Solvofen.Model;
using Solvofen.Common;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.k_admin
{
    public partial class Add : Solvofen.Web.UI.admin
    {
        /// <summary>
        /// One BLL instance per page object, used for both the duplicate-name lookup and the
        /// insert.
        /// </summary>
        Solvofen.BLL.admin BLLadmin = new Solvofen.BLL.admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A visitor who is not logged in is sent to the login page in the top frame, and the
            // rest of Page_Load does not run.
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                Goto("../login.aspx", "top");
                return;
            }
            
           
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only a super administrator may create accounts, and this check runs before any input
            // is read.
            if (!Solvofen.Web.UI.admin.CheckSuperadmin())
            {
                ShowError("你没有权限操作");
                return;
            }
            if (TextBox3.Text.Trim() == "")
            {
                ShowError("密码不能为空"); return;
            }
            // The two boxes are compared untrimmed, while the emptiness test and the hash use the
            // trimmed value, so trailing spaces in only one box fail here.
            if ( TextBox3.Text != TextBox2.Text)
            {
                ShowError("两次密码必须相同"); return;
            }

            string username = TextBox4.Text.Trim();
            if (BLLadmin.GetModel(username) != null)
            {
                ShowError("该帐号名称已经被使用，请使用其他"); return;
            }

            Solvofen.Model.admin model = new Solvofen.Model.admin();
            model.Username = username;
            model.Nickname = TextBox1.Text.Trim();
            model.Password = jiami.MD5(TextBox3.Text.Trim());
            if (!StringHelper.InputLengh(model.Username, 1, 20))
            {
                ShowNotice("帐号长度必须为1到20");
                return;
            }
            if (!StringHelper.InputLengh(model.Nickname, 0, 20))
            {
                ShowNotice("昵称长度必须为0到20"); return;
            }
             
            //生成权限字符串
            StringBuilder sb = new StringBuilder();
            // A leading comma plus a trailing comma after each name wraps every permission in
            // commas: ticking CheckBox1 and CheckBox4 gives ",addchannel,addarticle," and ticking
            // none gives ",".
            sb.Append(",");
            if (CheckBox1.Checked)
            {
                sb.Append("addchannel,");
            }
            if (CheckBox2.Checked)
            {
                sb.Append("modifychannel,");
            }
            if (CheckBox3.Checked)
            {
                sb.Append("delchannel,");
            }

            if (CheckBox4.Checked)
            {
                sb.Append("addarticle,");
            }
            if (CheckBox5.Checked)
            {
                sb.Append("modifyarticle,");
            }
            if (CheckBox6.Checked)
            {
                sb.Append("delarticle,");
            }

            if (CheckBox7.Checked)
            {
                sb.Append("addtemplate,");
            }
            if (CheckBox8.Checked)
            {
                sb.Append("modifytemplate,");
            }
            if (CheckBox9.Checked)
            {
                sb.Append("deltemplate,");
            }
            if (CheckBox10.Checked)
            {
                sb.Append("modifyconfig,");
            }
            model.Purview = sb.ToString().Trim();

            // This page always stores Superadmin 0, and Lasttime is the server's local time as
            // culture-formatted text.
            model.Superadmin = 0;
            model.Lasttime = DateTime.Now.ToString();

            // Add's result counts as success only when it is greater than zero, and success moves
            // the page to List.aspx.
            if (BLLadmin.Add(model) > 0)
            {
                ShowSuccess("添加管理员成功","List.aspx");
            }
            else
            {
                ShowError("添加管理员失败");
            }
        }
    }
}
