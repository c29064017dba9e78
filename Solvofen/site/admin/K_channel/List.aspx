<%@ Page Language="C#" Inherits="Solvofen.Web.admin.K_channel.List" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>栏目列表</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <table class="list">
            <tr><th>栏目名称</th><th>栏目类型</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound" OnItemCommand="Repeater1_ItemCommand">
                <ItemTemplate>
                    <tr>
                        <td><asp:Literal ID="LitFirst" runat="server" /><asp:HiddenField ID="txtDepth" runat="server" Value='<%# Eval("Depth") %>' /><asp:HiddenField ID="txtClassId" runat="server" Value='<%# Eval("Id") %>' /><a href='channel.aspx?id=<%# Eval("Id") %>'><%# Eval("Channelname") %></a></td>
                        <td><%# Eval("Channeltype") %></td>
                        <td><a href='channel.aspx?id=<%# Eval("Id") %>'>修改</a>
                            <asp:LinkButton ID="LinkButtonDelete" runat="server" CommandName="delete" Text="删除" OnClientClick="return confirm('确定删除这个栏目吗？');" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
