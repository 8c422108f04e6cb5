<%@ Control Language="C#" %> 
<%@ Import Namespace="ValtaLor.Model" %> 
<%@ Import Namespace="ValtaLor.DAL" %> 
<%@ Import Namespace="ValtaLor.Business" %> 
 
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>用户注册 - ValtaLor软件下载</title>
    <script type="text/javascript" src="/Inc/jquery-1.3.2.min.js"></script>
    <script type="text/javascript">
        $(function () {
            $("input[name='Name']").blur(function () {
                $.get("/Ajax/UserExist.aspx", { loginName: $.trim(this.value), t: Math.random() }, function (r) {
                    var answers = { "0": "该帐号可以注册", "1": "这个帐号已经存在", "tooShort": "帐号长度不能小于<%= new ValtaLor.Business.PageExtend().ValuedUserConfig.UserNameMinLength %>", "tooLong": "帐号长度不能大于<%= new ValtaLor.Business.PageExtend().ValuedUserConfig.UserNameMaxLength %>", "nameForb": "帐号含有被限制使用的字符" };
                    $("#name_check").text(answers[r] || "");
                });
            });
        });
    </script>
</head>
<body>
    <h3>用户注册</h3>
    <form method="post">
        <table>
            <tr><td>帐号：</td><td><input name="Name" type="text" /> <span id="name_check"></span></td></tr>
            <tr><td>Email：</td><td><input name="Email" type="text" /></td></tr>
            <tr><td>密码：</td><td><input name="password" type="password" /></td></tr>
            <tr><td>确认密码：</td><td><input name="confirm_password" type="password" /></td></tr>
            <tr><td>真实姓名：</td><td><input name="chinaname" type="text" /></td></tr>
            <tr><td>密码提示问题：</td><td><input name="homepage" type="text" /></td></tr>
            <tr><td>答案：</td><td><input name="address" type="text" /></td></tr>
            <% if (new ValtaLor.Business.PageExtend().ValuedSystemParamters.RegisterOpenValidationCode == "1") { %>
            <tr><td>验证码：</td><td><input name="yanzheng" type="text" size="6" /> <img src="/Ajax/SafeCode.aspx" alt="验证码" onclick="this.src='/Ajax/SafeCode.aspx?'+Math.random()" /></td></tr>
            <% } %>
            <tr><td></td><td><input name="create791" type="submit" value="提交" /></td></tr>
        </table>
    </form>
</body>
</html>
 
