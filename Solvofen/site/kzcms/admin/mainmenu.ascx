<%@ Control Language="C#" Inherits="Web.admin.Menu" %>
<div class="menu">
    <div style="<%= ShowContent %>">
        <strong>内容管理</strong>
        <ul id="channeltree" class="ztree"></ul>
    </div>
    <%= ModelList %>
</div>
<script src="/node_modules/@ztree/ztree_v3/js/jquery.ztree.core.min.js"></script>
<script>
    $(function () {
        var tree = $.fn.zTree.init($('#channeltree'), { data: { simpleData: { enable: true } } }, <%= ChannelList %>);
        tree.expandAll(true);
        var node = tree.getNodeByParam('id', <%= ChannelID %>);
        if (node) tree.selectNode(node);
    });
</script>
