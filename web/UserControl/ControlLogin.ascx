<%@ Control Language="C#" %>
<%@ Import Namespace="ValtaLor.Business" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>用户登录 - <%= new PageExtend().ValuedSystemParamters.SiteName %></title>
</head>
<body>
    <h3>用户登录</h3>
    <form method="post">
        <table>
            <tr><td>帐号：</td><td><input name="userName" type="text" /></td></tr>
            <tr><td>密码：</td><td><input name="nowpwd" type="password" /></td></tr>
            <% if (new PageExtend().ValuedSystemParamters.LogInOpenValidationCode == "1") { %>
            <tr><td>验证码：</td><td><input name="SafeCode" type="text" size="6" /> <img src="/Ajax/SafeCode.aspx" alt="验证码" onclick="this.src='/Ajax/SafeCode.aspx?'+Math.random()" /></td></tr>
            <% } %>
            <tr><td></td><td><input name="create791" type="submit" value="提交" /> <a href="Register.<%= new PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">注册</a> <a href="GetPwd.<%= new PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>">忘记密码？</a></td></tr>
        </table>
    </form>
</body>
</html>
