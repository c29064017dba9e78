/*
 * This admin page lists the articles of one channel, chosen by the id query parameter, 15 at a
 * time, with the page query parameter selecting the block. On first load it fetches the channel
 * and passes its name and type to client script. It then binds the articles and the pager, and
 * fills a drop-down with every channel of type 内容列表 (content list). Row commands toggle the top
 * and recommended flags or delete an article, and the button passes the current and selected
 * channel ids to ChangeChannel. Each action checks a permission first and redirects back to this
 * channel's list on success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.K_article
{
    public class List : Solvofen.Web.UI.admin
    {
        protected HtmlForm form1;
        protected Repeater RepeaterArticle;
        protected HtmlGenericControl pagenumArticle;
        protected HyperLink HyperLinkArticle;
        protected DropDownList DropDownList2;
        protected Button Button1;

        private BLL.channel BLLchannel = new BLL.channel();
        private BLL.article BLLarticle = new BLL.article();
        /// <summary>
        /// id and page are read from the query string when the page object is constructed, so every
        /// postback acts on the channel named in the URL; 0 is the default for a missing value.
        /// </summary>
        int id = Solvofen.Common.RequestHelper.QueryInt("id", 0);
        int page = Solvofen.Common.RequestHelper.QueryInt("page", 0);
        int pagesize = 15;
        /// <summary>
        /// ds keeps the page of articles in ViewState. It is written only on first load, when the
        /// repeater is bound.
        /// </summary>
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
            // A user who fails IsLogin is sent through Goto to the login page with target "top",
            // and the rest of the load is skipped.
            if (!(Solvofen.Web.UI.admin.IsLogin()))
            {
                Goto("../login.aspx", "top");
                return;
            }
            // With an id of 0 or less the page renders without data. All loading happens only on
            // the first request, so postbacks rely on the controls' own view state.
            if (id > 0)
            {
                if (!IsPostBack)
                {
                    Solvofen.Model.channel channel = BLLchannel.GetModel(id);
                    if (channel != null)
                    {
                        // Name and type are joined as "name>>type" and JavaScript-string-encoded,
                        // so a quote in a channel name cannot end the script literal.
                        string str = "<script type=\"text/javascript\">var Channeltab='" + HttpUtility.JavaScriptStringEncode(channel.Channelname + ">>" + channel.Channeltype) + "';</script>\n"; //当前位置栏目显示
                        ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "Channeltab", str);
                        int recordsCount = 0;
                        // The filter is built from the int id and ordered by orderid. recordsCount
                        // returns the total number of matches, which the pager combines with page
                        // and pagesize.
                        this.ds = BLLarticle.GetListPage(pagesize, page, "Channelid=" + id, "orderid", out recordsCount);
                        this.RepeaterArticle.DataSource = this.ds;
                        this.RepeaterArticle.DataBind();
                        // The pager puts each page number where {0} appears in the link template;
                        // the four labels mean first, last, previous and next.
                        this.pagenumArticle.InnerHtml = Solvofen.Common.Pager.RenderPager(recordsCount, page, pagesize, "List.aspx?id=" + id + "&page={0}", "首页", "尾页", "上一页", "下一页", 1);
                        HyperLinkArticle.NavigateUrl = "../K_article/Add.aspx?id=" + id;
                        //转移栏目菜单加载
                        DataSet dschannelEdit = BLLchannel.GetList("channeltype='内容列表'");
                        // Each row adds an item with the channel name as text and the Id as value,
                        // which Button1_Click later reads as SelectedValue.
                        for (int j = 0; j < dschannelEdit.Tables[0].Rows.Count; j++)
                        {
                            DataRow dr = dschannelEdit.Tables[0].Rows[j];
                            string channelid = dr["Id"].ToString().Trim();
                            string channelname = dr["Channelname"].ToString().Trim();
                            DropDownList2.Items.Add(new ListItem(channelname, channelid));
                            // The current channel is matched by name, not by Id. If several rows
                            // share that name, the last one sets SelectedIndex.
                            if (channelname == channel.Channelname)
                            {
                                DropDownList2.SelectedIndex = j; //选择当前栏目
                            }
                        }
                    }
                }

            }
        }

        protected void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {

        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The article id comes from the row's hidden txtArticleId field, and Convert.ToInt32
            // throws if that value is not an integer.
            int articleId = Convert.ToInt32(((HiddenField)e.Item.FindControl("txtArticleId")).Value);
            Solvofen.Model.article articlemodel = BLLarticle.GetModel(articleId);
            // Existence is checked before any command, so a row whose article has since gone shows
            // an error instead of acting.
            if (articlemodel == null)
            {
                this.ShowError("文章不存在！");
                return;
            }
            switch (e.CommandName.ToLower())
            {
                case "top":
                    if (!(CheckPurview("modifyarticle")))
                    {
                        this.ShowError("你没有权限操作");
                        return;
                    }
                    // (x + 1) % 2 flips 0 to 1 and 1 to 0. Any other stored value collapses to 0
                    // or 1: 2 gives 1 and 3 gives 0.
                    articlemodel.Istop = (articlemodel.Istop + 1) % 2;
                    if (BLLarticle.Update(articlemodel))
                    {
                        this.ShowSuccess("修改置顶状态成功！", "List.aspx?id=" + id);
                    }
                    else
                    {
                        this.ShowError("修改置顶状态失败！");
                    }
                    break;
                case "tuijian":
                    if (!(CheckPurview("modifyarticle")))
                    {
                        this.ShowError("你没有权限操作");
                        return;
                    }
                    // This uses the same toggle as Istop, applied to the recommended flag, and the
                    // whole model is written back through Update.
                    articlemodel.Istuijian = (articlemodel.Istuijian + 1) % 2;

                    if (BLLarticle.Update(articlemodel))
                    {
                        this.ShowSuccess("修改推荐状态成功！", "List.aspx?id=" + id);
                    }
                    else
                    {
                        this.ShowError("修改推荐状态失败！");
                    }
                    break;
                case "delete":
                    if (!(CheckPurview("delarticle")))
                    {
                        this.ShowError("你没有权限操作");
                        return;
                    }
                    // Deletion uses the id read from the row. The redirect then reloads this
                    // channel's list without a page parameter, so the list opens at page 0.
                    if (BLLarticle.Delete(articleId))
                    {

                        this.ShowSuccess("删除文章成功！", "List.aspx?id=" + id);
                    }
                    else
                    {
                        this.ShowError("删除文章失败！");
                    }
                    break;
                // Command names other than top, tuijian and delete are ignored.
                default:
                    break;
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Choosing the channel being viewed is rejected before the numeric check or the
            // permission check.
            if ((id.ToString() == DropDownList2.SelectedValue))
            {
                this.ShowNotice("请选择需要转移到的新栏目");
                return;
            }
            // IsNum guards the Convert.ToInt32 call below against a non-numeric selected value.
            if (!(Solvofen.Common.StringHelper.IsNum(DropDownList2.SelectedValue)))
            {
                this.ShowNotice("请选择需要转移到的新栏目！");
                return;
            }
            if (!(CheckPurview("modifyarticle")))
            {
                this.ShowError("你没有权限操作");
                return;
            }
            int newid = Convert.ToInt32(DropDownList2.SelectedValue);
            // The target is read again from the database, and its type must be 内容列表, the same type
            // the drop-down was filled with.
            Solvofen.Model.channel channelmodel = BLLchannel.GetModel(newid);
            if (channelmodel.Channeltype != "内容列表")
            {
                this.ShowNotice("转移到的目标栏目类型必须为文章列表");
                return;
            }
            // ChangeChannel receives the source id from the URL and the target id from the list.
            // On success the page reloads the source channel's list.
            if (BLLarticle.ChangeChannel(id, newid))
            {
                this.ShowSuccess("转移文章成功！", "List.aspx?id=" + id);
            }
            else
            {
                this.ShowError("转移文章失败！");
            }
        }
    }
}
