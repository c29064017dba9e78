/*
 * Creates a new theme file from the form, written as UTF-8: either an .html file in the themes
 * folder or a .css file in its css subfolder. The resolved path must lie inside the themes
 * directory and must not already exist. On success the page moves to the template editor for the
 * new file.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.k_template
{
    public partial class Add : Solvofen.Web.UI.admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!Solvofen.Web.UI.admin.CheckPurview("addtemplate"))
            {
                ShowError("没有权限"); return;
            }
            string name = TextBox1.Text.Trim();
            // Any dropdown value other than .html produces a stylesheet; for example, the name
            // "home" gives home.html or css/home.css.
            string filepath = DropDownList1.SelectedValue == ".html" ? name + ".html" : "css/" + name + ".css";
            if (name == "")
            {
                ShowError("请填写文件名"); return;
            }
            if (txtContent.Text.Trim() == "")
            {
                ShowError("请填写内容"); return;
            }
            string themesDir = Path.GetFullPath(Server.MapPath("../../themes/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string FilePath = Path.GetFullPath(Server.MapPath("../../themes/" + filepath));
            // GetFullPath collapses segments such as "..", so a name like ../x resolves outside
            // themesDir and is rejected.
            if (!FilePath.StartsWith(themesDir, StringComparison.OrdinalIgnoreCase))
            {
                ShowError("文件名不正确"); return;
            }
            if (File.Exists(FilePath))
            {
                ShowError("文件名重复，请使用其他名称"); return;
            }
            using (FileStream FileLoca = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                byte[] Info = System.Text.Encoding.UTF8.GetBytes(txtContent.Text);
                FileLoca.Write(Info, 0, Info.Length);
                FileLoca.Close();
            }
            ShowSuccess("添加成功","Modify.aspx?filepath=" + filepath);

        }
    }
}
