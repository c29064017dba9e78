<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>模型管理</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>模型管理</h2>
        <p><a href="modify.aspx?ID=0">添加模型</a> <button type="button" id="dellist">删除所选</button> <span id="msg"></span></p>
        <table class="list">
            <thead><tr><th><input type="checkbox" id="all" /></th><th>ID</th><th>模型名</th><th>类型</th><th>排序</th><th>系统模型</th><th>状态</th><th>说明</th><th>操作</th></tr></thead>
            <tbody id="list"></tbody>
        </table>
    </div>
    <script>
        function load() {
            Admin.post('k_model.ashx?Act=GetList', {}, function (list) {
                if (!$.isArray(list)) return Admin.msg(list);
                $('#list').html($.map(list, function (m) {
                    return '<tr><td><input type="checkbox" value="' + m.ID + '" /></td><td>' + m.ID + '</td><td>' + Admin.html(m.Name) + '</td><td>' + Admin.html(m.Type) + '</td><td>' + m.Sortid
                        + '</td><td>' + (m.IsBase ? '是' : '否') + '</td><td>' + (m.State == 1 ? '可用' : '禁用') + '</td><td>' + Admin.html(m.Remark) + '</td><td><a href="modify.aspx?ID=' + m.ID
                        + '">修改</a> <a href="javascript:;" class="state" data-id="' + m.ID + '" data-state="' + (m.State == 1 ? 0 : 1) + '">' + (m.State == 1 ? '禁用' : '启用') + '</a></td></tr>';
                }).join(''));
            });
        }
        $('#all').on('click', function () { $('#list input:checkbox').prop('checked', this.checked); });
        $('#list').on('click', 'a.state', function () {
            Admin.post('k_model.ashx?Act=UpdateState', { ModelID: $(this).data('id'), State: $(this).data('state') }, function (r) { Admin.msg(r); load(); });
        });
        $('#dellist').on('click', function () {
            var ids = $('#list input:checked').map(function () { return this.value + ','; }).get().join('');
            if (!ids || !confirm('删除模型会同时删除它的扩展属性和属性值，确定删除所选模型？')) return;
            Admin.post('k_model.ashx?Act=DelList', { IDList: ids }, function (r) { Admin.msg(r); load(); });
        });
        load();
    </script>
</body>
</html>
