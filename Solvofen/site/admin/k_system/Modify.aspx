<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_system.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>缓存管理</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <p>清除模板缓存（/CaChe/）：<asp:Button ID="Button1" runat="server" Text="清除" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
