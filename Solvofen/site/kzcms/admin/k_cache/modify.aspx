<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_cache.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>缓存管理</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2>缓存管理</h2>
        <p><button type="button" id="removecache">清除页面缓存</button> 删除 /kzcms/html/ 下的静态缓存</p>
        <p><button type="button" id="updatesitemap">更新网站地图</button> 重写 <a href="/baidusitemap.xml" target="_blank">/baidusitemap.xml</a> 与 <a href="/googlesitemap.xml" target="_blank">/googlesitemap.xml</a></p>
        <p><span id="msg"></span></p>
    </div>
    <script>
        $('#removecache').on('click', function () { Admin.post('Cache.ashx?Act=RemoveCache', {}, Admin.msg); });
        $('#updatesitemap').on('click', function () { Admin.post('Cache.ashx?Act=UpdateSitemap', {}, Admin.msg); });
    </script>
</body>
</html>
