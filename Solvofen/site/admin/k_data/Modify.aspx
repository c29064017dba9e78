<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_data.Modify" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>数据库管理</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <p>备份文件（App_Data）：<asp:DropDownList ID="DropDownList1" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="恢复" OnClick="Button1_Click" OnClientClick="return confirm('确定用这个备份恢复数据库吗？');" />
            <asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" OnClientClick="return confirm('确定删除这个备份吗？');" /></p>
        <p><asp:Button ID="Button3" runat="server" Text="备份数据库" OnClick="Button3_Click" /></p>
    </form>
</body>
</html>
