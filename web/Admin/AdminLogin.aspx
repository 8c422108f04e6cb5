<%@ Page Language="C#" CodeFile="AdminLogin.aspx.cs" Inherits="Admin_AdminLogin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>后台管理登录</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table class="login">
            <tr><th colspan="2">后台管理登录</th></tr>
            <tr><td>帐号：</td><td><asp:TextBox ID="txt_Adminname" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="txt_AdminPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td>验证码：</td><td><asp:TextBox ID="txt_safeCode" runat="server" Width="60" />
                <img src="/Ajax/SafeCode.aspx" alt="验证码" onclick="this.src='/Ajax/SafeCode.aspx?'+Math.random()" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
