// 栏目表单（add.aspx 与 modify.aspx 共用）：ChannelID 为 0 时添加，否则修改
function ChannelForm(ChannelID) {
    var text = ['Channelname', 'Filename', 'Url', 'Target', 'SeoTitle', 'SeoKeywords', 'SeoDescription', 'ListTheme', 'PageTheme'];
    var f = $('#channel')[0];
    // 父栏目来自 GetListOrder，模型来自 k_model.ashx GetList，然后载入栏目
    Admin.post('Channel.ashx?Act=GetListOrder', { Parentid: 0 }, function (list) {
        if (!$.isArray(list)) return Admin.msg(list);
        $.each(list, function (i, c) {
            $(f.Parentid).append($('<option></option>').val(c.ID).text(new Array(c.Depth).join('　') + c.Name));
        });
        Admin.post('k_model.ashx?Act=GetList', { State: 1 }, function (models) {
            if (!$.isArray(models)) return Admin.msg(models);
            $.each(models, function (i, m) { $(f.Modelid).append($('<option></option>').val(m.ID).text(m.Name)); });
            if (ChannelID > 0) Admin.post('Channel.ashx?Act=Get', { ChannelID: ChannelID }, function (c) {
                if (!c || !c.ID) return Admin.msg({ S: '0', Msg: '栏目不存在' });
                f.Channelname.value = c.Name;
                $.each(text.slice(1), function (i, k) { f[k].value = c[k] || ''; });
                f.Sortid.value = c.Sortid;
                f.Parentid.value = c.Parentid;
                f.Modelid.value = c.DefaultModelid;
                f.Showintop.checked = c.Showintop;
                f.Showinbottom.checked = c.Showinbottom;
            });
        });
    });
    $(f).on('submit', function () {
        var data = {};
        $.each(text, function (i, k) { data[k] = f[k].value; });
        data = Admin.esc(data);
        $.extend(data, {
            ChannelID: ChannelID, Sortid: f.Sortid.value, Parentid: f.Parentid.value, Modelid: f.Modelid.value,
            Showintop: f.Showintop.checked ? 1 : 0, Showinbottom: f.Showinbottom.checked ? 1 : 0
        });
        Admin.post('Channel.ashx?Act=' + (ChannelID > 0 ? 'Update' : 'Add'), data, function (r) {
            Admin.msg(r);
            if (r.S == '1') location.href = 'list.aspx';
        });
        return false;
    });
}
