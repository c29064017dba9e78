<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_template.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>模板管理</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <table class="form">
            <tr><td style="vertical-align: top; width: 200px">
                模板：<ul><asp:Label ID="Label2" runat="server" /></ul>
                样式表：<ul><asp:Label ID="Label3" runat="server" /></ul></td>
                <td style="vertical-align: top"><asp:Label ID="Label4" runat="server" /><br />
                <asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Width="700" Rows="25" /><br />
                <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
