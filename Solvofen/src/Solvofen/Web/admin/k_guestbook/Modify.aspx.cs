/*
 * Shows one form submission with its channel's custom fields and lets an administrator record a
 * reply. On first load it reads the submission from the id query value, then reads its channel. It
 * renders the content, each custom field labelled by the channel's matching title, the post and
 * reply times, the state checkbox and any existing reply. Button1_Click reloads the record by the
 * ID kept in the hidden field, then sets the state, reply time and reply text and saves them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.BLL;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.k_guestbook
{
    public partial class Modify : Solvofen.Web.UI.admin
    {
        /// <summary>
        /// These BLL instances are used while rendering; the save handler creates its own form BLL.
        /// </summary>
        Solvofen.BLL.form BLLform = new Solvofen.BLL.form();
        Solvofen.BLL.channel BLLchannel=new Solvofen.BLL.channel();
        /// <summary>
        /// Read from the query string when the page is constructed; only an id above 0 loads
        /// anything.
        /// </summary>
        int id = RequestHelper.QueryInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                Goto("../login.aspx", "top");
                return;
            }
            if (!IsPostBack)
            {
                if (id > 0)
                {
                  
                  Solvofen.Model.form  model = BLLform.GetModel(id);
                  // When the submission is missing, channelid becomes 0 and the channel lookup
                  // still runs, but its result is unused because rendering requires model.
                  int channelid = model != null ? Convert.ToInt32(model.Channelid) : 0;
                  Solvofen.Model.channel chaMo = BLLchannel.GetModel(channelid);
                    if (model != null)
                    {
                        // The ID goes into a hidden field so the postback can find the record
                        // without the query string.
                        txtClassId.Value = model.ID.ToString();
                        // Content is HTML-encoded before it goes into the label, so its text
                        // appears as typed.
                        Label4.Text = HttpUtility.HtmlEncode(model.Content);
                        // Custom fields are rendered only when the channel exists.
                        if (chaMo != null)
                        {
                            //替换标签
                            if (chaMo.T1 != "" && model.C1 != "")
                            {
                                // Each of the sixteen Tn/Cn pairs adds a <pre> block of the form
                                // title：value, and only when both are non-empty. The value is
                                // encoded but the title is inserted as stored; for example, T1
                                // "Phone" with C1 "123" adds <pre>Phone：123</pre>.
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T1, HttpUtility.HtmlEncode(model.C1));
                            }
                            if (chaMo.T2 != "" && model.C2 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T2, HttpUtility.HtmlEncode(model.C2));
                            }
                            if (chaMo.T3 != "" && model.C3 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T3, HttpUtility.HtmlEncode(model.C3));
                            }
                            if (chaMo.T4 != "" && model.C4 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T4, HttpUtility.HtmlEncode(model.C4));
                            }
                            if (chaMo.T5 != "" && model.C5 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T5, HttpUtility.HtmlEncode(model.C5));
                            }
                            if (chaMo.T6 != "" && model.C6 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T6, HttpUtility.HtmlEncode(model.C6));
                            }
                            if (chaMo.T7 != "" && model.C7 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T7, HttpUtility.HtmlEncode(model.C7));
                            }
                            if (chaMo.T8 != "" && model.C8 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T8, HttpUtility.HtmlEncode(model.C8));
                            }
                            if (chaMo.T9 != "" && model.C9 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T9, HttpUtility.HtmlEncode(model.C9));
                            }
                            if (chaMo.T10 != "" && model.C10 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T10, HttpUtility.HtmlEncode(model.C10));
                            }
                            if (chaMo.T11 != "" && model.C11 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T11, HttpUtility.HtmlEncode(model.C11));
                            }
                            if (chaMo.T12 != "" && model.C12 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T12, HttpUtility.HtmlEncode(model.C12));
                            }
                            if (chaMo.T13 != "" && model.C13 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T13, HttpUtility.HtmlEncode(model.C13));
                            }
                            if (chaMo.T14 != "" && model.C14 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T14, HttpUtility.HtmlEncode(model.C14));
                            }
                            if (chaMo.T15 != "" && model.C15 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T15, HttpUtility.HtmlEncode(model.C15));
                            }
                            if (chaMo.T16 != "" && model.C16 != "")
                            {
                                Label5.Text += string.Format(@"<pre>{0}：{1}</pre>", chaMo.T16, HttpUtility.HtmlEncode(model.C16));
                            }
                        }
                        
                        // Posttime and Replytime are shown as stored text, and an empty Replytime
                        // shows the not-replied label instead.
                        Label1.Text = model.Posttime;
                        Label2.Text = model.Replytime == "" ? "未回复" : model.Replytime;
                        // The checkbox is ticked only for State 1; any other state leaves it
                        // clear.
                        CheckBox1.Checked = (model.State == 1);
                        TextBox7.Text = model.Reply;
                    }
                    
                }
            }
            
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int id;
            // TryParse leaves id at 0 when the hidden value is not a number, and GetModel(0) then
            // decides what follows.
            int.TryParse(txtClassId.Value, out id);
           
            // Replying requires the modifyarticle permission.
            if (!Solvofen.Web.UI.admin.CheckPurview("modifyarticle"))
            {
                ShowError("没有权限"); return;
            }
          
            Solvofen.BLL.form BLL = new Solvofen.BLL.form();
            Solvofen.Model.form model = BLL.GetModel(id);
            if (model == null)
            {
                    ShowNotice( "留言不存在");
               return;
            
            }
            // The loaded model is changed before validation, but nothing is saved unless the
            // length check passes.
            model.State = (CheckBox1.Checked) ? 1 : 0;
            // Replytime is reset to the current server time on every save, in the culture's
            // default text format.
            model.Replytime = DateTime.Now.ToString();
            model.Reply = TextBox7.Text.Trim();
            // The trimmed reply must be 1 to 200 characters, so an empty reply is rejected and a
            // state change on its own cannot be saved.
            if (!StringHelper.InputLengh(model.Reply, 1, 200))
            {
               
                ShowError("回复内容长度为1到200！");
                return;
            }
            if (BLL.Update(model))
            {
                    // On success the list for the submission's own channel is shown.
                    ShowSuccess("回复留言成功","List.aspx?id=" + model.Channelid);
            }
            else
            {
                ShowError("回复留言失败");
            }
        }
    }
}
