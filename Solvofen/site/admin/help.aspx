<%@ Page Language="C#" Inherits="Solvofen.Web.admin.help" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>使用帮助</title>
    <link rel="stylesheet" href="css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <div id="content" runat="server" visible="false">
            <h3>内容管理</h3>
            <p>左侧列出全部栏目。点击“内容列表”栏目管理其中的文章（添加、修改、置顶、推荐、删除、转移到其他栏目），点击“表单提交”栏目查看和回复留言，点击“单页内容”栏目修改其内容。</p>
        </div>
        <div id="channel" runat="server" visible="false">
            <h3>栏目管理</h3>
            <p>左侧列出全部栏目，点击栏目修改其设置：内容列表设置分页大小，单页内容设置内容与SEO信息，其他栏目设置链接地址与打开方式。</p>
        </div>
        <div id="setup" runat="server" visible="false">
            <h3>网站设置</h3>
            <p>设置网站名称、网址、备案号、SEO信息、首页模板、留言与缓存开关；管理后台用户与密码，清除缓存，备份与恢复数据库，生成网站地图。</p>
        </div>
        <div id="template" runat="server" visible="false">
            <h3>模版管理</h3>
            <p>模板位于网站的 themes 目录（样式表在 themes/css），可在线修改或增加 .html 模板与 .css 样式表。</p>
        </div>
        <div id="site" runat="server" visible="false">
            <h3>网站授权管理</h3>
            <p>网站的授权信息。</p>
        </div>
    </form>
</body>
</html>
