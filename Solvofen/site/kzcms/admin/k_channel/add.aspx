<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加栏目</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
    <script src="/kzcms/admin/k_channel/channel.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="栏目" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>添加栏目</h2>
        <form id="channel">
            <table class="form">
                <tr><th>栏目名</th><td><input name="Channelname" /></td></tr>
                <tr><th>英文简写</th><td><input name="Filename" /> 字母、数字、_、-，不能为 search</td></tr>
                <tr><th>父栏目</th><td><select name="Parentid"><option value="0">（顶级栏目）</option></select></td></tr>
                <tr><th>模型</th><td><select name="Modelid"></select></td></tr>
                <tr><th>排序</th><td><input name="Sortid" value="0" size="4" /></td></tr>
                <tr><th>显示</th><td><label><input type="checkbox" name="Showintop" checked="checked" />顶部导航</label> <label><input type="checkbox" name="Showinbottom" />底部导航</label></td></tr>
                <tr><th>外部链接</th><td><input name="Url" size="40" /> 打开方式 <input name="Target" size="8" /></td></tr>
                <tr><th>列表模版</th><td><input name="ListTheme" value="list.html" /> 主题中的模版文件</td></tr>
                <tr><th>内容模版</th><td><input name="PageTheme" value="article.html" /> 主题中的模版文件</td></tr>
                <tr><th>SEO标题</th><td><input name="SeoTitle" size="40" /></td></tr>
                <tr><th>SEO关键字</th><td><input name="SeoKeywords" size="40" /></td></tr>
                <tr><th>SEO描述</th><td><textarea name="SeoDescription" cols="40" rows="3"></textarea></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="msg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>ChannelForm(0);</script>
</body>
</html>
