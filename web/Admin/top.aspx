<%@ Page Language="C#" CodeFile="top.aspx.cs" Inherits="Top" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body class="top">
    <b>ValtaLor 后台管理</b>
    欢迎您，<%= welCome %> | <%= timeNow %> |
    <a href="/" target="_blank">网站首页</a> | <a href="Admin_logout.aspx" target="_top">退出</a>
</body>
</html>
