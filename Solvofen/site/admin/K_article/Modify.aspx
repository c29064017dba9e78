<%@ Page Language="C#" Inherits="Solvofen.Web.admin.K_article.Modify" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改文章</title>
    <link rel="stylesheet" href="../css/admin.css" />
</head>
<body>
    <form id="form1" runat="server" class="main">
        <table class="form">
            <tr><th>所属栏目：</th><td><asp:DropDownList ID="DropDownList1" runat="server" /></td></tr>
            <tr><th>标题：</th><td><asp:TextBox ID="TextBox1" runat="server" Width="400" /></td></tr>
            <tr><th>英文简称：</th><td><asp:TextBox ID="TextBox2" runat="server" /><asp:TextBox ID="TextBox9" runat="server" Width="50" />
                <asp:DropDownList ID="DropDownList2" runat="server" onchange="if (this.value != '') document.getElementById('TextBox2').value = this.value" /></td></tr>
            <tr><th>外部链接：</th><td><asp:TextBox ID="TextBox26" runat="server" Width="400" /></td></tr>
            <tr><th>内容：</th><td><CKEditor:CKEditorControl ID="CKEditorControl1" runat="server" Width="600" Height="300" /></td></tr>
            <tr id="Tr3" runat="server" visible="false"><th><asp:Label ID="Label1" runat="server" />：</th><td></td></tr>
            <tr id="Tr4" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox10" runat="server" Width="400" /></td></tr>
            <tr id="Tr5" runat="server" visible="false"><th><asp:Label ID="Label2" runat="server" />：</th><td></td></tr>
            <tr id="Tr6" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox11" runat="server" Width="400" /></td></tr>
            <tr id="Tr7" runat="server" visible="false"><th><asp:Label ID="Label3" runat="server" />：</th><td></td></tr>
            <tr id="Tr8" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox12" runat="server" Width="400" /></td></tr>
            <tr id="Tr9" runat="server" visible="false"><th><asp:Label ID="Label4" runat="server" />：</th><td></td></tr>
            <tr id="Tr10" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox13" runat="server" Width="400" /></td></tr>
            <tr id="Tr11" runat="server" visible="false"><th><asp:Label ID="Label5" runat="server" />：</th><td></td></tr>
            <tr id="Tr12" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox14" runat="server" Width="400" /></td></tr>
            <tr id="Tr13" runat="server" visible="false"><th><asp:Label ID="Label6" runat="server" />：</th><td></td></tr>
            <tr id="Tr14" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox15" runat="server" Width="400" /></td></tr>
            <tr id="Tr15" runat="server" visible="false"><th><asp:Label ID="Label7" runat="server" />：</th><td></td></tr>
            <tr id="Tr16" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox16" runat="server" Width="400" /></td></tr>
            <tr id="Tr17" runat="server" visible="false"><th><asp:Label ID="Label8" runat="server" />：</th><td></td></tr>
            <tr id="Tr18" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox17" runat="server" Width="400" /></td></tr>
            <tr id="Tr19" runat="server" visible="false"><th><asp:Label ID="Label9" runat="server" />：</th><td></td></tr>
            <tr id="Tr20" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox18" runat="server" Width="400" /></td></tr>
            <tr id="Tr21" runat="server" visible="false"><th><asp:Label ID="Label10" runat="server" />：</th><td></td></tr>
            <tr id="Tr22" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox19" runat="server" Width="400" /></td></tr>
            <tr id="Tr23" runat="server" visible="false"><th><asp:Label ID="Label11" runat="server" />：</th><td></td></tr>
            <tr id="Tr24" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox20" runat="server" Width="400" /></td></tr>
            <tr id="Tr25" runat="server" visible="false"><th><asp:Label ID="Label12" runat="server" />：</th><td></td></tr>
            <tr id="Tr26" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox21" runat="server" Width="400" /></td></tr>
            <tr id="Tr27" runat="server" visible="false"><th><asp:Label ID="Label13" runat="server" />：</th><td></td></tr>
            <tr id="Tr28" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox22" runat="server" Width="400" /></td></tr>
            <tr id="Tr29" runat="server" visible="false"><th><asp:Label ID="Label14" runat="server" />：</th><td></td></tr>
            <tr id="Tr30" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox23" runat="server" Width="400" /></td></tr>
            <tr id="Tr31" runat="server" visible="false"><th><asp:Label ID="Label15" runat="server" />：</th><td></td></tr>
            <tr id="Tr32" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox24" runat="server" Width="400" /></td></tr>
            <tr id="Tr33" runat="server" visible="false"><th><asp:Label ID="Label16" runat="server" />：</th><td></td></tr>
            <tr id="Tr34" runat="server" visible="false"><th></th><td><asp:TextBox ID="TextBox25" runat="server" Width="400" /></td></tr>
            <tr><th>图片：</th><td><asp:TextBox ID="TextBox3" runat="server" Width="400" /></td></tr>
            <tr><th>更多图片：</th><td>
                <asp:TextBox ID="picbox0" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox1" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox2" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox3" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox4" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox5" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox6" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox7" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox8" runat="server" Width="400" /><br />
                <asp:TextBox ID="picbox9" runat="server" Width="400" /><br />
            </td></tr>
            <tr><th>排序：</th><td><asp:TextBox ID="TextBox4" runat="server" Width="50" /></td></tr>
            <tr><th>属性：</th><td><asp:CheckBox ID="CheckBox1" runat="server" Text="推荐" /> <asp:CheckBox ID="CheckBox2" runat="server" Text="置顶" /></td></tr>
            <tr><th>SEO标题：</th><td><asp:TextBox ID="TextBox5" runat="server" Width="400" /></td></tr>
            <tr><th>SEO关键词：</th><td><asp:TextBox ID="TextBox6" runat="server" Width="400" /></td></tr>
            <tr><th>SEO描述：</th><td><asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" Width="400" Rows="3" /></td></tr>
            <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
