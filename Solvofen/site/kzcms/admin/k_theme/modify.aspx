<%@ Page Language="C#" Inherits="Web.admin.k_theme.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>编辑模版</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>编辑模版：<%: MyTheme %> <%: Filepath %></h2>
        <table class="form">
            <tr><th>模版文件</th><td><ul id="htmllist"></ul></td></tr>
            <tr><th>样式文件</th><td><ul id="csslist"></ul></td></tr>
        </table>
        <form id="file" style="display:none">
            <p><textarea name="FileInfo" cols="120" rows="30"></textarea></p>
            <p><button type="submit">保存</button> <span id="msg"></span></p>
        </form>
    </div>
    <script>
        var Theme = <%= HttpUtility.JavaScriptStringEncode(MyTheme, true) %>, Filepath = <%= HttpUtility.JavaScriptStringEncode(Filepath, true) %>, f = $('#file')[0];
        // 列表是处理程序拼好的链接（Modify.aspx?theme=..&filepath=..）；没有指定文件时只列出文件
        Admin.post('Theme.ashx?Act=GetFileList', Admin.esc({ Theme: Theme, Filepath: Filepath }), function (r) {
            if (r.S == '0') return Admin.msg(r);
            $('#htmllist').html(r.HtmlList);
            $('#csslist').html(r.CssList);
            if (Filepath) {
                f.FileInfo.value = unescape(r.FileInfo);
                $(f).show();
            }
        });
        $(f).on('submit', function () {
            Admin.post('Theme.ashx?Act=UpdateFileInfo', Admin.esc({ Theme: Theme, Filepath: Filepath, FileInfo: f.FileInfo.value }), Admin.msg);
            return false;
        });
    </script>
</body>
</html>
