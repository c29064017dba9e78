/*
 * This admin page edits one channel's settings, chosen by the id query parameter. On first load,
 * every field of the channel is copied into the form, and table rows are shown or hidden by
 * channel type. Single-page channels (单页内容) edit content and SEO fields, list (内容列表) and form
 * (表单提交) channels edit a page size, and any other type edits a link and a target. On save, the
 * channel is loaded again and its type-dependent fields are reset. They are then refilled from the
 * controls that type uses, the sixteen T/C text pairs are copied for every type, and the model is
 * written back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.K_channel
{
    public class channel : Solvofen.Web.UI.admin
    {
        protected HtmlForm form1;
        protected HtmlTable SingePage;
        protected HtmlTableRow TrPagesize1;
        protected HtmlTableRow TrPagesize2;
        protected TextBox TextBox2;
        protected HtmlTableRow TrLink1;
        protected HtmlTableRow TrLink2;
        protected TextBox TextBox3;
        protected HtmlTableRow TrTarget1;
        protected HtmlTableRow TrTarget2;
        protected RadioButtonList RadioButtonList1;
        protected HtmlTableRow TrContent1;
        protected HtmlTableRow TrContent2;
        protected CKEditor.NET.CKEditorControl CKEditorControl1;
        protected TextBox TextBox9;
        protected TextBox TextBox10;
        protected TextBox TextBox11;
        protected TextBox TextBox12;
        protected TextBox TextBox13;
        protected TextBox TextBox14;
        protected TextBox TextBox15;
        protected TextBox TextBox16;
        protected TextBox TextBox17;
        protected TextBox TextBox18;
        protected TextBox TextBox19;
        protected TextBox TextBox20;
        protected TextBox TextBox21;
        protected TextBox TextBox22;
        protected TextBox TextBox23;
        protected TextBox TextBox24;
        protected TextBox TextBox25;
        protected TextBox TextBox26;
        protected TextBox TextBox27;
        protected TextBox TextBox28;
        protected TextBox TextBox29;
        protected TextBox TextBox30;
        protected TextBox TextBox31;
        protected TextBox TextBox32;
        protected TextBox TextBox33;
        protected TextBox TextBox34;
        protected TextBox TextBox35;
        protected TextBox TextBox36;
        protected TextBox TextBox37;
        protected TextBox TextBox38;
        protected TextBox TextBox39;
        protected TextBox TextBox40;
        protected HtmlTableRow TrTitle1;
        protected HtmlTableRow TrTitle2;
        protected TextBox TextBox5;
        protected HtmlTableRow TrKeywords1;
        protected HtmlTableRow TrKeywords2;
        protected TextBox TextBox6;
        protected HtmlTableRow TrDescription1;
        protected HtmlTableRow TrDescription2;
        protected TextBox TextBox7;
        protected Button Button1;

        private BLL.channel BLLchannel = new BLL.channel();
        /// <summary>
        /// id is read from the query string when the page is constructed, with 0 as the default, so
        /// both the load and the save act on the channel named in the URL.
        /// </summary>
        int id = Solvofen.Common.RequestHelper.QueryInt("id", 0);

        private DataSet ds
        {
            get
            {
                return (DataSet)this.ViewState["ds"];
            }
            set
            {
                this.ViewState["ds"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(Solvofen.Web.UI.admin.IsLogin()))
            {
                Goto("../login.aspx", "top");
                return;
            }
            // Loading happens only on the first request. On postback the controls hold the values
            // posted by the browser, and Button1_Click reads them.
            if (id > 0)
            {
                if (!IsPostBack)
                {
                    Solvofen.Model.channel channel = BLLchannel.GetModel(id);
                    if (channel != null)
                    {
                        // JavaScriptStringEncode keeps quotes in the name or type from closing the
                        // script string.
                        string str = "<script type=\"text/javascript\">var Channeltab='" + HttpUtility.JavaScriptStringEncode(channel.Channelname + ">>" + channel.Channeltype) + "';</script>\n"; //当前位置栏目显示
                        ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "Channeltab", str);
                        loadchnnel(channel);
                    }
                    else
                    {
                        // When the channel is missing, the form keeps its markup defaults and only
                        // an error is shown.
                        this.ShowError("栏目不存在！");
                    }
                }
                else { 
                }

            }
        }

        /// <summary>
        /// Every model field is copied to its control whatever the channel type is; only row
        /// visibility depends on Channeltype.
        /// </summary>
        private void loadchnnel(Solvofen.Model.channel Modelchannel)
        {
            TextBox2.Text = Modelchannel.Pagesize.ToString();
            TextBox3.Text = Modelchannel.Link;
            // The radio list uses "0" for "_self" and "1" for anything else. For example, Target
            // "_blank" selects "1", and so does an empty Target.
            RadioButtonList1.SelectedValue = (Modelchannel.Target == "_self") ? "0" : "1";
            CKEditorControl1.Text = Modelchannel.Content;
            TextBox5.Text= Modelchannel.SeoTitle ;
            TextBox6.Text = Modelchannel.SeoKeywords;
            TextBox7.Text = Modelchannel.SeoDescription;
            // The T and C boxes interleave: T1..T16 go to the odd boxes TextBox9..39 and C1..C16
            // to the even boxes TextBox10..40, so Tn maps to TextBox(7+2n) and Cn to
            // TextBox(8+2n). For example, T5 goes to TextBox17.
            TextBox9.Text = Modelchannel.T1;
            TextBox11.Text = Modelchannel.T2;
            TextBox13.Text = Modelchannel.T3;
            TextBox15.Text = Modelchannel.T4;
            TextBox17.Text = Modelchannel.T5;
            TextBox19.Text = Modelchannel.T6;
            TextBox21.Text = Modelchannel.T7;
            TextBox23.Text = Modelchannel.T8;
            TextBox25.Text = Modelchannel.T9;
            TextBox27.Text = Modelchannel.T10;
            TextBox29.Text = Modelchannel.T11;
            TextBox31.Text = Modelchannel.T12;
            TextBox33.Text = Modelchannel.T13;
            TextBox35.Text = Modelchannel.T14;
            TextBox37.Text = Modelchannel.T15;
            TextBox39.Text = Modelchannel.T16;
            TextBox10.Text = Modelchannel.C1;
            TextBox12.Text = Modelchannel.C2;
            TextBox14.Text = Modelchannel.C3;
            TextBox16.Text = Modelchannel.C4;
            TextBox18.Text = Modelchannel.C5;
            TextBox20.Text = Modelchannel.C6;
            TextBox22.Text = Modelchannel.C7;
            TextBox24.Text = Modelchannel.C8;
            TextBox26.Text = Modelchannel.C9;
            TextBox28.Text = Modelchannel.C10;
            TextBox30.Text = Modelchannel.C11;
            TextBox32.Text = Modelchannel.C12;
            TextBox34.Text = Modelchannel.C13;
            TextBox36.Text = Modelchannel.C14;
            TextBox38.Text = Modelchannel.C15;
            TextBox40.Text = Modelchannel.C16;

            // Any type not listed here falls into default and gets the link and target rows.
            switch (Modelchannel.Channeltype)
            {
                case "单页内容":
                    TrContent1.Visible = true;
                    TrContent2.Visible = true;
                    TrPagesize1.Visible = false;
                    TrPagesize2.Visible = false;
                    TrLink1.Visible = false;
                    TrLink2.Visible = false;
                    TrTarget1.Visible = false;
                    TrTarget2.Visible = false;

                    // Only this branch sets the SEO rows visible; the other branches leave them as
                    // the markup declares them.
                    TrTitle1.Visible = true;
                    TrTitle2.Visible = true;
                    TrKeywords1.Visible = true;
                    TrKeywords2.Visible = true;
                    TrDescription1.Visible = true;
                    TrDescription2.Visible = true;
                    break;
                // List and form-submission channels share the same row visibility, which shows
                // only the page size rows.
                case "内容列表":
                case "表单提交":
                    TrContent1.Visible = false;
                    TrContent2.Visible = false;
                    TrPagesize1.Visible = true;
                    TrPagesize2.Visible = true;
                    TrLink1.Visible = false;
                    TrLink2.Visible = false;
                    TrTarget1.Visible = false;
                    TrTarget2.Visible = false;
                    break;
                default:
                    TrContent1.Visible = false;
                    TrContent2.Visible = false;
                    TrPagesize1.Visible = false;
                    TrPagesize2.Visible = false;
                    TrLink1.Visible = true;
                    TrLink2.Visible = true;
                    TrTarget1.Visible = true;
                    TrTarget2.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// The permission is checked before anything is loaded. The model is then read fresh, so
        /// fields this form does not set keep their stored values.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!(Solvofen.Web.UI.admin.CheckPurview("modifychannel")))
            {
                this.ShowError("你没有权限修改栏目.");
                return;
            }

            Solvofen.Model.channel channel = BLLchannel.GetModel(id);
            if (channel == null)
            {
                this.ShowError("栏目不存在！");
                return;
            }
            // These four fields are reset before the switch, so each type stores only what its
            // branch sets. For example, saving a single-page channel stores Pagesize 0, Link ""
            // and Target "_self" even if those boxes hold text. SEO fields are not reset, so other
            // types keep their stored SEO values.
            channel.Pagesize = 0;
            channel.Link = "";
            channel.Target = "_self";
            channel.Content = "";

            switch (channel.Channeltype)
            {
                // Each check runs after its field is assigned but returns before Update, so a
                // failed check saves nothing.
                case "单页内容":
                    channel.Content = CKEditorControl1.Text;
                    channel.SeoTitle = TextBox5.Text.Trim();
                    // InputLengh is called with bounds 0 and 50, so an empty SEO title is allowed.
                    if (!Solvofen.Common.StringHelper.InputLengh(channel.SeoTitle, 0, 50))
                    {
                        this.ShowError("SEO标题长度必须为0到50个字！");
                        return;
                    }
                    channel.SeoKeywords = TextBox6.Text.Trim();
                    if (!Solvofen.Common.StringHelper.InputLengh(channel.SeoKeywords, 0, 50))
                    {
                        this.ShowError("SEO关键词长度必须为0到50个字！");
                        return;
                    }
                    channel.SeoDescription = TextBox7.Text.Trim();
                    // The description uses a wider bound of 200, against 50 for the title and
                    // keywords.
                    if (!Solvofen.Common.StringHelper.InputLengh(channel.SeoDescription, 0, 200))
                    {
                        this.ShowError("SEO描述长度必须为0到200个字！");
                        return;
                    }
                    break;
                case "内容列表":
                    // IsNum is checked before Convert.ToInt32, so non-numeric input gives a
                    // message rather than an exception.
                    if (!Solvofen.Common.StringHelper.IsNum(TextBox2.Text.Trim()))
                    {
                        this.ShowError("分页大小必须为数字！");
                        return;
                    }
                    channel.Pagesize = Convert.ToInt32(TextBox2.Text.Trim());
                    break;
                // default sits before the 表单提交 case, but C# matches switch cases by value, not by
                // position, so form channels still reach their own case below.
                default:
                    channel.Link = TextBox3.Text.Trim();
                    if (!Solvofen.Common.StringHelper.InputLengh(channel.Link, 0, 50))
                    {
                        this.ShowError("链接地址必须为0到50个字！");
                        return;
                    }
                    // Only "1" maps to "_blank". Together with the load mapping, a stored target
                    // other than "_self" is saved back as "_blank".
                    channel.Target = (RadioButtonList1.SelectedValue == "1") ? "_blank" : "_self";
                    break;
                // Form-submission channels validate and store the page size the same way list
                // channels do.
                case "表单提交":
                    if (!Solvofen.Common.StringHelper.IsNum(TextBox2.Text.Trim()))
                    {
                  
                        this.ShowError("分页大小必须为数字！");
                        return;
                    }

                    channel.Pagesize =int.Parse(TextBox2.Text.Trim());
                    break;
 
            }
            // The T/C pairs are saved for every type with the same odd/even box mapping as
            // loadchnnel, so a change to one mapping has to be made in both places.
            channel.T1 = TextBox9.Text.Trim();
            channel.T2 = TextBox11.Text.Trim();
            channel.T3 = TextBox13.Text.Trim();
            channel.T4 = TextBox15.Text.Trim();
            channel.T5 = TextBox17.Text.Trim();
            channel.T6 = TextBox19.Text.Trim();
            channel.T7 = TextBox21.Text.Trim();
            channel.T8 = TextBox23.Text.Trim();
            channel.T9 = TextBox25.Text.Trim();
            channel.T10 = TextBox27.Text.Trim();
            channel.T11 = TextBox29.Text.Trim();
            channel.T12 = TextBox31.Text.Trim();
            channel.T13 = TextBox33.Text.Trim();
            channel.T14 = TextBox35.Text.Trim();
            channel.T15 = TextBox37.Text.Trim();
            channel.T16 = TextBox39.Text.Trim();
            channel.C1 = TextBox10.Text.Trim();
            channel.C2 = TextBox12.Text.Trim();
            channel.C3 = TextBox14.Text.Trim();
            channel.C4 = TextBox16.Text.Trim();
            channel.C5 = TextBox18.Text.Trim();
            channel.C6 = TextBox20.Text.Trim();
            channel.C7 = TextBox22.Text.Trim();
            channel.C8 = TextBox24.Text.Trim();
            channel.C9 = TextBox26.Text.Trim();
            channel.C10 = TextBox28.Text.Trim();
            channel.C11 = TextBox30.Text.Trim();
            channel.C12 = TextBox32.Text.Trim();
            channel.C13 = TextBox34.Text.Trim();
            channel.C14 = TextBox36.Text.Trim();
            channel.C15 = TextBox38.Text.Trim();
            channel.C16 = TextBox40.Text.Trim();
            // On success the page redirects to itself with the same id, so the form reloads from
            // the stored values.
            if (BLLchannel.Update(channel))
            {
                this.ShowSuccess("修改栏目成功。", "channel.aspx?id=" + id);
            }
            else
            {
                this.ShowError("修改栏目失败。");
            }
        }
    }
}
