/*
 * Builds the admin frame's navigation tree for the section named by the type query value. The
 * content and channel sections show the channel table as a tree, with top-level channels first and
 * their descendants added recursively. The other listed sections add fixed links, and an unmatched
 * type leaves the tree empty. Every node opens in the Solvofen_AdminMain frame.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Solvofen.BLL;
using Solvofen.Model;
using Solvofen.Common;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin
{
    public partial class Left : Solvofen.Web.UI.admin
    {
        Solvofen.BLL.channel BLLchannel = new Solvofen.BLL.channel();
        /// <summary>
        /// type decides both which nodes Page_Load builds and, through getnodeurl, where the
        /// channel nodes link.
        /// </summary>
        string type = RequestHelper.QueryString("type", true);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Solvofen.Web.UI.admin.IsLogin())
            {
                Goto("login.aspx", "top");
                return;
            }
            if (!IsPostBack)
            {
                // The content and channel cases build the same tree; they differ only in the link
                // targets chosen by getnodeurl and in the extra add-channel node.
                switch (type)
                {
                    case "content":
                        showtreeview();
                        break;
                    case "channel":
                        showtreeview();
                        break;
                    case "config":
                        addnote("基本信息设置", "0", "images/treeview/gif03.gif", "K_config/Modify.aspx");
                        addnote("后台用户管理", "0", "images/treeview/gif01.gif", "K_admin/List.aspx");
                        addnote("修改密码", "0", "images/treeview/gif02.gif", "K_admin/Password.aspx");
                        addnote("缓存管理", "0", "images/treeview/gif02.gif", "K_system/Modify.aspx");
                        addnote("数据库管理", "0", "images/treeview/gif02.gif", "K_data/Modify.aspx");
                        addnote("网站地图生成", "0", "images/treeview/gif02.gif", "K_sitemap/Modify.aspx");
                        break;
                    case "img":
                        addnote("分组图片列表", "0", "images/treeview/gif03.gif", "K_img/List.aspx");
                        addnote("增加分组图片", "0", "images/treeview/gif01.gif", "K_img/Add.aspx");
                        break;
                    case "link":
                        addnote("友情链接列表", "0", "images/treeview/gif03.gif", "K_link/List.aspx");
                        addnote("增加友情链接", "0", "images/treeview/gif01.gif", "K_link/Add.aspx");
                        break;
                    case "template":
                        addnote("模板管理", "0", "images/treeview/gif03.gif", "K_template/Modify.aspx");
                        addnote("增加模板", "0", "images/treeview/gif01.gif", "K_template/Add.aspx");
                        break;
                    case "site":
                        addnote("网站管理", "0", "images/treeview/gif03.gif", "K_site/List.aspx");
                        break;
                   
                }
            }

        }
        /// <summary>
        /// Appends one expanded top-level node that opens url in the main admin frame.
        /// </summary>
        void addnote(string text, string value, string imageurl, string url)
        {
            TreeNode node = new TreeNode();
            node.Text = text;
            node.Value = value;
            node.Expanded = true;
            node.ImageUrl = imageurl;
            node.NavigateUrl = url;
            node.Target = "Solvofen_AdminMain";
            TreeView1.Nodes.Add(node);
        }
        private void showtreeview()
        {
            // Loads the channel rows with GetDataSet(0) and filters the default view so that rows
            // with Parentid 0 become the roots.
            DataSet ds = BLLchannel.GetDataSet(0);
            DataView dv = ds.Tables[0].DefaultView;
            dv.RowFilter = "Parentid=0";
            int i = 0;
            foreach (DataRowView drv in dv)
            {
                TreeNode node = new TreeNode();
                node.Text = drv["Channelname"].ToString();
                node.Value = drv["Id"].ToString();
                node.Expanded = false;
                node.ImageUrl = getnodeimg(drv["Channeltype"].ToString());
                node.NavigateUrl = getnodeurl(drv["Channeltype"].ToString(), node.Value);
                node.Target = "Solvofen_AdminMain";
                node.ToolTip = string.Format("栏目ID：{0}", drv["Id"]);
                TreeView1.Nodes.Add(node);
                // Each root's descendants are attached before the next root is added, so the roots
                // follow the row order of the filtered view.
                AddReplies(dv, node);
                i++;

            }
            // Only the channel section gets a trailing node that links to the add-channel page.
            if (type == "channel")
            {
                TreeNode node = new TreeNode();
                node.Text = "增加新的栏目";
                node.Value = "0";
                node.Expanded = true;
                node.ImageUrl = "images/treeview/add.gif";
                node.NavigateUrl = "K_channel/Add.aspx";
                node.Target = "Solvofen_AdminMain";
                TreeView1.Nodes.Add(node);
            }
            TreeView1.ShowCheckBoxes = TreeNodeTypes.None;

        }
        /// <summary>
        /// Maps the list, form and single-page channel types to icons; any other type also gets
        /// page.gif.
        /// </summary>
        private string getnodeimg(string channeltype)
        {
            switch (channeltype)
            {
                case "内容列表":
                    return "images/treeview/articlelist.gif";
                case "表单提交":
                    return "images/treeview/productlist.gif";
                case "单页内容":
                    return "images/treeview/page.gif";
                default:
                    return "images/treeview/page.gif";
            }
        }
        /// <summary>
        /// In the content section, list channels link to the article list, form channels to the
        /// guestbook list and single-page channels to the channel editor, each with ?id= appended.
        /// In the channel section every channel links to the editor, and all other cases return an
        /// empty URL. For example, type content with a form channel of id 5 gives
        /// k_guestbook/List.aspx?id=5.
        /// </summary>
        private string getnodeurl(string channeltype, string id)
        {
            switch (type)
            {
                case "content":
                    switch (channeltype)
                    {
                        case "内容列表":
                            return "K_article/List.aspx?id=" + id;
                        case "表单提交":
                            return "k_guestbook/List.aspx?id=" + id;
                        case "单页内容":
                            return "K_channel/channel.aspx?id=" + id;
                        default:
                            return "";
                    }

                case "channel":
                    return "K_channel/channel.aspx?id=" + id;
                case "config":
                    return "";
                default:
                    return "";
            }

        }


        /// <summary>
        /// Recursively adds as children all rows whose Parentid equals the node's value. It builds
        /// a fresh view over the whole table each time, so the root filter does not apply, and the
        /// recursion stops at channels that have no children.
        /// </summary>
        private void AddReplies(DataView dv, TreeNode node)
        {
            // Parentid is compared as quoted text against node.Value, which holds the parent's Id
            // as a string.
            dv = new DataView(dv.Table, "Parentid='" + node.Value + "'", "", DataViewRowState.CurrentRows);
            foreach (DataRowView drv in dv)
            {
                TreeNode child = new TreeNode();
                child.Text = drv["Channelname"].ToString();
                child.Value = drv["Id"].ToString();
                child.ImageUrl = getnodeimg(drv["Channeltype"].ToString());
                child.NavigateUrl = getnodeurl(drv["Channeltype"].ToString(), child.Value);
                child.Target = "Solvofen_AdminMain";
                // Children start expanded, while top-level channel nodes start collapsed.
                child.Expanded = true;
              
                node.ChildNodes.Add(child);
                AddReplies(dv, child);
            }
        }
        private DataSet ds
        {
            get { return (DataSet)(ViewState["ds"]); }
            set { ViewState["ds"] = value; }
        }
    }
}
