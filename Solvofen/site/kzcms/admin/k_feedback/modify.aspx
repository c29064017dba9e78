<%@ Page Language="C#" Inherits="Web.admin.k_feedback.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>回复留言</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>回复留言</h2>
        <form id="feedback">
            <table class="form">
                <tr><th>标题</th><td class="Title"></td></tr>
                <tr><th>内容</th><td class="Content"></td></tr>
                <tr><th>姓名</th><td class="Name"></td></tr>
                <tr><th>Email</th><td class="Email"></td></tr>
                <tr><th>QQ</th><td class="QQ"></td></tr>
                <tr><th>电话</th><td class="Tel"></td></tr>
                <tr><th>IP</th><td class="IP"></td></tr>
                <tr><th>留言时间</th><td class="Addtime"></td></tr>
                <tr><th>回复</th><td><textarea name="ReplyContent" cols="60" rows="5"></textarea></td></tr>
                <tr><th>状态</th><td><select name="State"><option value="0">待审核</option><option value="1">已审核</option></select></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="msg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>
        var ID = <%= ID %>, f = $('#feedback')[0];
        Admin.post('Feedback.ashx?Act=Get', { ID: ID }, function (m) {
            if (!m.ID || m.ID == '0') return Admin.msg({ S: '0', Msg: m.Msg });
            $.each(['Title', 'Content', 'Name', 'Email', 'QQ', 'Tel', 'IP', 'Addtime'], function (i, k) { $(f).find('td.' + k).text(m[k] || ''); });
            f.ReplyContent.value = m.ReplyContent || '';
            f.State.value = m.State;
        });
        $(f).on('submit', function () {
            Admin.post('Feedback.ashx?Act=Update', $.extend(Admin.esc({ ReplyContent: f.ReplyContent.value }), { ID: ID, State: f.State.value }), function (r) {
                Admin.msg(r);
                if (r.S == '1') location.href = 'list.aspx';
            });
            return false;
        });
    </script>
</body>
</html>
