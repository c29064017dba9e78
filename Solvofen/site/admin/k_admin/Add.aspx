<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_admin.Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加管理员</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <table class="form">
            <tr><th>帐号：</th><td><asp:TextBox ID="TextBox4" runat="server" /></td></tr>
            <tr><th>昵称：</th><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><th>密码：</th><td><asp:TextBox ID="TextBox3" runat="server" TextMode="Password" /></td></tr>
            <tr><th>确认密码：</th><td><asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></td></tr>
            <tr><th>权限：</th><td>
                <asp:CheckBox ID="CheckBox1" runat="server" Text="添加栏目" />
                <asp:CheckBox ID="CheckBox2" runat="server" Text="修改栏目" />
                <asp:CheckBox ID="CheckBox3" runat="server" Text="删除栏目" /><br />
                <asp:CheckBox ID="CheckBox4" runat="server" Text="添加文章" />
                <asp:CheckBox ID="CheckBox5" runat="server" Text="修改文章" />
                <asp:CheckBox ID="CheckBox6" runat="server" Text="删除文章" /><br />
                <asp:CheckBox ID="CheckBox7" runat="server" Text="添加模板" />
                <asp:CheckBox ID="CheckBox8" runat="server" Text="修改模板" />
                <asp:CheckBox ID="CheckBox9" runat="server" Text="删除模板" /><br />
                <asp:CheckBox ID="CheckBox10" runat="server" Text="修改网站设置" /></td></tr>
            <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
