<%@ Page Language="C#" Inherits="Admin_main" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>欢迎使用 ValtaLor 软件下载系统后台管理</h3>
        <p>请从左侧菜单选择要管理的项目。</p>
    </form>
</body>
</html>
