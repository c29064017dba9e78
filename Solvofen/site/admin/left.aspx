<%@ Page Language="C#" Inherits="Solvofen.Web.admin.Left" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>菜单</title>
    <link rel="stylesheet" href="css/admin.css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView1" runat="server" NodeIndent="12" />
    </form>
</body>
</html>
