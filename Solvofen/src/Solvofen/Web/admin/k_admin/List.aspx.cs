/*
 * This admin page lists all administrator accounts and deletes one on a row command. On first load
 * it fetches the full list with an empty filter, keeps it in the ViewState-backed ds and binds the
 * repeater. Deleting requires the session user stored under solvofen_userinfo to have Superadmin
 * equal to 1 and an ID different from the target. On success the page redirects to itself, which
 * loads the list again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.k_admin
{
    public class List :Solvofen.Web.UI.admin
    {
        protected HtmlForm form1;
        protected Repeater Repeater1;

        readonly BLL.admin BLLadmin = new BLL.admin();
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
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                Goto("../login.aspx", "top");
                return;
            }
            if (!IsPostBack)
            {
                ds = BLLadmin.GetList("");
                Bind();
            }

        }
        /// <summary>
        /// Bind reads ds from ViewState rather than querying again. Here it is called only on first
        /// load.
        /// </summary>
        void Bind()
        {
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The account id comes from the row's hidden txtClassId field. The existence check
            // runs before the command, so an account that no longer exists gives an error.
            int id = Convert.ToInt32(((HiddenField)e.Item.FindControl("txtClassId")).Value);
            if (BLLadmin.GetModel(id) == null)
            {
                this.ShowError("帐号不存在");
                return;
            }
            switch (e.CommandName.ToLower())
            {
                case "delete":
                    // When there is no session user, the delete case does nothing and shows no
                    // message.
                    Solvofen.Model.admin kadmin = ((Solvofen.Model.admin)Session["solvofen_userinfo"]);
                    if (kadmin != null)
                    {
                        // Only Superadmin 1 may delete, and even a super admin cannot delete their
                        // own ID; for example, an admin with ID 3 deleting row 3 is refused.
                        if (kadmin.Superadmin != 1)
                        {
                            this.ShowError("你没有权限操作");
                        }
                        else if (kadmin.ID == id)
                        {
                            this.ShowError("不能删除自己");
                        }
                        else
                        {
                            if (BLLadmin.Delete(id))
                            {
                                this.ShowSuccess("删除管理员成功", "List.aspx");
                            }
                            else
                            {
                                this.ShowError("删除管理员失败");
                            }
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        protected void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {


        }
    }
}
