<%@ Page Language="C#" Inherits="Solvofen.Web.kzcms.install.Success" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>安装成功</title>
</head>
<body>
    <form id="form1" runat="server">
    <h1>安装成功</h1>
    <p><a href="/kzcms/admin/">进入后台</a> · <a href="/">访问网站</a></p>
    </form>
</body>
</html>
