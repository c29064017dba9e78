<%@ Page Language="C#" Inherits="Solvofen.Web.admin.Welcome" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>欢迎</title>
    <link rel="stylesheet" href="css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <h3>欢迎使用网站管理系统</h3>
        <table class="list">
            <tr><th>操作系统</th><td><asp:Label ID="lbOperat" runat="server" /></td></tr>
            <tr><th>IIS 版本</th><td><asp:Label ID="lbIISVer" runat="server" /></td></tr>
            <tr><th>.NET 版本</th><td><asp:Label ID="lbAspnetVer" runat="server" /></td></tr>
            <tr><th>内存</th><td><asp:Label ID="lbMemory" runat="server" /></td></tr>
        </table>
    </form>
</body>
</html>
