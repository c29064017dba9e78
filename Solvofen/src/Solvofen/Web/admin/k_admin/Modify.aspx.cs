/*
 * Edits one administrator account, chosen by the "id" query value, in an ASP.NET admin page. On
 * first load it requires a login, fetches the account, shows its username, nickname and role, and
 * ticks one checkbox per permission token found in its comma-delimited purview string. On submit
 * only a superadmin may save. The handler reloads the same account, optionally replaces the
 * password hash, checks that the username is free and the username and nickname are 1 to 20 long,
 * rebuilds the purview from the checkboxes and writes the record back.
 */
using System;
using System.Text;
using System.Web.UI.WebControls;
using Solvofen.Model;
using Solvofen.Common;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.k_admin
{
    public partial class Modify : Solvofen.Web.UI.admin
    {
        /// <summary>
        /// Read once when the page object is built, so both handlers work on the same account; 0 is
        /// the default passed in when the query lacks a usable id.
        /// </summary>
        private int adminid = RequestHelper.QueryInt("id", 0);
        private Solvofen.BLL.admin BLLadmin = new Solvofen.BLL.admin();

        protected void Page_Load(object sender, EventArgs e)
        {

            // Sends the whole frameset, not just this frame, to the login page.
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                Goto("../login.aspx", "top");
                return;
            }
            // Filling the controls only on the first request keeps a postback from overwriting
            // what the user typed.
            if (!IsPostBack)
            {
                Solvofen.Model.admin model = BLLadmin.GetModel(adminid);
                if (model != null)
                {
                    Label1.Text = model.Username;
                    TextBox1.Text = model.Nickname;
                    // For a superadmin the purview is swapped in memory for the full token list,
                    // so all ten boxes show as ticked whatever is stored; nothing is saved here.
                    if (model.Superadmin == 1)
                    {
                        model.Purview = ",addchannel,modifychannel,delchannel,addarticle,modifyarticle,delarticle,addtemplate,modifytemplate,deltemplate,modifyconfig,";
                        DropDownList1.Items.Add("超级管理员");
                    }
                    else
                    {
                        DropDownList1.Items.Add("普通管理员");
                    }
                    // A purview like ",addarticle,delarticle," splits into "", "addarticle",
                    // "delarticle", ""; the empty pieces match no case, and a purview with no
                    // comma ticks no box.
                    if (model.Purview.IndexOf(",") != -1)
                    {
                        string[] strArray = model.Purview.Split(',');
                        for (int i = 0; i < strArray.Length; i++)
                        {
                            // Tokens not listed below are ignored.
                            switch (strArray[i])
                            {
                                case "addchannel":
                                    CheckBox1.Checked = true;
                                    break;
                                case "modifychannel":
                                    CheckBox2.Checked = true;
                                    break;
                                case "delchannel":
                                    CheckBox3.Checked = true;
                                    break;
                                case "addarticle":
                                    CheckBox4.Checked = true;
                                    break;
                                case "modifyarticle":
                                    CheckBox5.Checked = true;
                                    break;
                                case "delarticle":
                                    CheckBox6.Checked = true;
                                    break;
                                case "addtemplate":
                                    CheckBox7.Checked = true;
                                    break;
                                case "modifytemplate":
                                    CheckBox8.Checked = true;
                                    break;
                                case "deltemplate":
                                    CheckBox9.Checked = true;
                                    break;
                                case "modifyconfig":
                                    CheckBox10.Checked = true;
                                    break;
                            }
                        }
                    }

                }
                else
                {
                    ShowError("帐号不存在");
                }
            }
            return;
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Saving demands superadmin rights, a stricter check than the login test in Page_Load.
            if (!Solvofen.Web.UI.admin.CheckSuperadmin())
            {
                ShowError("你没有权限修改");
                return;
            }
            // Reloading the stored record keeps every field not edited here at its stored value.
            Solvofen.Model.admin model = BLLadmin.GetModel(adminid);

            if (model == null)
            {
                ShowError("帐号不存在");
                return;
            }
            // A blank new password keeps the existing hash; the two entries are compared as typed,
            // then trimmed before MD5 hashing.
            if (TextBox3.Text != "")
            {
                if (TextBox3.Text != TextBox2.Text)
                {
                    ShowError("两次密码必须相同");
                    return;
                }
                model.Password = jiami.MD5(TextBox3.Text.Trim());
            }


            string username = Label1.Text.Trim();
            // The lookup runs only when the name changed, so keeping one's own name is not a
            // conflict.
            if (username != model.Username && BLLadmin.GetModel(username) != null)
            {
                ShowError("该帐号名称已经被使用，请使用其他");
                return;
            }
            model.Username = username;
            model.Nickname = TextBox1.Text.Trim();
            // Both length checks return before Update, so a failure saves nothing.
            if (!(StringHelper.InputLengh(model.Username, 1, 20)))
            {
                ShowNotice("帐号长度为1到20");
                return;
            }
            if (!(StringHelper.InputLengh(model.Nickname, 1, 20)))
            {
                ShowNotice("昵称长度为1到20");
                return;
            }
            // Tokens are appended in fixed checkbox order between commas, e.g. boxes 1 and 4 give
            // ",addchannel,addarticle,", and no boxes give ","; this is the format Page_Load
            // splits.
            StringBuilder purview = new StringBuilder();
            purview.Append(",");
            if (CheckBox1.Checked)
            {
                purview.Append("addchannel,");
            }
            if (CheckBox2.Checked)
            {
                purview.Append("modifychannel,");
            }
            if (CheckBox3.Checked)
            {
                purview.Append("delchannel,");
            }
            if (CheckBox4.Checked)
            {
                purview.Append("addarticle,");
            }
            if (CheckBox5.Checked)
            {
                purview.Append("modifyarticle,");
            }
            if (CheckBox6.Checked)
            {
                purview.Append("delarticle,");
            }
            if (CheckBox7.Checked)
            {
                purview.Append("addtemplate,");
            }
            if (CheckBox8.Checked)
            {
                purview.Append("modifytemplate,");
            }
            if (CheckBox9.Checked)
            {
                purview.Append("deltemplate,");
            }
            if (CheckBox10.Checked)
            {
                purview.Append("modifyconfig,");
            }
            model.Purview = purview.ToString().Trim();

            // The boolean from Update alone picks the success or failure message.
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
