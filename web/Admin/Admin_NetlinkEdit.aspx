<%@ Page Language="C#" CodeFile="Admin_NetlinkEdit.aspx.cs" Inherits="Admin_Admin_NetlinkEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑友情链接</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>编辑友情链接</h3>
        <table>
            <tr><td>链接文字：</td><td><asp:TextBox ID="txt_linkText" runat="server" /></td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="txt_URL" runat="server" Width="300" /></td></tr>
            <tr><td>排序：</td><td><asp:TextBox ID="txt_orderId" runat="server" Text="0" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /> <a href="Admin_NetlinkList.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
