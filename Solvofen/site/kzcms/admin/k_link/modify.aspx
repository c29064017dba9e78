<%@ Page Language="C#" Inherits="Web.admin.k_link.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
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
        <h2><%= ID > 0 ? "修改链接" : "添加链接" %></h2>
        <form id="link">
            <table class="form">
                <tr><th>网站名</th><td><input name="Name" /></td></tr>
                <tr><th>网址</th><td><input name="Url" size="40" value="http://" /> 以 http:// 开头</td></tr>
                <tr><th>Logo</th><td><input name="Logo" size="40" /> 图片地址，为空时是文字链接</td></tr>
                <tr><th>排序</th><td><input name="Sortid" value="0" size="4" /></td></tr>
                <tr><th>状态</th><td><label><input type="checkbox" name="State" checked="checked" />正常</label> <label><input type="checkbox" name="ShowDefault" checked="checked" />首页显示</label></td></tr>
                <tr><th>说明</th><td><textarea name="Remark" cols="40" rows="3"></textarea></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="msg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>
        var ID = <%= ID %>, f = $('#link')[0], text = ['Name', 'Url', 'Logo', 'Remark'];
        if (ID > 0) Admin.post('Link.ashx?Act=Get', { ID: ID }, function (l) {
            if (!l.ID || l.ID == '0') return Admin.msg({ S: '0', Msg: l.Msg });
            $.each(text, function (i, k) { f[k].value = l[k] || ''; });
            f.Sortid.value = l.Sortid;
            f.State.checked = l.State == 1;
            f.ShowDefault.checked = l.ShowDefault == 1;
        });
        $(f).on('submit', function () {
            var data = {};
            $.each(text, function (i, k) { data[k] = f[k].value; });
            data = $.extend(Admin.esc(data), { ID: ID, Sortid: f.Sortid.value, State: f.State.checked ? 1 : 0, ShowDefault: f.ShowDefault.checked ? 1 : 0 });
            Admin.post('Link.ashx?Act=' + (ID > 0 ? 'Update' : 'Add'), data, function (r) {
                Admin.msg(r);
                if (r.S == '1') location.href = 'list.aspx';
            });
            return false;
        });
    </script>
</body>
</html>
