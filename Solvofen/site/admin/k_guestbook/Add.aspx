<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_guestbook.Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>留言</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
    </form>
</body>
</html>
