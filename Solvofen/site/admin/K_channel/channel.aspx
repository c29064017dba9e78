<%@ Page Language="C#" Inherits="Solvofen.Web.admin.K_channel.channel" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改栏目</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <table id="SingePage" runat="server" class="form">
            <tr id="TrPagesize1" runat="server"><th>分页大小：</th><td></td></tr>
            <tr id="TrPagesize2" runat="server"><th></th><td><asp:TextBox ID="TextBox2" runat="server" Width="50" /></td></tr>
            <tr id="TrLink1" runat="server"><th>链接地址：</th><td></td></tr>
            <tr id="TrLink2" runat="server"><th></th><td><asp:TextBox ID="TextBox3" runat="server" Width="400" /></td></tr>
            <tr id="TrTarget1" runat="server"><th>打开方式：</th><td></td></tr>
            <tr id="TrTarget2" runat="server"><th></th><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="本窗口(_self)" Selected="True" />
                <asp:ListItem Value="1" Text="新窗口(_blank)" />
            </asp:RadioButtonList></td></tr>
            <tr id="TrContent1" runat="server"><th>内容：</th><td></td></tr>
            <tr id="TrContent2" runat="server"><th></th><td><CKEditor:CKEditorControl ID="CKEditorControl1" runat="server" Width="600" Height="300" /></td></tr>
            <tr><th>字段1：</th><td>名称 <asp:TextBox ID="TextBox9" runat="server" /> 值 <asp:TextBox ID="TextBox10" runat="server" /></td></tr>
            <tr><th>字段2：</th><td>名称 <asp:TextBox ID="TextBox11" runat="server" /> 值 <asp:TextBox ID="TextBox12" runat="server" /></td></tr>
            <tr><th>字段3：</th><td>名称 <asp:TextBox ID="TextBox13" runat="server" /> 值 <asp:TextBox ID="TextBox14" runat="server" /></td></tr>
            <tr><th>字段4：</th><td>名称 <asp:TextBox ID="TextBox15" runat="server" /> 值 <asp:TextBox ID="TextBox16" runat="server" /></td></tr>
            <tr><th>字段5：</th><td>名称 <asp:TextBox ID="TextBox17" runat="server" /> 值 <asp:TextBox ID="TextBox18" runat="server" /></td></tr>
            <tr><th>字段6：</th><td>名称 <asp:TextBox ID="TextBox19" runat="server" /> 值 <asp:TextBox ID="TextBox20" runat="server" /></td></tr>
            <tr><th>字段7：</th><td>名称 <asp:TextBox ID="TextBox21" runat="server" /> 值 <asp:TextBox ID="TextBox22" runat="server" /></td></tr>
            <tr><th>字段8：</th><td>名称 <asp:TextBox ID="TextBox23" runat="server" /> 值 <asp:TextBox ID="TextBox24" runat="server" /></td></tr>
            <tr><th>字段9：</th><td>名称 <asp:TextBox ID="TextBox25" runat="server" /> 值 <asp:TextBox ID="TextBox26" runat="server" /></td></tr>
            <tr><th>字段10：</th><td>名称 <asp:TextBox ID="TextBox27" runat="server" /> 值 <asp:TextBox ID="TextBox28" runat="server" /></td></tr>
            <tr><th>字段11：</th><td>名称 <asp:TextBox ID="TextBox29" runat="server" /> 值 <asp:TextBox ID="TextBox30" runat="server" /></td></tr>
            <tr><th>字段12：</th><td>名称 <asp:TextBox ID="TextBox31" runat="server" /> 值 <asp:TextBox ID="TextBox32" runat="server" /></td></tr>
            <tr><th>字段13：</th><td>名称 <asp:TextBox ID="TextBox33" runat="server" /> 值 <asp:TextBox ID="TextBox34" runat="server" /></td></tr>
            <tr><th>字段14：</th><td>名称 <asp:TextBox ID="TextBox35" runat="server" /> 值 <asp:TextBox ID="TextBox36" runat="server" /></td></tr>
            <tr><th>字段15：</th><td>名称 <asp:TextBox ID="TextBox37" runat="server" /> 值 <asp:TextBox ID="TextBox38" runat="server" /></td></tr>
            <tr><th>字段16：</th><td>名称 <asp:TextBox ID="TextBox39" runat="server" /> 值 <asp:TextBox ID="TextBox40" runat="server" /></td></tr>
            <tr id="TrTitle1" runat="server" visible="false"><th>SEO标题：</th><td></td></tr>
            <tr id="TrTitle2" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox5" runat="server" Width="400" /></td></tr>
            <tr id="TrKeywords1" runat="server" visible="false"><th>SEO关键词：</th><td></td></tr>
            <tr id="TrKeywords2" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox6" runat="server" Width="400" /></td></tr>
            <tr id="TrDescription1" runat="server" visible="false"><th>SEO描述：</th><td></td></tr>
            <tr id="TrDescription2" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" Width="400" Rows="3" /></td></tr>
            <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
