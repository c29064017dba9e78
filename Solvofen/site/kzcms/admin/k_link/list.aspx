<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>友情链接</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>友情链接</h2>
        <p><a href="modify.aspx?ID=0">添加链接</a> <button type="button" id="dellist">删除所选</button> <span id="msg"></span></p>
        <table class="list">
            <thead><tr><th><input type="checkbox" id="all" /></th><th>ID</th><th>网站名</th><th>网址</th><th>Logo</th><th>排序</th><th>状态</th><th>首页显示</th><th>操作</th></tr></thead>
            <tbody id="list"></tbody>
        </table>
        <div class="pager" id="pager"></div>
    </div>
    <script>
        var Pagesize = 10, Pageindex = 1;
        function load(page) {
            Pageindex = page || 1;
            Admin.post('Link.ashx?Act=GetPageList', { Pageindex: Pageindex, Pagesize: Pagesize }, function (r) {
                if (!r.List) return Admin.msg(r);
                $('#list').html($.map(r.List, function (l) {
                    return '<tr><td><input type="checkbox" value="' + l.ID + '" /></td><td>' + l.ID + '</td><td>' + Admin.html(l.Name) + '</td><td><a href="' + Admin.html(l.Url) + '" target="_blank">'
                        + Admin.html(l.Url) + '</a></td><td>' + Admin.html(l.Logo) + '</td><td>' + l.Sortid + '</td><td>' + (l.State == 1 ? '正常' : '停用') + '</td><td>' + (l.ShowDefault == 1 ? '是' : '否')
                        + '</td><td><a href="modify.aspx?ID=' + l.ID + '">修改</a></td></tr>';
                }).join(''));
                Admin.pager('#pager', parseInt(r.AllCount), Pageindex, Pagesize, load);
            });
        }
        $('#all').on('click', function () { $('#list input:checkbox').prop('checked', this.checked); });
        $('#dellist').on('click', function () {
            var ids = $('#list input:checked').map(function () { return this.value + ','; }).get().join('');
            if (!ids || !confirm('确定删除所选链接？')) return;
            Admin.post('Link.ashx?Act=DelList', { IDList: ids }, function (r) { Admin.msg(r); load(Pageindex); });
        });
        load(1);
    </script>
</body>
</html>
