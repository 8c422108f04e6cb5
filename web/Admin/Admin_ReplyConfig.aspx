<%@ Page Language="C#" CodeFile="Admin_ReplyConfig.aspx.cs" Inherits="Admin_Admin_ReplyConfig" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>评论设置</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>评论设置</h3>
        <table>
            <tr><td>开启评论：</td><td><asp:RadioButtonList ID="rdolt_openRemark" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>允许游客评论：</td><td><asp:RadioButtonList ID="rdolt_allowGuestRemark" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">允许</asp:ListItem><asp:ListItem Value="0">不允许</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>评论自动审核：</td><td><asp:RadioButtonList ID="rdolt_autoAuditRemark" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>评论缓存：</td><td><asp:RadioButtonList ID="rdolt_autoCacheRemark" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>发表间隔（秒）：</td><td><asp:TextBox ID="txt_publishRemarkSpacing" runat="server" /></td></tr>
            <tr><td>评论字数限制：</td><td><asp:TextBox ID="txt_remarkCharLimit" runat="server" /></td></tr>
            <tr><td>评论所需积分：</td><td><asp:TextBox ID="txt_remarkPointsLimit" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
