<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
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
        <h2>后台用户</h2>
        <p><a href="modify.aspx?ID=0">添加用户</a> <span id="msg"></span></p>
        <table class="list">
            <thead><tr><th>ID</th><th>帐号</th><th>昵称</th><th>权限</th><th>最近登录</th><th>备注</th><th>操作</th></tr></thead>
            <tbody id="list"></tbody>
        </table>
    </div>
    <script>
        // 只有超级管理员能取到列表，其他人得到“没有权限访问”
        Admin.post('User.ashx?Act=GetList', {}, function (list) {
            if (!$.isArray(list)) return Admin.msg(list);
            $('#list').html($.map(list, function (u) {
                return '<tr><td>' + u.ID + '</td><td>' + Admin.html(u.UserName) + '</td><td>' + Admin.html(u.NickName) + '</td><td>'
                    + (u.Superadmin ? '超级管理员' : (u.Grade >= 2 ? '高级管理员' : '普通管理员') + '（' + u.Grade + '）') + '</td><td>' + u.Lasttime + ' ' + Admin.html(u.Lastip)
                    + '</td><td>' + Admin.html(u.Remark) + '</td><td><a href="modify.aspx?ID=' + u.ID + '">修改</a></td></tr>';
            }).join(''));
        });
    </script>
</body>
</html>
