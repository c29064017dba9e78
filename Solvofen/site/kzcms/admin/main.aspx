<%@ Page Language="C#" Inherits="Web.admin.Main" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>后台首页</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>欢迎使用 <%= Solvofen.Common.Config.Systemname %> <%= Solvofen.Common.Config.Version %></h2>
        <% if (Solvofen.Common.Config.SystemMsg != "") { %>
        <div class="systemmsg"><%= Solvofen.Common.Config.SystemMsg %></div>
        <% } %>
        <p><a href="/kzcms/admin/k_channel/list.aspx">栏目管理</a></p>
    </div>
</body>
</html>
