/*
 * Lets the logged-in administrator change their own password and nickname. Page_Load fills the
 * form from the admin model held in Session["solvofen_userinfo"]. Button1_Click reloads that
 * account by its ID, verifies the old password by comparing MD5 hashes, and writes the new hash
 * and nickname through BLLadmin.Update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.BLL;
using Solvofen.Model;
using Solvofen.Common;
using Solvofen.Web.UI;


namespace Solvofen.Web.admin.k_admin
{
    public partial class Password : Solvofen.Web.UI.admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                Goto("../login.aspx", "top");
                return;
            }

            // The fields are filled only on the first request, so posted edits are not replaced by
            // session values.
            if (!IsPostBack)
            {
                //管理员资料
                Solvofen.Model.admin m = (Solvofen.Model.admin)(this.Session["solvofen_userinfo"]);
                Label1.Text = m.Username;
                TextBox1.Text = m.Nickname;
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            //帐号资料
            Solvofen.Model.admin adminM = (Solvofen.Model.admin)(this.Session["solvofen_userinfo"]);
            int id = adminM.ID;
            Solvofen.BLL.admin BLLadmin = new Solvofen.BLL.admin();
            // The stored password hash comes from this fresh database read, not from the session
            // copy.
            Solvofen.Model.admin model = BLLadmin.GetModel(id);
            if (model == null)
            {
                ShowError("帐号不存在"); return;
            }
            if (TextBox3.Text.Trim() == "" || TextBox2.Text.Trim() == "")
            {
                ShowError("密码不能为空"); return;
            }
            if (TextBox3.Text != TextBox4.Text)
            {
                ShowError("两次密码必须相同"); return;
            }
            // A new password equal to the old one is rejected; the texts are compared after
            // trimming.
            if (TextBox3.Text.Trim() == TextBox2.Text.Trim())
            {
                ShowError("密码没有变化"); return;
            }
            if (model.Password != jiami.MD5(TextBox2.Text.Trim()))
            {
                ShowError("原密码输入错误"); return;
            }
            model.Password = jiami.MD5(TextBox3.Text.Trim());
            // The username comes from Label1, which was filled from the session on first load, and
            // the duplicate check runs only when it differs from the stored name.
            string username = Label1.Text.Trim();
            if (username != model.Username && BLLadmin.GetModel(username) != null)
            {
                ShowError("该帐号名称已经被使用，请使用其他"); return;
            }
            

            model.Username = username;
            model.Nickname = TextBox1.Text.Trim();
            if (!StringHelper.InputLengh(model.Username, 1, 20))
            {
                ShowNotice("帐号长度为1到20");
                return;
            }
            // Unlike account creation, the nickname here must have at least one character.
            if (!StringHelper.InputLengh(model.Nickname, 1, 20))
            {
                ShowNotice("昵称长度为1到20"); return;
            }
            if (BLLadmin.Update(model))
            {
                ShowSuccess("修改管理员资料成功");
            }
            else
            {
                ShowError("修改管理员资料失败");
            }
        }
    }
}
