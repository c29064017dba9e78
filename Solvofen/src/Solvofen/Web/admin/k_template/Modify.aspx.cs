/*
 * This page edits template files under the site's themes folder, chosen by the filepath query
 * parameter and defaulting to default.html. On first load it lists the top-level files of themes
 * and the .css files of themes/css as links back to this page. It then reads the chosen file as
 * UTF-8 into the text box. Saving needs the modifytemplate permission and overwrites the file with
 * the box's text in UTF-8. Both reading and writing first resolve the full path and require it to
 * lie inside themes and to exist already.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Solvofen.Common;
using Solvofen.Web.UI;

namespace Solvofen.Web.admin.k_template
{
    public class Modify : Solvofen.Web.UI.admin
    {
        protected HtmlForm form1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected TextBox txtContent;
        protected Button btnSave;

        /// <summary>
        /// filepath is relative to themes; stylesheet links carry a "css/" prefix.
        /// </summary>
        protected string filepath = Solvofen.Common.RequestHelper.QueryString("filepath", true);
        protected void Page_Load(object sender, EventArgs e)
        {
            // The default is applied on every request, so the save handler also falls back to
            // default.html.
            if (filepath == "")
            {
                filepath = "default.html";
            }
            if (!IsPostBack)
            {
                BindFile();
            }

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!Solvofen.Web.UI.admin.CheckPurview("modifytemplate"))
            {
                this.ShowError("没有权限");

                return;
            }
            //检测文件路径是否存在，且在模板目录中
            string themesDir = Path.GetFullPath(Server.MapPath("../../themes/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments before the prefix test, so a filepath of "../x"
            // ends up outside themes and is refused. themesDir ends in exactly one separator, so a
            // sibling folder such as themes2 does not pass StartsWith either.
            string path = Path.GetFullPath(Server.MapPath("../../themes/" + filepath));
            if (path.StartsWith(themesDir, StringComparison.OrdinalIgnoreCase) && File.Exists(path))
            {
                // File.Exists limits saving to files that already exist, and FileMode.Create then
                // truncates the file before the new bytes are written.
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    // Encoding.UTF8.GetBytes emits no byte-order mark, so the saved file has none.
                    byte[] bt = System.Text.Encoding.UTF8.GetBytes(txtContent.Text);
                    fs.Write(bt, 0, bt.Length);
                    fs.Close();
                }
                this.ShowSuccess("修改成功");
            }
            else
            {
                this.ShowError("修改失败");
            }
        }
        protected void BindFile()
        {
            // filepath is HTML-encoded because it comes straight from the query string.
            string strfilepath = "文件：(" + HttpUtility.HtmlEncode(filepath) + ")";
            Label4.Text = strfilepath;
            DirectoryInfo info = null;
            string patch = Server.MapPath("../../themes/");
            if (Directory.Exists(patch))
            {
                info = new DirectoryInfo(patch);
                FileInfo[] flies = info.GetFiles();
                foreach (FileInfo file in flies)//绑定模板文件
                {
                    // Label2 and Label3 grow by concatenation and are filled only on first load;
                    // after that they rely on view state.
                    Label2.Text = Label2.Text + "<li style='line-height:200%'><a href='Modify.aspx?filepath=" + file.Name + "'><span class='nonessential'>(" + file.Name + ")</span></a></li>";
                }

            }
            string csspatch = Server.MapPath("../../themes/css/");
            if (Directory.Exists(csspatch))
            {
                info = new DirectoryInfo(csspatch);
                FileInfo[] flies = info.GetFiles();
                foreach (FileInfo file in flies)//绑定css文件
                {
                    // The extension comparison is case-sensitive, so a file named SITE.CSS is not
                    // listed.
                    if (file.Extension == ".css")
                    {
                        Label3.Text = Label3.Text + "<li style='line-height:200%'><a href='Modify.aspx?filepath=css/" + file.Name + "'><span class='nonessential'>(" + file.Name + ")</span></a></li>";
                    }


                }

            }
            //读取文件（只读模板目录中的）
            string themesDir = Path.GetFullPath(patch).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // This is the same containment and existence test as in the save handler. If it fails,
            // the text box stays empty.
            string path = Path.GetFullPath(Server.MapPath("../../themes/" + filepath));
            if (path.StartsWith(themesDir, StringComparison.OrdinalIgnoreCase) && File.Exists(path))
            {
                using (StreamReader str = new StreamReader(path, System.Text.Encoding.UTF8))
                {
                    txtContent.Text = str.ReadToEnd();
                    str.Close();
                }
            }

        }
    }
}
