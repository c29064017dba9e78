<%@ Page Language="C#" Inherits="Web.admin.k_admin.password" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改密码</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>修改密码</h2>
        <form id="pwd">
            <table class="form">
                <tr><th>帐号</th><td><%= UserName %></td></tr>
                <tr><th>昵称</th><td><%= NickName %></td></tr>
                <tr><th>权限</th><td><%= Auth %></td></tr>
                <tr><th>备注</th><td><%= Remark %></td></tr>
                <tr><th>原密码</th><td><input name="OldPassword" type="password" /></td></tr>
                <tr><th>新密码</th><td><input name="Password" type="password" /></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="msg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>
        $('#pwd').on('submit', function () {
            var f = this;
            Admin.post('k_check.ashx?Act=UpdatePassword', { OldPassword: f.OldPassword.value, Password: f.Password.value }, Admin.msg);
            return false;
        });
    </script>
</body>
</html>
