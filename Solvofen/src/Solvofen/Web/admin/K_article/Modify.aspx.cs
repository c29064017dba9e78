/*
 * Edits one article in the admin area. On the first request, Page_Load fills the form from the
 * stored article and offers preset short names. It also lists the sections an article may belong
 * to and shows only the custom-field rows whose section gives them a title. Button1_Click reloads
 * the article, copies the form into it with a check after each field group, and confirms the short
 * name is not taken and any new section is an article list. It then updates the article. Both
 * handlers load the article by the id in the query string. The extra images travel as one
 * pipe-joined string spread over ten boxes.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.Web.UI;
using CKEditor.NET;

namespace Solvofen.Web.admin.K_article
{
    /// <summary>
    /// Edit page for a single article. It loads the fields on the first request and saves them on
    /// Button1.
    /// </summary>
    public class Modify : Solvofen.Web.UI.admin
    {
        protected HtmlForm form1;
        /// <summary>
        /// TrChannelame1/2, Tr1/2 and TrContent1/2 are not changed by this code. Tr3 to Tr34 are
        /// switched on in pairs by Page_Load for the custom fields, and otherwise keep their markup
        /// setting.
        /// </summary>
        protected HtmlTableRow TrChannelame1;
        protected HtmlTableRow TrChannelame2;
        protected TextBox TextBox1;
        protected HtmlTableRow Tr1;
        protected HtmlTableRow Tr2;
        protected TextBox TextBox2;
        protected TextBox TextBox9;
        protected DropDownList DropDownList2;
        protected TextBox TextBox26;
        protected HtmlTableRow TrContent1;
        protected HtmlTableRow TrContent2;
        /// <summary>
        /// The editor holds the article body, which is stored on save without trimming or a length
        /// check.
        /// </summary>
        protected CKEditorControl CKEditorControl1;
        protected HtmlTableRow Tr3;
        protected Label Label1;
        protected HtmlTableRow Tr4;
        protected TextBox TextBox10;
        protected HtmlTableRow Tr5;
        protected Label Label2;
        protected HtmlTableRow Tr6;
        protected TextBox TextBox11;
        protected HtmlTableRow Tr7;
        protected Label Label3;
        protected HtmlTableRow Tr8;
        protected TextBox TextBox12;
        protected HtmlTableRow Tr9;
        protected Label Label4;
        protected HtmlTableRow Tr10;
        protected TextBox TextBox13;
        protected HtmlTableRow Tr11;
        protected Label Label5;
        protected HtmlTableRow Tr12;
        protected TextBox TextBox14;
        protected HtmlTableRow Tr13;
        protected Label Label6;
        protected HtmlTableRow Tr14;
        protected TextBox TextBox15;
        protected HtmlTableRow Tr15;
        protected Label Label7;
        protected HtmlTableRow Tr16;
        protected TextBox TextBox16;
        protected HtmlTableRow Tr17;
        protected Label Label8;
        protected HtmlTableRow Tr18;
        protected TextBox TextBox17;
        protected HtmlTableRow Tr19;
        protected Label Label9;
        protected HtmlTableRow Tr20;
        protected TextBox TextBox18;
        protected HtmlTableRow Tr21;
        protected Label Label10;
        protected HtmlTableRow Tr22;
        protected TextBox TextBox19;
        protected HtmlTableRow Tr23;
        protected Label Label11;
        protected HtmlTableRow Tr24;
        protected TextBox TextBox20;
        protected HtmlTableRow Tr25;
        protected Label Label12;
        protected HtmlTableRow Tr26;
        protected TextBox TextBox21;
        protected HtmlTableRow Tr27;
        protected Label Label13;
        protected HtmlTableRow Tr28;
        protected TextBox TextBox22;
        protected HtmlTableRow Tr29;
        protected Label Label14;
        protected HtmlTableRow Tr30;
        protected TextBox TextBox23;
        protected HtmlTableRow Tr31;
        protected Label Label15;
        protected HtmlTableRow Tr32;
        protected TextBox TextBox24;
        protected HtmlTableRow Tr33;
        protected Label Label16;
        protected HtmlTableRow Tr34;
        protected TextBox TextBox25;
        protected TextBox TextBox3;
        protected Button Button3;
        /// <summary>
        /// picbox0 to picbox9 are the ten extra-image boxes, and their order is the order of the
        /// parts in MoreImg.
        /// </summary>
        protected TextBox picbox0;
        protected Button Button2;
        protected TextBox picbox1;
        protected Button Button12;
        protected TextBox picbox2;
        protected Button Button4;
        protected TextBox picbox3;
        protected Button Button5;
        protected TextBox picbox4;
        protected Button Button6;
        protected TextBox picbox5;
        protected Button Button7;
        protected TextBox picbox6;
        protected Button Button8;
        protected TextBox picbox7;
        protected Button Button9;
        protected TextBox picbox8;
        protected Button Button10;
        protected TextBox picbox9;
        protected Button Button11;
        protected TextBox TextBox8;
        protected Button Button13;
        /// <summary>
        /// DropDownList1 lists the sections an article can belong to, and DropDownList2 lists
        /// short-name presets. Only DropDownList1 is read on save.
        /// </summary>
        protected DropDownList DropDownList1;
        protected TextBox TextBox4;
        protected CheckBox CheckBox1;
        protected CheckBox CheckBox2;
        protected TextBox TextBox5;
        protected TextBox TextBox6;
        protected TextBox TextBox7;
        protected Button Button1;
        /// <summary>
        /// Set only on the first request, to label the custom fields. On a postback it stays null,
        /// and Button1_Click does not use it.
        /// </summary>
        private Solvofen.Model.channel Modelchannel;
        private Solvofen.BLL.article BLLarticle = new Solvofen.BLL.article();
        private Solvofen.BLL.channel BLLchannel = new Solvofen.BLL.channel();
        /// <summary>
        /// Article id from the query string; 0 when it is absent, and then the form stays empty.
        /// </summary>
        private int id = Solvofen.Common.RequestHelper.QueryInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            //检验用户登录
            if (!IsLogin())
            {
                // Goto only registers a client redirect script. The else-if keeps the form from
                // being filled for a user who is not logged in.
                Goto("../login.aspx", "top");
            }
            else if (!IsPostBack)
            {
                // With id 0 nothing is bound, so the form renders empty and a later save finds no
                // article.
                if (id > 0)
                {
                    //获取伪静态后缀
                    Solvofen.BLL.config BLLconfig = new Solvofen.BLL.config();
                    Solvofen.Model.config config = BLLconfig.GetMaxModel();
                    // The suffix shown beside the short name follows the rewrite setting: 1 gives
                    // ".aspx" and any other value gives ".html". The box is read-only because it
                    // only shows the suffix.
                    if (config.UrlRewrite == 1)
                    {
                        TextBox9.Text = ".aspx";
                    }
                    else
                    {
                        TextBox9.Text = ".html";
                    }
                    TextBox9.ReadOnly = true;
                    //实例化BLL
                    Solvofen.BLL.article bllarticle = new Solvofen.BLL.article();
                    // The article is read through the BLLarticle field. A null result shows an
                    // error and leaves the form empty.
                    Solvofen.Model.article model = BLLarticle.GetModel(id);
                    if (model != null)
                    {
                        //文件名选项
                        DropDownList2.Items.Add(new ListItem("自己填写", ""));
                        // The by-time preset is 14 digits running from year to second, taken when
                        // the form is built, not when it is saved.
                        DropDownList2.Items.Add(new ListItem("按时间命名", System.DateTime.Now.ToString("yyyyMMddHHmmss")));
                        // The "by ID" preset is the article's own id.
                        DropDownList2.Items.Add(new ListItem("按ID命名", model.ID.ToString()));
                        // The restore preset carries the stored short name, so an edited name can
                        // be put back.
                        DropDownList2.Items.Add(new ListItem("恢复原地址", model.Filename));
                        //绑定数据
                        this.TextBox1.Text = model.Title;
                        this.CKEditorControl1.Text = model.Content;
                        this.TextBox4.Text = model.Orderid.ToString();
                        // Only the value 1 ticks a box. On save a ticked box writes 1 and a clear
                        // one writes 0, so any other stored value becomes 0 even if nothing is
                        // changed.
                        this.CheckBox2.Checked = (model.Istop == 1 ? true : false);
                        this.CheckBox1.Checked = (model.Istuijian == 1 ? true : false);
                        this.TextBox5.Text = model.SeoTitle;
                        this.TextBox6.Text = model.SeoKeywords;
                        this.TextBox7.Text = model.SeoDescription;
                        this.TextBox3.Text = model.Img;
                        this.TextBox2.Text = model.Filename;
                        // C1 to C16 are filled here for every slot. The custom-field block below
                        // fills the titled slots again with the same values and shows their rows.
                        this.TextBox10.Text = model.C1;
                        this.TextBox11.Text = model.C2;
                        this.TextBox12.Text = model.C3;
                        this.TextBox13.Text = model.C4;
                        this.TextBox14.Text = model.C5;
                        this.TextBox15.Text = model.C6;
                        this.TextBox16.Text = model.C7;
                        this.TextBox17.Text = model.C8;
                        this.TextBox18.Text = model.C9;
                        this.TextBox19.Text = model.C10;
                        this.TextBox20.Text = model.C11;
                        this.TextBox21.Text = model.C12;
                        this.TextBox22.Text = model.C13;
                        this.TextBox23.Text = model.C14;
                        this.TextBox24.Text = model.C15;
                        this.TextBox25.Text = model.C16; 
                        this.TextBox26.Text = model.Url;
                        // The split mirrors the join in Button1_Click. "a.jpg|b.jpg" fills picbox0
                        // and picbox1 and leaves the other boxes as they are, and any parts after
                        // the tenth are dropped.
                        string[] morepic = model.MoreImg.Split('|');
                        TextBox[] picboxes = { this.picbox0, this.picbox1, this.picbox2, this.picbox3, this.picbox4, this.picbox5, this.picbox6, this.picbox7, this.picbox8, this.picbox9 };
                        for (int i = 0; i < morepic.Length && i < picboxes.Length; i++) picboxes[i].Text = morepic[i];
                        // This local instance hides the field of the same name inside this block.
                        Solvofen.BLL.channel BLLchannel = new Solvofen.BLL.channel();
                        // Only sections of the article-list type are offered, because saving to
                        // any other type is refused.
                        DataSet ds=BLLchannel.GetList("channeltype='内容列表'");
                        // Rows come from the first table of the DataSet. Id and Channelname are
                        // trimmed before they become the item value and text.
                        for (int temp=0;temp<ds.Tables[0].Rows.Count;temp++)
                        {
                            DataRow r=ds.Tables[0].Rows[temp];
                            string channelid = r["Id"].ToString().Trim();
                            string modname = r["Channelname"].ToString().Trim();
                            DropDownList1.Items.Add(new ListItem(modname, channelid));
                            // The dropdown index lines up with the row index only because each row
                            // adds exactly one item, starting from an empty list.
                            if (channelid == model.Channelid.ToString())
                            {
                                DropDownList1.SelectedIndex = temp;
                            }
                        }
                        //获取自定义字段
                        Modelchannel = BLLchannel.GetModel(Convert.ToInt32(model.Channelid));
                        if (Modelchannel != null)
                        {
                            // Each slot N pairs section title TN with article value CN and rows
                            // Tr(2N+1) and Tr(2N+2). For example, slot 1 uses T1, C1, Tr3 and Tr4.
                            if (Modelchannel.T1 != "")
                            {
                                // The slot appears only when the section gives T1 a non-empty
                                // title, which then becomes the label text.
                                Label1.Text = Modelchannel.T1;
                                Tr3.Visible = true;
                                Tr4.Visible = true;
                                TextBox10.Text = model.C1;
                            }
                            if (Modelchannel.T2 != "")
                            {
                                Label2.Text = Modelchannel.T2;
                                Tr5.Visible = true;
                                Tr6.Visible = true;
                                TextBox11.Text = model.C2;
                            }
                            if (Modelchannel.T3 != "")
                            {
                                Label3.Text = Modelchannel.T3;
                                Tr7.Visible = true;
                                Tr8.Visible = true;
                                TextBox12.Text = model.C3;
                            }
                            if (Modelchannel.T4 != "")
                            {
                                Label4.Text = Modelchannel.T4;
                                Tr9.Visible = true;
                                Tr10.Visible = true;
                                TextBox13.Text = model.C4;
                            }
                            if (Modelchannel.T5 != "")
                            {
                                Label5.Text = Modelchannel.T5;
                                Tr11.Visible = true;
                                Tr12.Visible = true;
                                TextBox14.Text = model.C5;
                            }
                            if (Modelchannel.T6 != "")
                            {
                                Label6.Text = Modelchannel.T6;
                                Tr13.Visible = true;
                                Tr14.Visible = true;
                                TextBox15.Text = model.C6;
                            }
                            if (Modelchannel.T7 != "")
                            {
                                Label7.Text = Modelchannel.T7;
                                Tr15.Visible = true;
                                Tr16.Visible = true;
                                TextBox16.Text = model.C7;
                            }
                            if (Modelchannel.T8 != "")
                            {
                                Label8.Text = Modelchannel.T8;
                                Tr17.Visible = true;
                                Tr18.Visible = true;
                                TextBox17.Text = model.C8;
                            }
                            if (Modelchannel.T9 != "")
                            {
                                Label9.Text = Modelchannel.T9;
                                Tr19.Visible = true;
                                Tr20.Visible = true;
                                TextBox18.Text = model.C9;
                            }
                            if (Modelchannel.T10 != "")
                            {
                                Label10.Text = Modelchannel.T10;
                                Tr21.Visible = true;
                                Tr22.Visible = true;
                                TextBox19.Text = model.C10;
                            }
                            if (Modelchannel.T11 != "")
                            {
                                Label11.Text = Modelchannel.T11;
                                Tr23.Visible = true;
                                Tr24.Visible = true;
                                TextBox20.Text = model.C11;
                            }
                            if (Modelchannel.T12 != "")
                            {
                                Label12.Text = Modelchannel.T12;
                                Tr25.Visible = true;
                                Tr26.Visible = true;
                                TextBox21.Text = model.C12;
                            }
                            if (Modelchannel.T13 != "")
                            {
                                Label13.Text = Modelchannel.T13;
                                Tr27.Visible = true;
                                Tr28.Visible = true;
                                TextBox22.Text = model.C13;
                            }
                            if (Modelchannel.T14 != "")
                            {
                                Label14.Text = Modelchannel.T14;
                                Tr29.Visible = true;
                                Tr30.Visible = true;
                                TextBox23.Text = model.C14;
                            }
                            if (Modelchannel.T15 != "")
                            {
                                Label15.Text = Modelchannel.T15;
                                Tr31.Visible = true;
                                Tr32.Visible = true;
                                TextBox24.Text = model.C15;
                            }
                            if (Modelchannel.T16 != "")
                            {
                                Label16.Text = Modelchannel.T16;
                                Tr33.Visible = true;
                                Tr34.Visible = true;
                                // Slot 16 is the last. By the 2N+1 and 2N+2 rule, N = 16 gives
                                // rows Tr33 and Tr34.
                                TextBox25.Text = model.C16;
                            }

                        }
                    }
                    else
                    {
                        // Only an error popup is shown, and the form stays unfilled.
                        ShowError("文章数据不存在！");
                        return;
                    }
                }

            }
        }
        /// <summary>
        /// Saves the article. Each check returns before the update, so a failed check stores
        /// nothing, even though the model has already been partly changed in memory.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The permission check is made on save rather than on load, so anyone who is logged in
            // can view the form but only users with the permission can change it.
            if (!CheckPurview("modifyarticle"))
            {
                // ShowError only registers the popup script, so each return after it is what stops
                // the save.
                ShowError("你没有权限访问！");
                return;
            }
            // The model is read fresh from the database, so fields the form does not show keep
            // their stored values.
            Solvofen.Model.article model = BLLarticle.GetModel(id);
            if (model == null)
            {
                ShowError("文章数据不存在！");
                return;
            }
            model.Title = this.TextBox1.Text.Trim();
            // The title is checked after it is trimmed, so a title made only of spaces fails the
            // 1-to-50 check.
            if (!StringHelper.InputLengh(model.Title, 1, 50))
            {
                // The title must fall between the bounds 1 and 50, so a 60-character title is
                // refused.
                ShowError("标题长度为1到50！");
                return;
            }
            // The body is taken exactly as the editor posts it.
            model.Content = this.CKEditorControl1.Text;

            // The number check runs before Convert, so the conversion below does not throw on
            // non-numeric text.
            if (!StringHelper.IsNum(TextBox4.Text.Trim()))
            {
                ShowError("排序必须为数字！");
                return;
            }
            model.Orderid = Convert.ToInt32(TextBox4.Text.Trim());
            // A ticked box stores 1 and a clear one stores 0, the inverse of the loading step in
            // Page_Load.
            model.Istop = (CheckBox2.Checked ? 1 : 0);
            model.Istuijian = (CheckBox1.Checked ? 1 : 0);
            
            model.SeoTitle = this.TextBox5.Text.Trim();
            // The lower bound of 0 lets the SEO fields stay empty. The public pages then use the
            // site's SEO values in their place.
            if (!StringHelper.InputLengh(model.SeoTitle, 0, 50))
            {
                ShowError("SEO标题长度必须为0到50个字！");
                return;
            }
            model.SeoKeywords = this.TextBox6.Text.Trim();
            if (!StringHelper.InputLengh(model.SeoKeywords, 0, 200))
            {
                ShowError("SEO关键词长度必须为0到200个字！");
                return;
            }
            model.SeoDescription = this.TextBox7.Text.Trim();
            if (!StringHelper.InputLengh(model.SeoDescription, 0, 200))
            {
                ShowError("SEO描述长度必须为0到200个字！");
                return;
            }
            // Img holds a single image path of up to 200 characters, kept apart from the ten extra
            // images.
            model.Img = this.TextBox3.Text.Trim();
            if (!StringHelper.InputLengh(model.Img, 0, 200))
            {
                ShowError("图片路径必须为0到200个字！");
                return;
            }
            // The update time is stored as a string in the server's current culture format.
            model.Updatetime = System.DateTime.Now.ToString();
            // Each box is trimmed first, so a box holding only spaces becomes an empty slot.
            string[] morepic = { this.picbox0.Text.Trim(),
                                    this.picbox1.Text.Trim(),
                                    this.picbox2.Text.Trim(),
                                    this.picbox3.Text.Trim(),
                                    this.picbox4.Text.Trim(),
                                    this.picbox5.Text.Trim(),
                                    this.picbox6.Text.Trim(),
                                    this.picbox7.Text.Trim(),
                                    this.picbox8.Text.Trim(),
                                    this.picbox9.Text.Trim()};
            // Always joins all ten boxes, so empty boxes keep their place. For example, two filled
            // boxes give "a.jpg|b.jpg||||||||", and position N always matches box N.
            model.MoreImg = String.Join("|", morepic);
            // Url is the external link from TextBox26 and may be empty.
            model.Url = this.TextBox26.Text.Trim();
            if (!StringHelper.InputLengh(model.Url, 0, 200))
            {
                ShowError("外部链接长度为0到200！");
                return;
            }

            //检查文章简称是否重复，并跟现有简称不相同，则检测
            if (TextBox2.Text.Trim().ToLower() != model.Filename.ToLower())
            {
                // Single quotes are doubled so the name fits inside the SQL string literal; for
                // example, o'k is sent as 'o''k'. Any match counts as taken, because the article's
                // own name never reaches this lookup.
                int ccount = BLLarticle.GetCount("Filename ='" + this.TextBox2.Text.Trim().Replace("'", "''") + "'");
                if (ccount > 0)
                {
                    ShowError("英文简称重复，请修改！");
                    return;
                }
            }
            // The length and character checks come after the duplicate lookup, so an empty or
            // invalid name is still looked up before it is refused.
            model.Filename = this.TextBox2.Text.Trim();
            // After trimming, the short name must fall between the bounds 1 and 200.
            if (!StringHelper.InputLengh(model.Filename, 1, 200))
            {
                ShowError("英文简称长度为1到200！");
                return;
            }
            if (!StringHelper.Checkshuzi(model.Filename))
            {
                ShowError("英文简称只能为数字与字母组合！");
                return;
            }

            //获取自定义字段的值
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

            // The selected value must be numeric before it is converted to a section id.
            if (!StringHelper.IsNum(DropDownList1.SelectedValue))
                {
                    // A non-numeric value is refused before the conversion below.
                    ShowError("请选择正确的文章栏目！");
                    return;
                }
                // The id is converted first so the new section can be looked up.
                int channelid = Convert.ToInt32(DropDownList1.SelectedValue);
                    
                     // The section type is checked only when the section changes, so an unchanged
                     // section is saved as it is.
                     if (model.Channelid.ToString() != DropDownList1.SelectedValue)
                    {
                        Solvofen.BLL.channel bllchannel = new Solvofen.BLL.channel();
                        // The new section is read so its type can be checked before the article
                        // moves into it.
                        Solvofen.Model.channel md = bllchannel.GetModel(channelid);
                        if (md.Channeltype != "内容列表")
                        {
                            ShowError("文章所属栏目必须为【内容列表】！");
                            return;
                        }
                        // The article's section changes only after the type check has passed.
                        model.Channelid = Convert.ToInt32(DropDownList1.SelectedValue);
                    }
                    if (BLLarticle.Update(model))
                    {
                        // Reloads this page with the same id, so the form shows the values as they
                        // were stored.
                        ShowSuccess("修改文章成功。", "../K_article/Modify.aspx?id=" + id);
                    }
                    else
                    {
                        // On failure the page stays as posted, so the form keeps the values just
                        // entered.
                        ShowError("修改文章失败。");
                        return;
                    }
        }
    }
}
