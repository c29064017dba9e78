<%@ Page Language="C#" Inherits="Web.admin.k_model.modify" %>
<%@ Register Src="~/kzcms/admin/Head.ascx" TagPrefix="uc" TagName="Head" %>
<%@ Register Src="~/kzcms/admin/mainmenu.ascx" TagPrefix="uc" TagName="Menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>模型</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <link rel="stylesheet" href="/node_modules/@ztree/ztree_v3/css/zTreeStyle/zTreeStyle.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <uc:Head ID="Head" runat="server" MenuType="站点" />
    <uc:Menu ID="Menu" runat="server" />
    <div class="main">
        <h2><%= ModelID > 0 ? "修改模型" : "添加模型" %></h2>
        <form id="model">
            <table class="form">
                <tr><th>模型名</th><td><input name="Modelname" /> 汉字、字母、数字</td></tr>
                <tr><th>类型</th><td><select name="ModelType"><option>文章</option><option>产品</option><option>表单</option></select></td></tr>
                <tr><th>排序</th><td><input name="Sortid" value="1" size="4" /> 大于0</td></tr>
                <tr><th>说明</th><td><textarea name="Remark" cols="40" rows="3"></textarea></td></tr>
            </table>
            <h3>扩展属性</h3>
            <table class="list">
                <thead><tr><th>属性名</th><th>说明</th><th>排序</th><th>操作</th></tr></thead>
                <tbody id="attributes"></tbody>
            </table>
            <p><button type="button" id="addrow">添加属性</button></p>
            <p><button type="submit">保存</button> <span id="msg"></span></p>
        </form>
    </div>
    <script>
        var ModelID = <%= ModelID %>, f = $('#model')[0];
        // 一行扩展属性；a 为已有属性（修改模型时）
        function row(a) {
            var tr = $('<tr><td><input class="name" /></td><td><input class="remark" size="40" /></td><td><input class="sortid" size="4" value="1" /></td><td></td></tr>');
            if (a) {
                tr.find('.name').val(a.Name).end().find('.remark').val(a.Remark || '').end().find('.sortid').val(a.Sortid);
                tr.find('td:last').html('<a href="javascript:;" class="save">保存</a> <a href="javascript:;" class="del">删除</a>');
                tr.data('id', a.ID);
            } else if (ModelID > 0) {
                tr.find('td:last').html('<a href="javascript:;" class="add">添加</a>');
            } else {
                tr.find('.sortid').remove();
            }
            $('#attributes').append(tr);
        }
        function load() {
            Admin.post('k_model.ashx?Act=Get', { ModelID: ModelID }, function (m) {
                if (!m.ID || m.ID == '0') return Admin.msg({ S: '0', Msg: m.Msg || '模型不存在' });
                f.Modelname.value = m.Name;
                f.ModelType.value = m.Type;
                f.ModelType.disabled = true;
                f.Sortid.value = m.Sortid;
                f.Remark.value = m.Remark || '';
                f.Remark.disabled = m.IsBase;
                $('#attributes').empty();
                $.each(m.AttributeList || [], function (i, a) { row(a); });
            });
        }
        // 已有模型的扩展属性经 Attribute.ashx 逐条增改删；成功时回复的 Msg 是属性的ID
        function saved(r) { Admin.msg(r.S == '1' ? { S: '1', Msg: '保存成功' } : r); }
        function attribute(tr) {
            return Admin.esc({ AttributeName: tr.find('.name').val(), AttributeRemark: tr.find('.remark').val() });
        }
        $('#attributes').on('click', 'a.add', function () {
            var tr = $(this).closest('tr');
            Admin.post('Attribute.ashx?Act=Add', $.extend(attribute(tr), { ModelID: ModelID, AttributeSortid: tr.find('.sortid').val() }), function (r) { saved(r); if (r.S == '1') load(); });
        }).on('click', 'a.save', function () {
            var tr = $(this).closest('tr');
            Admin.post('Attribute.ashx?Act=Update', $.extend(attribute(tr), { AttributeID: tr.data('id'), AttributeSortid: tr.find('.sortid').val() }), saved);
        }).on('click', 'a.del', function () {
            if (!confirm('删除属性会同时删除文章中该属性的值，确定删除？')) return;
            Admin.post('Attribute.ashx?Act=Del', { ID: $(this).closest('tr').data('id') }, function (r) { Admin.msg(r); if (r.S == '1') load(); });
        });
        $('#addrow').on('click', function () { row(); });
        $(f).on('submit', function () {
            if (ModelID > 0) {
                Admin.post('k_model.ashx?Act=Update', $.extend(Admin.esc({ Modelname: f.Modelname.value, Remark: f.Remark.value }), { ModelID: ModelID, Sortid: f.Sortid.value }), Admin.msg);
            } else {
                // Add 按表单项总数减 6 来数属性：表单中正好是下面 6 项加上每行的 AttributeList[i][Name]、[Remark]（Remark 不做 escape）
                var attrs = $('#attributes tr').map(function () {
                    var name = $(this).find('.name').val();
                    return name ? Admin.esc({ Name: name, Remark: $(this).find('.remark').val() }) : null;
                }).get();
                Admin.post('k_model.ashx', { Act: 'Add', ModelID: 0, Sortid: f.Sortid.value, Modelname: escape(f.Modelname.value), ModelType: f.ModelType.value, Remark: f.Remark.value, AttributeList: attrs }, function (r) {
                    Admin.msg(r);
                    if (r.S == '1') location.href = 'modify.aspx?ID=' + r.Msg;
                });
            }
            return false;
        });
        if (ModelID > 0) load(); else row();
    </script>
</body>
</html>
