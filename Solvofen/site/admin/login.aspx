<%@ Page Language="C#" Inherits="Solvofen.Web.admin.Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>网站管理系统 - 登录</title>
    <link rel="stylesheet" href="css/admin.css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="login">
            <tr><th colspan="2">网站管理系统</th></tr>
            <tr><td>用户名：</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
            <tr><td>密　码：</td><td><asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></td></tr>
            <tr><td></td><td><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="images/login.gif" AlternateText="登录" OnClick="Button1_Click" />
                <asp:Label ID="Label1" runat="server" CssClass="msg" /></td></tr>
        </table>
    </form>
</body>
</html>
