<%@ Page Language="C#" CodeFile="Admin_DownServerEdit.aspx.cs" Inherits="Admin_Admin_DownServerEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑下载服务器</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>编辑下载服务器</h3>
        <table>
            <tr><td>编号：</td><td><asp:TextBox ID="txt_ID" runat="server" /></td></tr>
            <tr><td>服务器名称：</td><td><asp:TextBox ID="txt_ServerName" runat="server" /></td></tr>
            <tr><td>服务器地址：</td><td><asp:TextBox ID="txt_Address" runat="server" Width="300" /></td></tr>
            <tr><td>服务商类型：</td><td><asp:DropDownList ID="ddl_ServerType" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <a href="Admin_DownServerList.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
