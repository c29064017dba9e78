/*
 * Back-office page that adds an article to the channel given by the id query value. On the first
 * load with a matching channel, Page_Load shows the channel name through a script variable and
 * displays the file extension chosen by the rewrite setting. It also offers a timestamp filename
 * option and reveals the rows for each custom field label the channel defines. Button1_Click
 * checks the add permission and validates the inputs one at a time, stopping at the first failure
 * with an error. It refuses a filename any other article already uses, then saves the article with
 * sixteen custom values and ten extra image paths.
 */
namespace Solvofen.Web.admin.K_article
{
    using Solvofen.BLL;
    using Solvofen.Common;
    using Solvofen.Model;
    using Solvofen.Web.UI;
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The base admin page supplies IsLogin, CheckPurview, ShowError, ShowSuccess and Goto, which
    /// this page relies on for every exit path.
    /// </summary>
    public class Add : Solvofen.Web.UI.admin
    {
        protected Button Button1;
        protected Button Button10;
        protected Button Button11;
        protected Button Button12;
        protected Button Button13;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected Button Button5;
        protected Button Button6;
        protected Button Button7;
        protected Button Button8;
        protected Button Button9;
        protected DropDownList DropDownList1;
        protected HtmlForm form1;
        protected Label Label1;
        protected Label Label10;
        protected Label Label11;
        protected Label Label12;
        protected Label Label13;
        protected Label Label14;
        protected Label Label15;
        protected Label Label16;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;
        private Solvofen.Model.channel Modelchannel;
        /// <summary>
        /// Rows Tr3 to Tr34 come in pairs, one pair per channel label T1 to T16. Page_Load reveals
        /// a pair only when the channel defines that label.
        /// </summary>
        protected HtmlTableRow Tr1;
        protected HtmlTableRow Tr2;
        protected HtmlTableRow Tr3;
        protected HtmlTableRow Tr4;
        protected HtmlTableRow Tr5;
        protected HtmlTableRow Tr6;
        protected HtmlTableRow Tr7;
        protected HtmlTableRow Tr8;
        protected HtmlTableRow Tr9;
        protected HtmlTableRow Tr10;
        protected HtmlTableRow Tr11;
        protected HtmlTableRow Tr12;
        protected HtmlTableRow Tr13;
        protected HtmlTableRow Tr14;
        protected HtmlTableRow Tr15;
        protected HtmlTableRow Tr16;
        protected HtmlTableRow Tr17;
        protected HtmlTableRow Tr18;
        protected HtmlTableRow Tr19;
        protected HtmlTableRow Tr20;
        protected HtmlTableRow Tr21;
        protected HtmlTableRow Tr22;
        protected HtmlTableRow Tr23;
        protected HtmlTableRow Tr24;
        protected HtmlTableRow Tr25;
        protected HtmlTableRow Tr26;
        protected HtmlTableRow Tr27;
        protected HtmlTableRow Tr28;
        protected HtmlTableRow Tr29;
        protected HtmlTableRow Tr30;
        protected HtmlTableRow Tr31;
        protected HtmlTableRow Tr32;
        protected HtmlTableRow Tr33;
        protected HtmlTableRow Tr34;
        /// <summary>
        /// Ten image path boxes whose trimmed values are joined in order into MoreImg.
        /// </summary>
        protected TextBox picbox0;
        protected TextBox picbox1;
        protected TextBox picbox2;
        protected TextBox picbox3;
        protected TextBox picbox4;
        protected TextBox picbox5;
        protected TextBox picbox6;
        protected TextBox picbox7;
        protected TextBox picbox8;
        protected TextBox picbox9;
        /// <summary>
        /// CheckBox1 sets Istuijian and CheckBox2 sets Istop, each stored as 1 when checked and 0
        /// otherwise.
        /// </summary>
        protected CheckBox CheckBox1;
        protected CheckBox CheckBox2;
        /// <summary>
        /// The editor's Text is saved as the article content with no length check.
        /// </summary>
        protected CKEditor.NET.CKEditorControl CKEditorControl1;
        private Solvofen.BLL.article BLLarticle = new Solvofen.BLL.article();
        private Solvofen.BLL.channel BLLchannel = new Solvofen.BLL.channel();
        /// <summary>
        /// Channel id read from the id query value, with 0 as the default given to QueryInt. It
        /// becomes the new article's Channelid and the List.aspx target after saving.
        /// </summary>
        private int id = RequestHelper.QueryInt("id", 0);
        /// <summary>
        /// By use in Button1_Click: TextBox1 is the title, TextBox2 the filename, TextBox3 the
        /// image, TextBox4 the order, TextBox5 to TextBox7 the SEO fields, TextBox10 to TextBox25
        /// the custom values C1 to C16, and TextBox26 the external link. TextBox9 only displays the
        /// extension.
        /// </summary>
        protected TextBox TextBox1;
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
        protected TextBox TextBox2;
        protected TextBox TextBox20;
        protected TextBox TextBox21;
        protected TextBox TextBox22;
        protected TextBox TextBox23;
        protected TextBox TextBox24;
        protected TextBox TextBox25;
        protected TextBox TextBox26;
        protected TextBox TextBox3;
        protected TextBox TextBox4;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected TextBox TextBox7;
        protected TextBox TextBox8;
        protected TextBox TextBox9;
        protected HtmlTableRow TrChannelame1;
        protected HtmlTableRow TrChannelame2;
        protected HtmlTableRow TrContent1;
        protected HtmlTableRow TrContent2;

        /// <summary>
        /// Checks run in a fixed order, and each failure shows its own error and returns without
        /// writing anything. The database is touched only after all length and format checks pass:
        /// first the duplicate filename count, then the insert.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The addarticle permission is checked on each submit, separately from the login check
            // in Page_Load.
            if (!Solvofen.Web.UI.admin.CheckPurview("addarticle"))
            {
                base.ShowError("你没有权限访问！");
            }
            else
            {
                Solvofen.Model.article model = new Solvofen.Model.article {
                    Title = this.TextBox1.Text.Trim()
                };
                // The title must be 1 to 30 characters after trimming, so a title of spaces alone
                // trims to empty and is rejected.
                if (!StringHelper.InputLengh(model.Title, 1, 30))
                {
                    base.ShowError("标题长度为1到30！");
                }
                else
                {
                    model.Content = this.CKEditorControl1.Text;
                    // IsNum must accept the text before Convert.ToInt32 parses it into Orderid.
                    if (!StringHelper.IsNum(this.TextBox4.Text.Trim()))
                    {
                        base.ShowError("排序必须为数字！");
                    }
                    else
                    {
                        model.Orderid = Convert.ToInt32(this.TextBox4.Text.Trim());
                        model.Istop = this.CheckBox2.Checked ? 1 : 0;
                        model.Istuijian = this.CheckBox1.Checked ? 1 : 0;
                        model.SeoTitle = this.TextBox5.Text.Trim();
                        // A lower bound of 0 allows an empty SEO title. The public page then
                        // builds one from the article, channel and site titles, and does the same
                        // for empty keywords and description.
                        if (!StringHelper.InputLengh(model.SeoTitle, 0, 50))
                        {
                            base.ShowError("SEO标题长度为1到50！");
                        }
                        else
                        {
                            model.SeoKeywords = this.TextBox6.Text.Trim();
                            if (!StringHelper.InputLengh(model.SeoKeywords, 0, 50))
                            {
                                base.ShowError("SEO关键词长度为1到50！");
                            }
                            else
                            {
                                model.SeoDescription = this.TextBox7.Text.Trim();
                                if (!StringHelper.InputLengh(model.SeoDescription, 0, 200))
                                {
                                    base.ShowError("SEO描述长度为1到200！");
                                }
                                else
                                {
                                    model.Channelid = this.id;
                                    model.Img = this.TextBox3.Text.Trim();
                                    if (!StringHelper.InputLengh(model.Img, 0, 50))
                                    {
                                        base.ShowError("图片路径长度为0到50！");
                                    }
                                    else
                                    {
                                        // Clicks starts at 0. Both timestamps are the same moment,
                                        // stored as text in the server's current culture format.
                                        model.Clicks = 0;
                                        model.Addtime = DateTime.Now.ToString();
                                        model.Updatetime = DateTime.Now.ToString();
                                        string[] strArray = new string[] { this.picbox0.Text.Trim(), this.picbox1.Text.Trim(), this.picbox2.Text.Trim(), this.picbox3.Text.Trim(), this.picbox4.Text.Trim(), this.picbox5.Text.Trim(), this.picbox6.Text.Trim(), this.picbox7.Text.Trim(), this.picbox8.Text.Trim(), this.picbox9.Text.Trim() };
                                        // Empty boxes stay in the list, so each image keeps its
                                        // position. For example, with only the first two boxes
                                        // filled, the value is a.jpg|b.jpg followed by eight
                                        // pipes.
                                        model.MoreImg = string.Join("|", strArray);
                                        // The public page finds articles by filename, so it must
                                        // be 1 to 200 characters, pass Checkshuzi and be unused by
                                        // any other article.
                                        model.Filename = this.TextBox2.Text.Trim();
                                        if (!StringHelper.InputLengh(model.Filename, 1, 200))
                                        {
                                            base.ShowError("英文简称长度为1到200！");
                                        }
                                        else if (!StringHelper.Checkshuzi(model.Filename))
                                        {
                                            base.ShowError("英文简称只能为数字与字母组合！");
                                        }
                                        else
                                        {
                                            model.Url = this.TextBox26.Text.Trim();
                                            if (!StringHelper.InputLengh(model.Url, 0, 200))
                                            {
                                                base.ShowError("外部链接长度为0到200！");
                                            }
                                            else
                                            {
                                                // The condition has only the filename, so a match in
                                                // any channel blocks the save.
                                                int count = this.BLLarticle.GetCount("Filename ='" + model.Filename + "'");
                                                if (count > 0)
                                                {
                                                    base.ShowError("英文简称重复，请修改！");
                                                }
                                                else
                                                {
                                                    // C1 to C16 are read from TextBox10 to TextBox25
                                                    // whether or not Page_Load revealed their rows.
                                                    model.C1 = this.TextBox10.Text.Trim();
                                                    model.C2 = this.TextBox11.Text.Trim();
                                                    model.C3 = this.TextBox12.Text.Trim();
                                                    model.C4 = this.TextBox13.Text.Trim();
                                                    model.C5 = this.TextBox14.Text.Trim();
                                                    model.C6 = this.TextBox15.Text.Trim();
                                                    model.C7 = this.TextBox16.Text.Trim();
                                                    model.C8 = this.TextBox17.Text.Trim();
                                                    model.C9 = this.TextBox18.Text.Trim();
                                                    model.C10 = this.TextBox19.Text.Trim();
                                                    model.C11 = this.TextBox20.Text.Trim();
                                                    model.C12 = this.TextBox21.Text.Trim();
                                                    model.C13 = this.TextBox22.Text.Trim();
                                                    model.C14 = this.TextBox23.Text.Trim();
                                                    model.C15 = this.TextBox24.Text.Trim();
                                                    model.C16 = this.TextBox25.Text.Trim();
                                                    // A result above 0 counts as success, and the user
                                                    // is sent to the same channel's list; for example,
                                                    // id 5 gives ../K_article/List.aspx?id=5.
                                                    if (this.BLLarticle.Add(model) > 0)
                                                    {
                                                        base.ShowSuccess("添加文章成功。", "../K_article/List.aspx?id=" + this.id);
                                                    }
                                                    else
                                                    {
                                                        base.ShowError("添加文章失败。");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setup runs only when the page is not a postback and id is positive, so a zero or missing
        /// id shows the bare form with no custom rows revealed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                // Goto is given the target top for the login page.
                base.Goto("../login.aspx", "top");
            }
            else if (!base.IsPostBack && (this.id > 0))
            {
                // If no channel has this id, nothing below runs: no script variable, extension or
                // custom rows.
                this.Modelchannel = this.BLLchannel.GetModel(this.id);
                if (this.Modelchannel != null)
                {
                    // JavaScriptStringEncode escapes quotes and other special characters in the
                    // channel name so it stays inside the single-quoted string. For example,
                    // channel News yields Channeltab='News>>添加文章'.
                    string str = string.Format("<script type=\"text/javascript\">var Channeltab='{0}>>添加文章';</script>\n", System.Web.HttpUtility.JavaScriptStringEncode(this.Modelchannel.Channelname));
                    base.ClientScript.RegisterClientScriptBlock(base.Page.GetType(), "Channeltab", str);
                    Solvofen.Model.config maxModel = new BLL.config().GetMaxModel();
                    // Shows .aspx when UrlRewrite is 1 and .html for any other value. The box is
                    // read-only because it only displays the extension.
                    if (maxModel.UrlRewrite == 1)
                    {
                        this.TextBox9.Text = ".aspx";
                    }
                    else
                    {
                        this.TextBox9.Text = ".html";
                    }
                    this.TextBox9.ReadOnly = true;
                    // The first option has an empty value for a filename typed by hand. The second
                    // carries the render time as 14 digits in yyyyMMddHHmmss form, fixed when the
                    // page was produced.
                    this.DropDownList1.Items.Add(new ListItem("自己填写", ""));
                    this.DropDownList1.Items.Add(new ListItem("按时间命名", DateTime.Now.ToString("yyyyMMddHHmmss")));
                    // Each non-empty label Tn sets LabelN and reveals rows Tr(2n+1) and Tr(2n+2);
                    // for example, T1 shows Tr3 and Tr4, and T16 shows Tr33 and Tr34. An empty
                    // label leaves its rows as the markup defines them.
                    if (this.Modelchannel.T1 != "")
                    {
                        this.Label1.Text = this.Modelchannel.T1;
                        this.Tr3.Visible = true;
                        this.Tr4.Visible = true;
                    }
                    if (this.Modelchannel.T2 != "")
                    {
                        this.Label2.Text = this.Modelchannel.T2;
                        this.Tr5.Visible = true;
                        this.Tr6.Visible = true;
                    }
                    if (this.Modelchannel.T3 != "")
                    {
                        this.Label3.Text = this.Modelchannel.T3;
                        this.Tr7.Visible = true;
                        this.Tr8.Visible = true;
                    }
                    if (this.Modelchannel.T4 != "")
                    {
                        this.Label4.Text = this.Modelchannel.T4;
                        this.Tr9.Visible = true;
                        this.Tr10.Visible = true;
                    }
                    if (this.Modelchannel.T5 != "")
                    {
                        this.Label5.Text = this.Modelchannel.T5;
                        this.Tr11.Visible = true;
                        this.Tr12.Visible = true;
                    }
                    if (this.Modelchannel.T6 != "")
                    {
                        this.Label6.Text = this.Modelchannel.T6;
                        this.Tr13.Visible = true;
                        this.Tr14.Visible = true;
                    }
                    if (this.Modelchannel.T7 != "")
                    {
                        this.Label7.Text = this.Modelchannel.T7;
                        this.Tr15.Visible = true;
                        this.Tr16.Visible = true;
                    }
                    if (this.Modelchannel.T8 != "")
                    {
                        this.Label8.Text = this.Modelchannel.T8;
                        this.Tr17.Visible = true;
                        this.Tr18.Visible = true;
                    }
                    if (this.Modelchannel.T9 != "")
                    {
                        this.Label9.Text = this.Modelchannel.T9;
                        this.Tr19.Visible = true;
                        this.Tr20.Visible = true;
                    }
                    if (this.Modelchannel.T10 != "")
                    {
                        this.Label10.Text = this.Modelchannel.T10;
                        this.Tr21.Visible = true;
                        this.Tr22.Visible = true;
                    }
                    if (this.Modelchannel.T11 != "")
                    {
                        this.Label11.Text = this.Modelchannel.T11;
                        this.Tr23.Visible = true;
                        this.Tr24.Visible = true;
                    }
                    if (this.Modelchannel.T12 != "")
                    {
                        this.Label12.Text = this.Modelchannel.T12;
                        this.Tr25.Visible = true;
                        this.Tr26.Visible = true;
                    }
                    if (this.Modelchannel.T13 != "")
                    {
                        this.Label13.Text = this.Modelchannel.T13;
                        this.Tr27.Visible = true;
                        this.Tr28.Visible = true;
                    }
                    if (this.Modelchannel.T14 != "")
                    {
                        this.Label14.Text = this.Modelchannel.T14;
                        this.Tr29.Visible = true;
                        this.Tr30.Visible = true;
                    }
                    if (this.Modelchannel.T15 != "")
                    {
                        this.Label15.Text = this.Modelchannel.T15;
                        this.Tr31.Visible = true;
                        this.Tr32.Visible = true;
                    }
                    if (this.Modelchannel.T16 != "")
                    {
                        this.Label16.Text = this.Modelchannel.T16;
                        this.Tr33.Visible = true;
                        this.Tr34.Visible = true;
                    }
                }
            }
        }
    }
}
