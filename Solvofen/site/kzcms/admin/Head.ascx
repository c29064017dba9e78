<%@ Control Language="C#" Inherits="Web.admin.Head" %>
<div class="head">
    <a class="logo" href="/kzcms/admin/main.aspx">Solvofen</a>
    <ul class="nav"><%= Menu %></ul>
    <div class="user"><%= Username %>（<%= Purview %>）
        | <a href="/kzcms/admin/main.aspx">后台首页</a>
        | <a href="/kzcms/admin/k_admin/password.aspx">修改密码</a>
        | <a href="/kzcms/admin/logout.aspx">退出</a></div>
</div>
