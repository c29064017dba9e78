<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_sitemap.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>网站地图生成</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <p>生成网站地图 /baidu_sitemap.html：<asp:Button ID="Button1" runat="server" Text="生成" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
