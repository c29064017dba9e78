/*
 * Back-office form for the site configuration record that GetMaxModel returns. On the first load
 * after login, it copies that record into the controls, keeps its ID in a hidden field and lists
 * the .html files under /themes/ as home templates. On submit, Button1_Click reloads the record by
 * that ID and checks the modifyconfig permission. It then copies the form values back, checks
 * lengths one at a time and saves with Update; a missing record is replaced by a blank one instead
 * of being saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solvofen.Web.UI;
using Solvofen.BLL;
using Solvofen.Model;
namespace Solvofen.Web.admin.k_config
{
    public class Modify : Solvofen.Web.UI.admin
    {
        protected HtmlForm form1;
        protected HiddenField HiddenField1;
        protected TextBox TextBox1;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected RadioButtonList RadioButtonList2;
        protected RadioButtonList RadioButtonList1;
        protected DropDownList DropDownList2;
        protected DropDownList DropDownList1;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected TextBox TextBox7;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected TextBox TextBox12;
        protected TextBox TextBox13;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsLogin())
            {
                Goto("../login.aspx","top");
            }
            else
            {
                if (!IsPostBack)
                {
                    Solvofen.Model.config model = new Solvofen.BLL.config().GetMaxModel();
                    if (model != null)
                    {
                        // Keeping the ID in HiddenField1 lets Button1_Click update the same record
                        // that was shown.
                        HiddenField1.Value = model.ID.ToString();
                        TextBox1.Text = model.Sitename;
                        TextBox8.Text = model.Url;
                        TextBox9.Text = model.Icp;
                        this.RadioButtonList1.SelectedValue = model.FormClose.ToString();//网站表单
                        this.DropDownList2.SelectedValue = model.UrlRewrite.ToString();//伪静态
                        TextBox5.Text = model.SeoTitle;
                        TextBox6.Text = model.SeoKeywords;
                        TextBox7.Text = model.SeoDescription;
                        // FormClose and CacheClose act as flags: 1 selects the second radio item
                        // and any other value the first. Button1_Click maps the index back the
                        // same way.
                        this.RadioButtonList1.SelectedIndex = model.FormClose == 1 ? 1 : 0;//能否发表留言
                        this.RadioButtonList2.SelectedIndex = model.CacheClose == 1 ? 1 : 0; //缓存功能
                        TextBox3.Text = model.StatScript;
                        TextBox4.Text = model.Copyright;
                        Solvofen.Common.FileHelper file = new Solvofen.Common.FileHelper();
                        // DropDownList1 must be filled before DefaultFile is selected, since
                        // SelectedValue can only pick an item already in the list.
                        file.GetFileNameList("/themes/", "html", DropDownList1);
                        this.DropDownList1.SelectedValue = model.DefaultFile;//首页模板
                    }
                }
            }

        
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int id;
            // An empty or non-numeric hidden value leaves id at 0, and GetModel is asked for
            // record 0.
            int.TryParse(this.HiddenField1.Value, out id);
            Solvofen.BLL.config bll=new Solvofen.BLL.config();
            Solvofen.Model.config model = bll.GetModel(id);
            // The permission is checked before any field is copied or any record added.
            if (!CheckPurview("modifyconfig"))
            {
                ShowError("你没有权限操作");
                return;
            }
            if (model == null)
            {
                // When the record is gone, a config with an empty Sitename is added and the user
                // is pointed back to Modify.aspx. The submitted values are discarded.
                model = new Solvofen.Model.config();
                model.Sitename= "";
                if (bll.Add(model) > 0)
                {
                    ShowError("网站配置错误，已经重新初始化", "Modify.aspx");
                }
                else
                {
                    ShowError("网站配置错误");
                }
                return;
            }
            model.ID = id;
            model.Sitename = this.TextBox1.Text.Trim();
            model.Url = this.TextBox8.Text.Trim();
            model.Icp = this.TextBox9.Text.Trim();
            model.FormClose = this.RadioButtonList1.SelectedIndex == 1 ? 1 : 0; //可否发表表单
            model.CacheClose = this.RadioButtonList2.SelectedIndex == 1 ? 1 : 0; //可否开启模板缓存
            model.UrlRewrite = Convert.ToInt32(this.DropDownList2.SelectedValue);//开启伪静态
            model.SeoTitle = this.TextBox5.Text.Trim();
            model.SeoKeywords = this.TextBox6.Text.Trim();
            model.SeoDescription = this.TextBox7.Text.Trim();
            model.StatScript = this.TextBox3.Text.Trim();
            model.Copyright = this.TextBox4.Text.Trim();
            // The public page uses DefaultFile as the home template and also, without .html, as a
            // channel filename.
            model.DefaultFile = this.DropDownList1.SelectedValue;
            // Length checks run after every field is copied but before Update. The first failure
            // shows a notice and returns, so nothing is stored.
            if (!Solvofen.Common.StringHelper.InputLengh(model.Sitename, 0, 20))
            {
                ShowNotice("网站名长度为0到20");
                return;
            }
            if (!Solvofen.Common.StringHelper.InputLengh(model.Url, 0, 50))
            {
                ShowNotice("网站地址长度为0到50");
                return;
            }

            if (!Solvofen.Common.StringHelper.InputLengh(model.Icp, 0, 20))
            {
                ShowNotice("备案号长度为0到20");
                return;
            }
            if (!Solvofen.Common.StringHelper.InputLengh(model.StatScript, 0, 5000))
            {
                ShowNotice("底部代码长度为0到5000");
                return;
            }
            if (!Solvofen.Common.StringHelper.InputLengh(model.SeoTitle, 0, 50))
            {
                ShowNotice("网站标题长度为0到50");
                return;
            }
            if (!Solvofen.Common.StringHelper.InputLengh(model.SeoKeywords, 0, 50))
            {
                ShowNotice("关键词长度为0到50");
                return;
            }
            if (!Solvofen.Common.StringHelper.InputLengh(model.SeoDescription, 0, 200))
            {
                ShowNotice("网站描述长度为0到200");
                return;
            }
            if (!Solvofen.Common.StringHelper.InputLengh(model.DefaultFile, 0, 50))
            {
                ShowNotice("首页文件长度为0到50");
                return;
            }
     
            if (bll.Update(model))
            {
                ShowSuccess("修改网站配置成功");
            }
            else
            {
                ShowError("修改网站配置失败");
            }
         

        }
    }
}
