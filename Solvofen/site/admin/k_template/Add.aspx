<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_template.Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>增加模板</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <table class="form">
            <tr><th>文件名：</th><td><asp:TextBox ID="TextBox1" runat="server" />
                <asp:DropDownList ID="DropDownList1" runat="server">
                    <asp:ListItem Value=".html" Text=".html" />
                    <asp:ListItem Value=".css" Text=".css" />
                </asp:DropDownList></td></tr>
            <tr><th>内容：</th><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Width="700" Rows="25" /></td></tr>
            <tr><th></th><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
