<%@ Page Language="C#" Inherits="Web.admin.Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>后台登录</title>
    <link rel="stylesheet" href="/kzcms/admin/css/admin.css" />
    <script src="/node_modules/jquery/dist/jquery.min.js"></script>
    <script src="/kzcms/admin/js/admin.js"></script>
</head>
<body>
    <div class="main">
        <h2>后台登录</h2>
        <form id="login">
            <table class="form">
                <tr><th>帐号</th><td><input name="Username" /></td></tr>
                <tr><th>密码</th><td><input name="Password" type="password" /></td></tr>
                <% if (ShowCode == 1) { %>
                <tr><th>验证码</th><td><input name="CheckCode" size="6" />
                    <img src="/kzcms/admin/VerifyImage.aspx" alt="验证码" title="换一张" onclick="this.src='/kzcms/admin/VerifyImage.aspx?'+Math.random()" /></td></tr>
                <% } %>
                <tr><th></th><td><button type="submit">登录</button> <span id="msg"></span></td></tr>
            </table>
        </form>
    </div>
    <script>
        $('#login').on('submit', function () {
            Admin.post('k_check.ashx?Act=Login', $(this).serialize(), function (r) {
                Admin.msg(r);
                if (r.S == '1') location.href = '/kzcms/admin/main.aspx';
            });
            return false;
        });
    </script>
</body>
</html>
