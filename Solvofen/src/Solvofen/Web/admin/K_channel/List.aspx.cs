/*
 * Admin page that lists the entries under one channel in a repeater, indented by depth, and
 * deletes channels on request. After the login check, the first load fetches the channel named by
 * the query id, writes its name and type into a client script variable, stores the channel's
 * DataSet in ViewState and binds it. Each bound row gets a spacer whose width grows with its
 * depth. A delete command needs the delchannel permission, and it refuses to delete while the
 * channel still holds articles, form entries or child channels.
 */
using System;
using System.Collections.Generic;
using System.Data;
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

namespace Solvofen.Web.admin.K_channel
{
    public class List : Solvofen.Web.UI.admin
    {
        protected HtmlForm form1;
        protected Repeater Repeater1;
        private Solvofen.Model.channel Modelchannel;
        private Solvofen.BLL.channel BLLchannel = new Solvofen.BLL.channel();
        /// <summary>
        /// Read from the "id" query value, with 0 passed as the fallback.
        /// </summary>
        private int id = Solvofen.Common.RequestHelper.QueryInt("id", 0);

        protected void Page_Load(object sender, EventArgs e)
        {
            //检验用户登录
            if (!IsLogin())
            {
                // Visitors who are not logged in are sent to the login page, and nothing else in
                // the load runs.
                Goto("../login.aspx", "top");
            }
            else if (!IsPostBack)
            {
                // Runs only on the first request; postbacks rely on the DataSet kept in ViewState.
                Modelchannel = BLLchannel.GetModel(id); 
                if (Modelchannel != null )
                {
                    // JavaScriptStringEncode escapes the text so that quotes in the name or type
                    // cannot end the single-quoted literal; a channel named News of type T yields
                    // Channeltab='News>>T'.
                    string channeltab = "<script type=\"text/javascript\">var Channeltab='" + HttpUtility.JavaScriptStringEncode(Modelchannel.Channelname + ">>" + Modelchannel.Channeltype) +"';</script>\n";
                    ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "Channeltab", channeltab); //输出Channeltab变量
                    ds = BLLchannel.GetDataSet(id);
                    Bind();
                }
            }
        }

        void Bind()
        {
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
        }

        /// <summary>
        /// Kept in ViewState so the data survives postbacks; it is null if the channel was not
        /// found on first load.
        /// </summary>
        DataSet ds
        {
            get
            {
                return ViewState["ds"] as DataSet;
            }
            set
            {
                ViewState["ds"] = value;
            }
        }

        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)

        {

            //根据深度的不同显示占位空格 
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                var litFirst = (Literal)e.Item.FindControl("LitFirst");
                var txtDepth = (HiddenField)e.Item.FindControl("txtDepth");
                string strTemplate="<span style=width:{0}px;text-align:right;display:inline-block;></span>";
                // Convert.ToInt32 turns a null value into 0 but throws on an empty or non-numeric
                // value.
                int depth = Convert.ToInt32(txtDepth.Value);
                if (depth > 0)
                {
                    // Depth 2 gives a 60px inline-block spacer; depth 0 or below leaves the
                    // literal untouched.
                    litFirst.Text = string.Format(strTemplate, depth * 30);
                }
            }
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            var txtClassId = (HiddenField)e.Item.FindControl("txtClassId");
            int addclassid = Convert.ToInt32(txtClassId.Value);
            // Lower-casing lets any casing of "delete" match; other command names fall through and
            // do nothing.
            string commandName = e.CommandName.ToLower();

            switch (commandName)
            {
                case "delete":
                    if (!CheckPurview("delchannel"))
                    {
                        ShowError("你没有权限执行该操作。");
                        return;
                    }
                    Model.channel Model = BLLchannel.GetModel(addclassid);

                    //检查该栏目是否可被删除
                    if (Model == null)
                    {
                        ShowError("该栏目不存在！");
                        return;
                    }
                    // Content-list channels are blocked by remaining articles and form-submission
                    // channels by remaining form entries; any other type goes straight to the
                    // child check.
                    switch (Model.Channeltype)
                    {
                        case "内容列表":

                            Solvofen.BLL.article BLLarticle = new Solvofen.BLL.article();
                            int articlecount = BLLarticle.GetCount("Channelid=" + addclassid);
                            if (articlecount > 0)
                            {
                                ShowError("该文章栏目下还有文章存在，不能被删除！");
                                return;
                            }
                            break;
                        case "表单提交":
                            Solvofen.BLL.form BLLform = new Solvofen.BLL.form();
                            int formcount = BLLform.GetCount("Channelid=" + addclassid);
                            if (formcount > 0)
                            {
                                ShowError("该表单栏目下还有留言存在，不能被删除！");
                                return;
                            }
                            break;
                        default:
                            break;
                    }
                    // Runs for every channel type, after the type-specific check has passed.
                    int count = BLLchannel.GetCount("Parentid=" + addclassid);
                    if (count > 0)
                    {
                        ShowError("该系统栏目下还有子栏目存在，不能被删除！");
                        return;
                    }

                    if (BLLchannel.Delete(addclassid))
                    {
                        // On success the top frame is sent to the default page instead of
                        // rebinding this list.
                        GotoMsg("删除栏目成功", "../default.aspx", "top");
                    }
                    else
                    {
                        ShowError("删除栏目失败");
                    }
                    break;
            }
        }
    }
}
