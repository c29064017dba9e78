// 后台公用脚本：调用 /kzcms/admin/Server/ 下的处理程序，显示其 {"S","Msg"} 回复
var Admin = {
    // 查询字符串中的参数（不区分大小写）
    query: function (name) {
        var m = new RegExp('[?&]' + name + '=([^&]*)', 'i').exec(location.search);
        return m ? decodeURIComponent(m[1]) : '';
    },
    // 对象中每个值做 escape()，供处理程序 UnEscape
    esc: function (data) {
        var r = {};
        $.each(data, function (k, v) { r[k] = escape(v == null ? '' : v); });
        return r;
    },
    // POST 到处理程序，回复按 JSON 解析后交给 done
    post: function (handler, data, done) {
        return $.post('/kzcms/admin/Server/' + handler, data, null, 'text').done(function (text) {
            var r;
            try { r = JSON.parse(text); } catch (e) { r = { S: '0', Msg: text }; }
            done(r);
        }).fail(function (x) { Admin.msg({ S: '0', Msg: x.status + ' ' + x.statusText }); });
    },
    // 在 #msg 中显示处理程序的回复
    msg: function (r) {
        $('#msg').attr('class', r.S == '1' ? 'ok' : 'err').text(r.Msg);
    },
    // 页码条：共 all 条，每页 size 条，点击页码调用 go(页码)
    pager: function (box, all, index, size, go) {
        var pages = Math.max(1, Math.ceil(all / size)), $box = $(box).empty();
        $box.append('共 ' + all + ' 条 ');
        for (var i = 1; i <= pages; i++) {
            (function (p) {
                $('<a href="javascript:;"></a>').text(p).toggleClass('selected', p == index)
                    .on('click', function () { go(p); }).appendTo($box);
            })(i);
        }
    },
    // 文本做 HTML 转义后再拼入表格
    html: function (s) {
        return $('<i></i>').text(s == null ? '' : s).html();
    }
};

// 左侧菜单：点击分组标题展开/收起
$(document).on('click', 'ul.b1t a', function () {
    $(this).closest('ul').next('ul.b2t').toggle();
});
