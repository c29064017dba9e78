/*
 * Manages database backups under /App_Data/: the first request lists the .bak files found there in
 * DropDownList1, and three buttons restore the selected file, delete it, or create a new backup.
 * Each button first requires CheckSuperadmin and then reports through ShowSuccess or ShowError,
 * with Modify.aspx passed as the page to return to.
 */
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.Web.UI;
using System;
using System.IO;

namespace Solvofen.Web.admin.k_data
{
    public partial class Modify : UI.admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FileHelper fileHelper = new FileHelper();
                fileHelper.GetFileNameList("/App_Data/", "bak", DropDownList1);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!CheckSuperadmin())
            {
                ShowError("你没有权限操作");
                return;
            }

            DataHelper datahelper = new DataHelper();
            string FileName = DropDownList1.SelectedValue.Trim();
            // RecoverUp returns the message that ShowSuccess displays, so DataHelper decides how
            // the outcome of the restore is worded.
            ShowSuccess(datahelper.RecoverUp(FileName), "Modify.aspx");
            
            
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            if (!CheckSuperadmin())
            {
                ShowError("你没有权限操作");
                return;
            }

            try
            {
                string FileName = DropDownList1.SelectedValue.Trim();
                // The selected name is joined to /App_Data/ and mapped to a disk path; any
                // exception from mapping or deleting is reported as a delete failure.
                File.Delete(Server.MapPath("/App_Data/" + FileName));
                ShowSuccess("删除成功", "Modify.aspx");
            }
            catch (Exception)
            {

                ShowError("删除失败", "Modify.aspx");
            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            if (!CheckSuperadmin())
            {
                ShowError("你没有权限操作");
                return;
            }

            DataHelper datahelper = new DataHelper();
            ShowSuccess(datahelper.BackUp(), "Modify.aspx");
        }
    }
}
