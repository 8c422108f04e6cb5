<%@ Control Language="C#" %> 
<%@ Import Namespace="ValtaLor.Model" %> 
<%@ Import Namespace="ValtaLor.DAL" %> 
<%@ Import Namespace="ValtaLor.Business" %> 
 
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>找回密码 - ValtaLor软件下载</title>
</head>
<body>
    <h3>找回密码</h3>
    <form method="post">
        <table>
            <% if (new ValtaLor.Business.PageExtend().ValuedSystemParamters.GetPasswordMode == "0") { %>
            <tr><td>帐号：</td><td><input name="username" type="text" /></td></tr>
            <tr><td>密码提示问题：</td><td><input name="que" type="text" /></td></tr>
            <tr><td>答案：</td><td><input name="answer" type="text" /></td></tr>
            <tr><td>新密码：</td><td><input name="nowpwd" type="password" /></td></tr>
            <tr><td>确认新密码：</td><td><input name="confirm_password" type="password" /></td></tr>
            <% } else { %>
            <tr><td>帐号：</td><td><input name="username1" type="text" /></td></tr>
            <tr><td>密码提示问题：</td><td><input name="que" type="text" /></td></tr>
            <tr><td>答案：</td><td><input name="answer" type="text" /> 新密码将发送到注册邮箱</td></tr>
            <% } %>
            <tr><td></td><td><input name="create791" type="submit" value="提交" /></td></tr>
        </table>
    </form>
</body>
</html>
 
