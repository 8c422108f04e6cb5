<%@ Page Language="C#" CodeFile="Admin_DownServerList.aspx.cs" Inherits="Admin_Admin_DownServerList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>下载服务器</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>下载服务器</h3>
        <p><a href="Admin_DownServerEdit.aspx">添加服务器</a></p>
        <asp:Table ID="tb_ServerList" runat="server" Width="100%">
            <asp:TableHeaderRow><asp:TableHeaderCell>默认</asp:TableHeaderCell><asp:TableHeaderCell>编号</asp:TableHeaderCell><asp:TableHeaderCell>服务器名称</asp:TableHeaderCell><asp:TableHeaderCell>服务器地址</asp:TableHeaderCell><asp:TableHeaderCell>服务商类型</asp:TableHeaderCell><asp:TableHeaderCell>操作</asp:TableHeaderCell></asp:TableHeaderRow>
        </asp:Table>
        <asp:Button ID="Button1" runat="server" Text="保存默认服务器" OnClick="Button1_Click" />
    </form>
</body>
</html>
