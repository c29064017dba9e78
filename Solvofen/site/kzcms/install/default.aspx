<%@ Page Language="C#" Inherits="Solvofen.Web.kzcms.install.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>安装</title>
</head>
<body>
    <form id="form1" runat="server">
    <h1><asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" /> 安装</h1>
    <h2>文件权限检测</h2>
    <ul id="writeable"></ul>
    <h2>数据库（MariaDB）</h2>
    <p>服务器：<asp:TextBox ID="TextBox1" runat="server" /></p>
    <p>数据库名：<asp:TextBox ID="TextBox2" runat="server" /></p>
    <p>用户名：<asp:TextBox ID="TextBox3" runat="server" /></p>
    <p>密码：<asp:TextBox ID="TextBox4" runat="server" TextMode="Password" /></p>
    <p><asp:Label ID="Label8" runat="server" ForeColor="Red" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="安装" OnClick="Button1_Click" /></p>
    </form>
    <script>
        // The wizard installs only after these six paths have passed CheckWriteable.ashx.
        ["/kzcms/themes", "/kzcms/html", "/kzcms/upload", "web.config", "baidusitemap.xml", "googlesitemap.xml"].forEach(function (file) {
            var li = document.createElement("li"), xhr = new XMLHttpRequest();
            document.getElementById("writeable").appendChild(li);
            xhr.onload = function () { li.innerHTML = file + " " + xhr.responseText; };
            xhr.open("GET", "CheckWriteable.ashx?file=" + encodeURIComponent(file));
            xhr.send();
        });
    </script>
</body>
</html>
