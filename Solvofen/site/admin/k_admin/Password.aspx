<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_admin.Password" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改密码</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <table class="form">
            <tr><th>帐号：</th><td><asp:Label ID="Label1" runat="server" /></td></tr>
            <tr><th>昵称：</th><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><th>原密码：</th><td><asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></td></tr>
            <tr><th>新密码：</th><td><asp:TextBox ID="TextBox3" runat="server" TextMode="Password" /></td></tr>
            <tr><th>确认新密码：</th><td><asp:TextBox ID="TextBox4" runat="server" TextMode="Password" /></td></tr>
            <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
