<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>模版管理</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>模版管理</h2>
        <p>模版在 /kzcms/themes/ 下，每个文件夹一个（含 theme.xml 与预览图 theme.jpg）。 <span id="msg"></span></p>
        <div id="list"></div>
    </div>
    <script>
        function load() {
            Admin.post('Theme.ashx?Act=GetList', {}, function (list) {
                if (!$.isArray(list)) return Admin.msg(list);
                // Themename 中有处理程序加上的“当前使用”标记（HTML）
                $('#list').html($.map(list, function (t) {
                    return '<div class="theme"><img src="' + Admin.html(t.Img) + '" alt="" /><p><strong>' + t.Themename + '</strong></p><p>作者：' + Admin.html(t.Author) + ' 版本：' + Admin.html(t.Version)
                        + ' 类型：' + Admin.html(t.Themetype) + ' 发布：' + Admin.html(t.Pubdate) + '</p><p data-dir="' + Admin.html(t.Dir) + '"><a href="javascript:;" class="use">使用</a> <a href="modify.aspx?Theme='
                        + escape(t.Dir) + '">编辑</a> <a href="javascript:;" class="download">下载</a> <a href="javascript:;" class="del">删除</a></p></div>';
                }).join(''));
            });
        }
        function dir(a) { return { Theme: escape($(a).parent().data('dir')) }; }
        $('#list').on('click', 'a.use', function () {
            Admin.post('Config.ashx?Act=UpdateTheme', dir(this), function (r) { Admin.msg(r); load(); });
        }).on('click', 'a.download', function () {
            // 成功时回复的是 zip 文件的地址（不是 JSON）
            Admin.post('Theme.ashx?Act=DownloadTheme', dir(this), function (r) {
                if (r.S == '0' && r.Msg.charAt(0) == '/') location.href = r.Msg; else Admin.msg(r);
            });
        }).on('click', 'a.del', function () {
            if (!confirm('确定删除该模版的所有文件？')) return;
            Admin.post('Theme.ashx?Act=Del', dir(this), function (r) { Admin.msg(r); load(); });
        });
        load();
    </script>
</body>
</html>
