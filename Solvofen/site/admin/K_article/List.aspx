<%@ Page Language="C#" Inherits="Solvofen.Web.admin.K_article.List" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>文章列表</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <p><asp:HyperLink ID="HyperLinkArticle" runat="server" Text="添加文章" /></p>
        <table class="list">
            <tr><th>标题</th><th>置顶</th><th>推荐</th><th>添加时间</th><th>点击</th><th>排序</th><th>操作</th></tr>
            <asp:Repeater ID="RepeaterArticle" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound">
                <ItemTemplate>
                    <tr>
                        <td><asp:HiddenField ID="txtArticleId" runat="server" Value='<%# Eval("ID") %>' /><a href='Modify.aspx?id=<%# Eval("ID") %>'><%# Eval("Title") %></a></td>
                        <td><asp:LinkButton ID="LinkButtonTop" runat="server" CommandName="top" Text='<%# Eval("Istop").ToString() == "1" ? "是" : "否" %>' /></td>
                        <td><asp:LinkButton ID="LinkButtonTuijian" runat="server" CommandName="tuijian" Text='<%# Eval("Istuijian").ToString() == "1" ? "是" : "否" %>' /></td>
                        <td><%# Eval("Addtime") %></td>
                        <td><%# Eval("Clicks") %></td>
                        <td><%# Eval("Orderid") %></td>
                        <td><a href='Modify.aspx?id=<%# Eval("ID") %>'>修改</a>
                            <asp:LinkButton ID="LinkButtonDelete" runat="server" CommandName="delete" Text="删除" OnClientClick="return confirm('确定删除这篇文章吗？');" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div id="pagenumArticle" runat="server"></div>
        <p>把本栏目的文章转移到：<asp:DropDownList ID="DropDownList2" runat="server" /> <asp:Button ID="Button1" runat="server" Text="转移" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
