<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_admin.List" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理员列表</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <p><a href="Add.aspx">添加管理员</a></p>
        <table class="list">
            <tr><th>帐号</th><th>昵称</th><th>最后登录</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound">
                <ItemTemplate>
                    <tr>
                        <td><asp:HiddenField ID="txtClassId" runat="server" Value='<%# Eval("ID") %>' /><%# Eval("Username") %></td>
                        <td><%# Eval("Nickname") %></td>
                        <td><%# Eval("Lasttime") %></td>
                        <td><a href='Modify.aspx?id=<%# Eval("ID") %>'>修改</a>
                            <asp:LinkButton ID="LinkButtonDelete" runat="server" CommandName="delete" Text="删除" OnClientClick="return confirm('确定删除这个管理员吗？');" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
