<%@ Page Language="C#" Inherits="Error" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>出错了</title>
</head>
<body>
    <form id="form1" runat="server">
        <div style="margin:80px auto;width:500px;text-align:center;">
            <h2><%= errorMessage %></h2>
            <p><a href="/">返回首页</a></p>
        </div>
    </form>
</body>
</html>
