<%@ Page Language="C#" Inherits="Web.admin.k_article.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改文章</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
    <script src="/kzcms/admin/k_article/article.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="内容" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>修改文章</h2>
        <form id="article">
            <table class="form">
                <tr><th>标题</th><td><input name="Title" size="60" /></td></tr>
                <tr><th>栏目</th><td><select name="ChannelID"></select></td></tr>
                <tr><th>状态</th><td><label><input type="radio" name="State" value="0" checked="checked" />发布</label>
                    <label><input type="radio" name="State" value="1" />待审核</label>
                    <label><input type="radio" name="State" value="2" />定时发布</label> 于 <input name="Tasktime" size="20" placeholder="yyyy-MM-dd HH:mm:ss" />
                    <label><input type="checkbox" name="IsTop" />置顶</label></td></tr>
                <tr><th>内容</th><td><textarea name="Content" cols="80" rows="12"></textarea></td></tr>
                <tr><th>摘要</th><td><textarea name="Summary" cols="80" rows="3"></textarea> 为空时取内容前200字</td></tr>
                <tr><th>图片</th><td><input name="Img" size="40" /></td></tr>
                <tr><th>自定义Url</th><td><input name="Filename" /> 字母、数字、_、-</td></tr>
                <tr><th>外部链接</th><td><input name="Url" size="40" /></td></tr>
                <tr><th>来源</th><td><input name="FromWhere" /> 网址 <input name="FromUrl" size="30" /></td></tr>
                <tr><th>内容模版</th><td><input name="PageTheme" /> 为空时用栏目的内容模版</td></tr>
                <tr><th>SEO标题</th><td><input name="SeoTitle" size="40" /></td></tr>
                <tr><th>SEO关键字</th><td><input name="SeoKeywords" size="40" /></td></tr>
                <tr><th>SEO描述</th><td><textarea name="SeoDescription" cols="40" rows="3"></textarea></td></tr>
                <tr><th>点击/顶/踩</th><td><input name="Clicks" value="0" size="4" /> <input name="Digg" value="0" size="4" /> <input name="Bury" value="0" size="4" /></td></tr>
                <tbody id="attributes"></tbody>
                <tr><th>附件</th><td><ul id="attach"></ul>
                    地址 <input id="FileUrl" size="30" placeholder="/kzcms/upload/a.jpg" /> 说明 <input id="FileRemark" /> <button type="button" id="addattach">添加附件</button></td></tr>
                <tr><th></th><td><button type="submit">保存</button> <span id="msg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>ArticleForm(<%= ArticleID %>, <%= ChannelID %>, <%= ModelID %>);</script>
</body>
</html>
