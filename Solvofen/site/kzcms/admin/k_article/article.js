// 文章表单（add.aspx 与 modify.aspx 共用）：ArticleID 为 0 时添加到 ChannelID 栏目，否则修改
function ArticleForm(ArticleID, ChannelID, ModelID) {
    var text = ['Title', 'Filename', 'Img', 'PageTheme', 'Url', 'FromWhere', 'FromUrl', 'SeoTitle', 'SeoKeywords', 'SeoDescription', 'Summary', 'Content', 'Tasktime'];
    var ints = ['Digg', 'Bury', 'Clicks'];
    var f = $('#article')[0], files = [];

    // 栏目下拉框，然后按模型生成扩展属性输入框，再载入文章
    Admin.post('Channel.ashx?Act=GetListOrder', { Parentid: 0 }, function (list) {
        if (!$.isArray(list)) return Admin.msg(list);
        $.each(list, function (i, c) {
            $(f.ChannelID).append($('<option></option>').val(c.ID).text(new Array(c.Depth).join('　') + c.Name));
            if (c.ID == ChannelID && !ModelID) ModelID = c.DefaultModelid;
        });
        f.ChannelID.value = ChannelID;
        Admin.post('Attribute.ashx?Act=GetList', { ModelID: ModelID }, function (attrs) {
            if (!$.isArray(attrs)) { Admin.msg(attrs); attrs = []; }
            $.each(attrs, function (i, a) {
                $('#attributes').append($('<tr><th></th><td><input size="40" /> <span></span></td></tr>')
                    .find('th').text(a.Name).end().find('input').attr('name', 'Attribute' + a.ID).end().find('span').text(a.Remark || '').end());
            });
            if (ArticleID > 0) load();
        });
    });

    function load() {
        Admin.post('Article.ashx?Act=Get', { ArticleID: ArticleID }, function (a) {
            if (!a.ID) return Admin.msg(a);
            $.each(text.concat(ints), function (i, k) { f[k].value = a[k] == null ? '' : a[k]; });
            f.IsTop.checked = a.IsTop == 1;
            $(f).find('input[name=State][value=' + a.State + ']').prop('checked', true);
        });
        Admin.post('k_attributevalue.ashx?Act=GetList', { ArticleID: ArticleID }, function (values) {
            $.each($.isArray(values) ? values : [], function (i, v) { $(f['Attribute' + v.Attributeid]).val(v.Value); });
        });
        loadAttach();
    }

    // 附件：修改时直接经 Attach.ashx 增删，添加时随文章一起以 FileList 提交
    function loadAttach() {
        if (ArticleID > 0) {
            Admin.post('Attach.ashx?Act=GetList', { ArticleID: ArticleID }, function (list) { showAttach($.isArray(list) ? list : []); });
        } else {
            showAttach(files);
        }
    }
    function showAttach(list) {
        $('#attach').html($.map(list, function (a, i) {
            return '<li><a href="' + Admin.html(a.Url) + '" target="_blank">' + Admin.html(a.Title || a.Url) + '</a> ' + Admin.html(a.Type || '')
                + ' <a href="javascript:;" class="del" data-id="' + (a.ID || i) + '">删除</a></li>';
        }).join(''));
    }
    $('#addattach').on('click', function () {
        var url = $('#FileUrl').val(), title = $('#FileRemark').val();
        if (ArticleID > 0) {
            Admin.post('Attach.ashx?Act=Add', $.extend({ ArticleID: ArticleID }, Admin.esc({ FileUrl: url, FileRemark: title })), function (r) { Admin.msg(r); loadAttach(); });
        } else {
            files.push({ Url: url, Title: title });
            loadAttach();
        }
    });
    $('#attach').on('click', 'a.del', function () {
        var id = $(this).data('id');
        if (ArticleID > 0) {
            Admin.post('Attach.ashx?Act=Del', { ID: id }, function (r) { Admin.msg(r); loadAttach(); });
        } else {
            files.splice(id, 1);
            loadAttach();
        }
    });

    $(f).on('submit', function () {
        var data = {};
        $.each(text, function (i, k) { data[k] = f[k].value; });
        $(f).find('input[name^=Attribute]').each(function () { data[this.name] = this.value; });
        data.FileList = $.map(files, function (a) { return a.Url + ',' + a.Title + '|'; }).join('');
        data = Admin.esc(data);
        $.each(ints, function (i, k) { data[k] = f[k].value; });
        $.extend(data, {
            ArticleID: ArticleID, ChannelID: f.ChannelID.value, Modelid: ModelID,
            IsTop: f.IsTop.checked ? 1 : 0, State: $(f).find('input[name=State]:checked').val()
        });
        Admin.post('Article.ashx?Act=' + (ArticleID > 0 ? 'Update' : 'Add'), data, function (r) {
            Admin.msg(r);
            if (r.S == '1' && !(ArticleID > 0)) location.href = 'list.aspx?channelid=' + f.ChannelID.value;
        });
        return false;
    });
}
