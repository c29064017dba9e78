<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_guestbook.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>回复留言</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <asp:HiddenField ID="txtClassId" runat="server" />
        <table class="form">
            <tr><th>留言内容：</th><td><asp:Label ID="Label4" runat="server" /><asp:Label ID="Label5" runat="server" /></td></tr>
            <tr><th>留言时间：</th><td><asp:Label ID="Label1" runat="server" /></td></tr>
            <tr><th>回复时间：</th><td><asp:Label ID="Label2" runat="server" /></td></tr>
            <tr><th>状态：</th><td><asp:CheckBox ID="CheckBox1" runat="server" Text="已回复" /></td></tr>
            <tr><th>回复：</th><td><asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" Width="400" Rows="4" /></td></tr>
            <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
