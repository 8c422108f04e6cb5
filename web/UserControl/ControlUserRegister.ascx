<%@ Control Language="C#" %> 
<%@ Import Namespace="ValtaLor.Model" %> 
<%@ Import Namespace="ValtaLor.DAL" %> 
<%@ Import Namespace="ValtaLor.Business" %> 
 
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>用户注册 - ValtaLor软件下载</title>
</head>
<body>
    <h3>用户注册</h3>
    <form method="post">
        <table>
            <tr><td>帐号：</td><td><input name="Name" type="text" /></td></tr>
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
 
