<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>栏目管理</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="栏目" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>栏目管理</h2>
        <p><a href="add.aspx">添加栏目</a> <span id="msg"></span></p>
        <table class="list">
            <thead><tr><th>ID</th><th>栏目名</th><th>英文简写</th><th>排序</th><th>操作</th></tr></thead>
            <tbody id="list"></tbody>
        </table>
    </div>
    <script>
        function load() {
            Admin.post('Channel.ashx?Act=GetListOrder', { Parentid: 0 }, function (list) {
                if (!$.isArray(list)) return Admin.msg(list);
                $('#list').html($.map(list, function (c) {
                    return '<tr><td>' + c.ID + '</td><td>' + new Array(c.Depth).join('　　') + Admin.html(c.Name) + '</td><td>' + Admin.html(c.Filename)
                        + '</td><td>' + c.Sortid + '</td><td><a href="modify.aspx?ChannelID=' + c.ID + '">修改</a> <a href="../k_article/list.aspx?channelid=' + c.ID
                        + '">内容</a> <a href="../k_article/add.aspx?ChannelID=' + c.ID + '">添加文章</a> <a href="javascript:;" class="del" data-id="' + c.ID + '">删除</a></td></tr>';
                }).join(''));
            });
        }
        $('#list').on('click', 'a.del', function () {
            if (!confirm('确定删除该栏目？')) return;
            Admin.post('Channel.ashx?Act=Del', { ID: $(this).data('id') }, function (r) { Admin.msg(r); load(); });
        });
        load();
    </script>
</body>
</html>
