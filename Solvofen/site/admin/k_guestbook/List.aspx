<%@ Page Language="C#" Inherits="Solvofen.Web.admin.k_guestbook.List" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>留言列表</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <h3>未回复</h3>
        <table class="list">
            <tr><th>留言内容</th><th>留言时间</th><th>状态</th><th>回复</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound">
                <ItemTemplate>
                    <tr>
                        <td><asp:HiddenField ID="txtClassId1" runat="server" Value='<%# Eval("ID") %>' /><%# Server.HtmlEncode(Convert.ToString(Eval("Content"))) %></td>
                        <td><%# Eval("Posttime") %></td>
                        <td><%# Eval("State").ToString() == "1" ? "已回复" : "未回复" %></td>
                        <td><%# Eval("Reply") %></td>
                        <td><a href='Modify.aspx?id=<%# Eval("ID") %>'>回复</a>
                            <asp:LinkButton ID="LinkButtonDelete" runat="server" CommandName="delete" Text="删除" OnClientClick="return confirm('确定删除这条留言吗？');" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div id="pagenum1" runat="server"></div>
        <h3>全部留言</h3>
        <table class="list">
            <tr><th>留言内容</th><th>留言时间</th><th>状态</th><th>回复</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater2" runat="server" OnItemCommand="Repeater2_ItemCommand" OnItemDataBound="Repeater2_ItemDataBound">
                <ItemTemplate>
                    <tr>
                        <td><asp:HiddenField ID="txtClassId2" runat="server" Value='<%# Eval("ID") %>' /><%# Server.HtmlEncode(Convert.ToString(Eval("Content"))) %></td>
                        <td><%# Eval("Posttime") %></td>
                        <td><%# Eval("State").ToString() == "1" ? "已回复" : "未回复" %></td>
                        <td><%# Eval("Reply") %></td>
                        <td><a href='Modify.aspx?id=<%# Eval("ID") %>'>回复</a>
                            <asp:LinkButton ID="LinkButtonDelete" runat="server" CommandName="delete" Text="删除" OnClientClick="return confirm('确定删除这条留言吗？');" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div id="pagenum2" runat="server"></div>
    </form>
</body>
</html>
