<%@ Control Language="C#" %> 
<%@ Import Namespace="ValtaLor.Model" %> 
<%@ Import Namespace="ValtaLor.DAL" %> 
<%@ Import Namespace="ValtaLor.Business" %> 
 
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改密码 - ValtaLor软件下载</title>
</head>
<body>
    <h3>修改密码</h3>
    <form method="post">
        <table>
            <tr><td>旧密码：</td><td><input name="password" type="password" /></td></tr>
            <tr><td>新密码：</td><td><input name="newpassword" type="password" /></td></tr>
            <tr><td>确认新密码：</td><td><input name="confirm_password" type="password" /></td></tr>
            <tr><td></td><td><input name="create791" type="submit" value="提交" /></td></tr>
        </table>
    </form>
</body>
</html>
 
