<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>留言管理</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>留言管理</h2>
        <p><button type="button" id="dellist">删除所选</button> <span id="msg"></span></p>
        <table class="list">
            <thead><tr><th><input type="checkbox" id="all" /></th><th>ID</th><th>标题</th><th>姓名</th><th>留言时间</th><th>状态</th><th>回复</th><th>操作</th></tr></thead>
            <tbody id="list"></tbody>
        </table>
        <div class="pager" id="pager"></div>
    </div>
    <script>
        var Pagesize = 10, Pageindex = 1;
        function load(page) {
            Pageindex = page || 1;
            Admin.post('Feedback.ashx?Act=GetPageList', { Pageindex: Pageindex, Pagesize: Pagesize }, function (r) {
                if (!r.List) return Admin.msg(r);
                $('#list').html($.map(r.List, function (m) {
                    return '<tr><td><input type="checkbox" value="' + m.ID + '" /></td><td>' + m.ID + '</td><td><a href="modify.aspx?ID=' + m.ID + '">' + Admin.html(m.Title) + '</a></td><td>'
                        + Admin.html(m.Name) + '</td><td>' + m.Addtime + '</td><td>' + (m.State == 1 ? '已审核' : '待审核') + '</td><td>' + (m.ReplyContent ? '已回复' : '未回复')
                        + '</td><td><a href="modify.aspx?ID=' + m.ID + '">回复</a></td></tr>';
                }).join(''));
                Admin.pager('#pager', parseInt(r.AllCount), Pageindex, Pagesize, load);
            });
        }
        $('#all').on('click', function () { $('#list input:checkbox').prop('checked', this.checked); });
        $('#dellist').on('click', function () {
            var ids = $('#list input:checked').map(function () { return this.value + ','; }).get().join('');
            if (!ids || !confirm('确定删除所选留言？')) return;
            Admin.post('Feedback.ashx?Act=DelList', { IDList: ids }, function (r) { Admin.msg(r); load(Pageindex); });
        });
        load(1);
    </script>
</body>
</html>
