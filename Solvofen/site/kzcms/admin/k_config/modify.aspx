<%@ Page Language="C#" Inherits="Web.admin.k_config.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>系统设置</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>系统设置</h2>
        <form id="config">
            <table class="form">
                <tr><th>网站名称</th><td><input name="Sitename" size="40" /></td></tr>
                <tr><th>网站地址</th><td><input name="Url" size="40" /> 如 http://www.example.com，网站地图用它</td></tr>
                <tr><th>备案号</th><td><input name="Icp" size="40" /></td></tr>
                <tr><th>SEO标题</th><td><input name="SeoTitle" size="60" /></td></tr>
                <tr><th>SEO关键字</th><td><input name="SeoKeywords" size="60" /></td></tr>
                <tr><th>SEO描述</th><td><textarea name="SeoDescription" cols="60" rows="3"></textarea></td></tr>
                <tr><th>统计代码</th><td><textarea name="StatScript" cols="60" rows="3"></textarea></td></tr>
                <tr><th>版权信息</th><td><textarea name="Copyright" cols="60" rows="3"></textarea> 可用 ${sitename} ${url} ${icp} ${statscript}</td></tr>
                <tr><th>缓存时间</th><td><input name="CacheTime" size="6" /> 分钟，0 为不缓存</td></tr>
                <tr><th>留言</th><td><label><input type="checkbox" name="OpenFeedback" />开启留言</label> <label><input type="checkbox" name="CheckFeedback" />留言需审核</label></td></tr>
                <tr><th>网站地图</th><td>每 <input name="SitemapTime" size="6" /> 分钟更新一次</td></tr>
                <tr><th>验证码</th><td><label><input type="checkbox" name="CodeAdmin" />后台登录</label> <label><input type="checkbox" name="CodeFeedback" />留言</label></td></tr>
                <tr><th>Url重写模式</th><td><select name="RewriteType"><option value="0">自定义</option><option value="1">aspx后缀</option><option value="2">目录式</option></select></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="msg"></span></td></tr>
            </table>
        </form>
        <h2>Url重写规则</h2>
        <form id="rewrite">
            <table class="form">
                <tr><th>栏目</th><td><input name="List" size="40" value="<%: List %>" /> 如 {Channelname} 或 list/{ChannelID}.html</td></tr>
                <tr><th>栏目分页</th><td><input name="ListPage" size="40" value="<%: ListPage %>" /> 须含 {Page}</td></tr>
                <tr><th>文章</th><td><input name="Article" size="40" value="<%: Article %>" /> 如 {Channelname}/{ArticleID}.html</td></tr>
                <tr><th>搜索</th><td><input name="Search" size="40" value="<%: Search %>" /> 须含 {Keyword}</td></tr>
                <tr><th>留言</th><td><input name="Feedback" size="40" value="<%: Feedback %>" /></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="rewritemsg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>
        var f = $('#config')[0];
        var text = ['Sitename', 'Url', 'Icp', 'SeoTitle', 'SeoKeywords', 'SeoDescription', 'StatScript', 'Copyright'];
        var ints = ['CacheTime', 'SitemapTime', 'RewriteType'], checks = ['OpenFeedback', 'CheckFeedback', 'CodeAdmin', 'CodeFeedback'];
        // Config.ashx Get 的每个值都经过 escape()
        Admin.post('Config.ashx?Act=Get', {}, function (c) {
            if (c.S != '1') return Admin.msg(c);
            $.each(text.concat(ints), function (i, k) { f[k].value = unescape(c[k]); });
            $.each(checks, function (i, k) { f[k].checked = unescape(c[k]) == '1'; });
        });
        $(f).on('submit', function () {
            var data = {};
            $.each(text, function (i, k) { data[k] = f[k].value; });
            data = Admin.esc(data);
            $.each(ints, function (i, k) { data[k] = f[k].value; });
            $.each(checks, function (i, k) { data[k] = f[k].checked ? 1 : 0; });
            Admin.post('Config.ashx?Act=Update', data, Admin.msg);
            return false;
        });
        $('#rewrite').on('submit', function () {
            var r = this;
            Admin.post('k_rewrite.ashx?Act=Update', Admin.esc({ List: r.List.value, ListPage: r.ListPage.value, Article: r.Article.value, Search: r.Search.value, Feedback: r.Feedback.value }), function (reply) {
                $('#rewritemsg').attr('class', reply.S == '1' ? 'ok' : 'err').text(reply.Msg);
            });
            return false;
        });
    </script>
</body>
</html>
