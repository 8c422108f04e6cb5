<%@ Page Language="C#" CodeFile="Default.aspx.cs" Inherits="Admin_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>后台管理</title>
</head>
<frameset rows="60,*" frameborder="0">
    <frame name="top" src="top.aspx" scrolling="no" />
    <frameset cols="180,*">
        <frame name="left" src="menu.htm" />
        <frame name="main" src="main.aspx" />
    </frameset>
</frameset>
</html>
