/*
 * Lists form submissions for the channel given by the id query value in two repeaters, one for
 * unreplied entries (State=0) and one for all entries, each with its own pager. Both result sets
 * are kept in ViewState so they survive postbacks. Each repeater's item command reads the record
 * ID from a hidden field in the clicked row, confirms the record exists, checks a permission and
 * deletes it.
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
using System.Data;

namespace Solvofen.Web.admin.k_guestbook
{
    public partial class List : Solvofen.Web.UI.admin
    {
        /// <summary>
        /// These query values are read when the page object is constructed, with 0 passed to
        /// QueryInt as the default; an id of 0 or less leaves both repeaters unbound.
        /// </summary>
        int id = RequestHelper.QueryInt("id", 0);
        int page = RequestHelper.QueryInt("page", 0);
        int pagesize = 15;//后台每页显示记录数

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                Goto("../login.aspx", "top");
                return;
            }
            if (id > 0)
            {
                if (!IsPostBack)
                {
                    //未回复
                    Solvofen.BLL.form BLL = new Solvofen.BLL.form();
                    int TotalCount = 0;
                    // The int id is concatenated into the filter text, and the results are ordered
                    // newest ID first.
                    ds = BLL.GetListPage(pagesize, page, "State=0 and Channelid=" + id, "id desc", ref TotalCount);
                    Repeater1.DataSource = ds;
                    Repeater1.DataBind();
                    // The pager URL template keeps the channel id and puts the page number into
                    // {0}.
                    pagenum1.InnerHtml = Pager.RenderPager(TotalCount, page, pagesize, "List.aspx?id=" +id+ "&page={0}", "首页", "尾页", "上一页", "下一页", 1);

                    //全部
                    ds1 = BLL.GetListPage(pagesize, page, "Channelid=" + id, "id desc", ref TotalCount);
                    Repeater2.DataSource = ds1;
                    Repeater2.DataBind();
                    pagenum2.InnerHtml = Pager.RenderPager(TotalCount, page, pagesize, "List.aspx?id=" + id + "&page={0}", "首页", "尾页", "上一页", "下一页", 1);
                }
            }
           
           
        }
        private void Bind()
        {
                   
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
           
        }
        /// <summary>
        /// The ViewState backing keeps the bound DataSet across postbacks by serializing it into
        /// the page.
        /// </summary>
        private DataSet ds
        {
            get { return (DataSet)(ViewState["ds"]); }
            set { ViewState["ds"] = value; }
        }
        private DataSet ds1
        {
            get { return (DataSet)(ViewState["ds1"]); }
            set { ViewState["ds1"] = value; }
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

            // The clicked row's ID comes from its hidden field txtClassId1, and a non-numeric
            // value makes Convert.ToInt32 throw.
            int currentid = Convert.ToInt32(((HiddenField)e.Item.FindControl("txtClassId1")).Value);
           
            Solvofen.BLL.form BLL = new Solvofen.BLL.form();
            //查询旧记录
               Solvofen.Model.form model = BLL.GetModel(currentid);
               if (model == null)
               {
                   ShowError("留言不存在！"); 
                   return;
               }
               // There is only a default branch, so every command name deletes; this repeater
               // requires the delarticle permission.
               switch (e.CommandName.ToLower())
               {
                   default:
                       if (!Solvofen.Web.UI.admin.CheckPurview("delarticle"))
                       {
                           ShowError("你没有权限操作"); return;
                       }
                       if (BLL.Delete(currentid))
                       {
                           // After a delete the page returns to this channel's list.
                           ShowSuccess("删除留言成功！", "List.aspx?id=" + id);
                       }
                       else
                       {
                           ShowError("删除留言失败！");
                       }
                       
                       break;
               }
        }
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            
        }

        protected void Repeater2_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

            int currentid = Convert.ToInt32(((HiddenField)e.Item.FindControl("txtClassId2")).Value);

            Solvofen.BLL.form BLL = new Solvofen.BLL.form();
            //查询旧记录
            Solvofen.Model.form model = BLL.GetModel(currentid);
            if (model == null)
            {
                ShowError("留言不存在！");
                return;
            }
            switch (e.CommandName.ToLower())
            {
                default:
                    // Deleting from the full list needs the deleteguestbook permission, which is a
                    // different name from the one checked for the unreplied list.
                    if (!Solvofen.Web.UI.admin.CheckPurview("deleteguestbook"))
                    {
                        ShowError("你没有权限操作"); return;
                    }
                    if (BLL.Delete(currentid))
                    {
                        ShowSuccess("删除留言成功！", "List.aspx?id=" + id);
                    }
                    else
                    {
                        ShowError("删除留言失败！");
                    }

                    break;
            }
        }
        protected void Repeater2_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

        }
    }
}
