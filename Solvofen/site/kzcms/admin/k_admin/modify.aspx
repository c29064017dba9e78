<%@ Page Language="C#" Inherits="Web.admin.k_admin.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>后台用户</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2><%= ID > 0 ? "修改用户" : "添加用户" %></h2>
        <form id="user">
            <table class="form">
                <tr><th>帐号</th><td><input name="Username" /></td></tr>
                <tr><th>密码</th><td><input name="Password" type="password" /> <%= ID > 0 ? "不修改请留空" : "" %></td></tr>
                <tr><th>昵称</th><td><input name="NickName" /></td></tr>
                <tr><th>权限等级</th><td><input name="Grade" value="1" size="2" /> 1 普通管理员，2～9 高级管理员（超级管理员的等级不变）</td></tr>
                <tr><th>备注</th><td><textarea name="Remark" cols="40" rows="3"></textarea></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="msg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>
        var ID = <%= ID %>, f = $('#user')[0];
        if (ID > 0) Admin.post('User.ashx?Act=Get', { ID: ID }, function (u) {
            if (!u || !u.ID) return Admin.msg(u && u.S ? u : { S: '0', Msg: '用户不存在' });
            f.Username.value = u.UserName;
            f.NickName.value = u.NickName;
            f.Grade.value = u.Grade;
            f.Remark.value = u.Remark || '';
        });
        $(f).on('submit', function () {
            var data = $.extend(Admin.esc({ Username: f.Username.value, Password: f.Password.value, NickName: f.NickName.value, Remark: f.Remark.value }), { ID: ID, Grade: f.Grade.value });
            Admin.post('User.ashx?Act=' + (ID > 0 ? 'Update' : 'Add'), data, function (r) {
                Admin.msg(r);
                if (r.S == '1') location.href = 'list.aspx';
            });
            return false;
        });
    </script>
</body>
</html>
