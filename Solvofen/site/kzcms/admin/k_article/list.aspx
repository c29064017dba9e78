<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>内容管理</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="内容" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>内容管理</h2>
        <form id="search">
            <a id="add" href="add.aspx">添加文章</a>
            <input name="Keyword" /> <button type="submit">搜索</button>
            <button type="button" id="dellist">删除所选</button> <span id="msg"></span>
        </form>
        <table class="list">
            <thead><tr><th><input type="checkbox" id="all" /></th><th>ID</th><th>标题</th><th>状态</th><th>点击</th><th>添加时间</th><th>操作</th></tr></thead>
            <tbody id="list"></tbody>
        </table>
        <div class="pager" id="pager"></div>
    </div>
    <script>
        var ChannelID = parseInt(Admin.query('channelid')) || 0, Pagesize = 10, Pageindex = 1;
        var States = ['已发布', '待审核', '定时发布'];
        $('#add').attr('href', 'add.aspx?ChannelID=' + ChannelID);
        function load(page) {
            Pageindex = page || 1;
            Admin.post('Article.ashx?Act=GetPageList', { ChannelID: ChannelID, Pageindex: Pageindex, Pagesize: Pagesize, Keyword: escape($('#search input[name=Keyword]').val()) }, function (r) {
                if (!r.List) return Admin.msg(r);
                $('#list').html($.map(r.List, function (a) {
                    return '<tr><td><input type="checkbox" value="' + a.ID + '" /></td><td>' + a.ID + '</td><td><a href="modify.aspx?ArticleID=' + a.ID + '">' + Admin.html(a.Title) + '</a>'
                        + (a.IsTop == 1 ? ' [置顶]' : '') + '</td><td>' + (States[a.State] || a.State) + (a.State == 2 ? ' ' + a.Tasktime : '') + '</td><td>' + a.Clicks + '</td><td>' + a.Addtime
                        + '</td><td><a href="modify.aspx?ArticleID=' + a.ID + '">修改</a> <a href="javascript:;" class="top" data-id="' + a.ID + '" data-top="' + (a.IsTop == 1 ? 0 : 1) + '">'
                        + (a.IsTop == 1 ? '取消置顶' : '置顶') + '</a></td></tr>';
                }).join(''));
                Admin.pager('#pager', parseInt(r.AllCount), Pageindex, Pagesize, load);
            });
        }
        $('#search').on('submit', function () { load(1); return false; });
        $('#all').on('click', function () { $('#list input:checkbox').prop('checked', this.checked); });
        $('#list').on('click', 'a.top', function () {
            Admin.post('Article.ashx?Act=Tuijian', { ArticleID: $(this).data('id'), IsTop: $(this).data('top') }, function (r) { Admin.msg(r); load(Pageindex); });
        });
        $('#dellist').on('click', function () {
            var ids = $('#list input:checked').map(function () { return this.value + ','; }).get().join('');
            if (!ids || !confirm('确定删除所选文章？')) return;
            Admin.post('Article.ashx?Act=DelList', { IDList: ids }, function (r) { Admin.msg(r); load(Pageindex); });
        });
        load(1);
    </script>
</body>
</html>
