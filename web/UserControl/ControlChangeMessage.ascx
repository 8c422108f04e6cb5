<%@ Control Language="C#" %> 
<%@ Import Namespace="ValtaLor.Model" %> 
<%@ Import Namespace="ValtaLor.DAL" %> 
<%@ Import Namespace="ValtaLor.Business" %> 
 
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改信息 - ValtaLor软件下载</title>
</head>
<body>
    <h3>修改信息</h3>
    <% Ws_User user = new ValtaLor.Business.PageExtend().opuser; %>
    <form method="post">
        <table>
            <tr><td>中文名：</td><td><input name="username" type="text" value="<%= user.chinaName %>" /></td></tr>
            <tr><td>Email：</td><td><input name="email" type="text" value="<%= user.email %>" /></td></tr>
            <tr><td>密码提示问题：</td><td><input name="nowpwd" type="text" value="<%= user.question %>" /></td></tr>
            <tr><td>答案：</td><td><input name="answer" type="text" value="<%= user.answer %>" /></td></tr>
            <tr><td></td><td><input name="create791" type="submit" value="提交" /></td></tr>
        </table>
    </form>
</body>
</html>
 
