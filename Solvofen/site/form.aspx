<%@ Page Language="C#" Inherits="Solvofen.Web.Form" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>留言</title>
</head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
