namespace Solvofen.Web.admin.k_admin
{
    public partial class Modify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.TextBox TextBox3;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox3;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox4;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox5;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox6;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox7;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox8;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox9;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox10;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
