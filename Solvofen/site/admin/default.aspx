<%@ Page Language="C#" Inherits="Solvofen.Web.admin.Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>网站管理系统</title>
    <link rel="stylesheet" href="css/admin.css" />
    <script type="text/javascript">
        // 框架中的页面调用 parent.goto / parent.gotomsg / parent.jsmsg（Solvofen.Web.UI.admin）；
        // 相对地址按调用的页面解析，target 为 "top" 或框架名。
        function frame(target) {
            if (target == "top" || target == "_top") return top;
            return window.frames[target] || window.frames["Solvofen_AdminMain"];
        }
        function goto(url, target) {
            frame(target).location.href = url;
        }
        function gotomsg(msg, url, target) {
            alert(msg);
            goto(url, target);
        }
        function jsmsg(w, h, title, html, url, css) {
            var box = document.getElementById("msgbox");
            box.className = css;
            box.style.width = w + "px";
            box.style.minHeight = h + "px";
            box.style.marginLeft = -(w / 2) + "px";
            document.getElementById("msgtitle").innerHTML = title;
            document.getElementById("msgbody").innerHTML = html;
            box.style.display = "block";
            if (url != "") goto(url, "Solvofen_AdminMain");
        }
        // 顶部菜单：左侧换成该类菜单，右侧显示对应的帮助
        function tab(type, help) {
            window.frames["left"].location.href = "left.aspx?type=" + type;
            if (help != "") goto("help.aspx?type=" + help, "Solvofen_AdminMain");
            return false;
        }
        // 当前位置：右侧页面输出的 Channeltab 变量
        function position() {
            var tab = window.frames["Solvofen_AdminMain"].Channeltab;
            document.getElementById("position").textContent = tab ? tab : "";
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div class="head">
            <span class="user"><asp:Label ID="Label2" runat="server" /> <a href="logout.aspx">退出</a></span>
            <span class="logo">网站管理系统</span>
            <a href="#" onclick="return tab('content', 'content')">内容管理</a>
            <a href="#" onclick="return tab('channel', 'channel')">栏目管理</a>
            <a href="#" onclick="return tab('config', 'setup')">网站设置</a>
            <a href="#" onclick="return tab('img', '')">图片管理</a>
            <a href="#" onclick="return tab('link', '')">友情链接</a>
            <a href="#" onclick="return tab('template', 'template')">模板管理</a>
            <a href="#" onclick="return tab('site', 'site')">网站管理</a>
        </div>
        <div class="position">当前位置：<span id="position"></span></div>
        <div class="frames">
            <iframe name="left" src="left.aspx?type=content" style="width: 200px"></iframe>
            <iframe name="Solvofen_AdminMain" src="Welcome.aspx" onload="position()" style="width: calc(100% - 210px)"></iframe>
        </div>
        <div class="foot"><asp:Label ID="Label1" runat="server" /></div>
        <div id="msgbox"><div class="title"><a onclick="this.parentNode.parentNode.style.display='none'">关闭</a><span id="msgtitle"></span></div><div class="body" id="msgbody"></div></div>
    </form>
</body>
</html>
