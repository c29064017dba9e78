<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_config.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>基本信息设置</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <table class="form">
            <tr><th>网站名称：</th><td><asp:TextBox ID="TextBox1" runat="server" Width="300" /></td></tr>
            <tr><th>网站地址：</th><td><asp:TextBox ID="TextBox8" runat="server" Width="300" /></td></tr>
            <tr><th>备案号：</th><td><asp:TextBox ID="TextBox9" runat="server" Width="300" /></td></tr>
            <tr><th>网站标题：</th><td><asp:TextBox ID="TextBox5" runat="server" Width="400" /></td></tr>
            <tr><th>关键词：</th><td><asp:TextBox ID="TextBox6" runat="server" Width="400" /></td></tr>
            <tr><th>网站描述：</th><td><asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" Width="400" Rows="3" /></td></tr>
            <tr><th>首页模板：</th><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
            <tr><th>伪静态：</th><td><asp:DropDownList ID="DropDownList2" runat="server">
                <asp:ListItem Value="0" Text="不使用" />
                <asp:ListItem Value="1" Text=".aspx" />
                <asp:ListItem Value="2" Text=".html" />
            </asp:DropDownList></td></tr>
            <tr><th>网站表单：</th><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="开启" />
                <asp:ListItem Value="1" Text="关闭" />
            </asp:RadioButtonList></td></tr>
            <tr><th>模板缓存：</th><td><asp:RadioButtonList ID="RadioButtonList2" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="开启" />
                <asp:ListItem Value="1" Text="关闭" />
            </asp:RadioButtonList></td></tr>
            <tr><th>底部统计代码：</th><td><asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Width="400" Rows="4" /></td></tr>
            <tr><th>版权信息：</th><td><asp:TextBox ID="TextBox4" runat="server" TextMode="MultiLine" Width="400" Rows="4" /><br />可用 ${url} ${sitename} ${icp} ${statscript}</td></tr>
            <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
