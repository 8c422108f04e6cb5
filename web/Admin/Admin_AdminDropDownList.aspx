<%@ Page Language="C#" CodeFile="Admin_AdminDropDownList.aspx.cs" Inherits="Admin_Admin_AdminDropDownList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>下拉列表</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>下拉列表</h3>
        <p><a href="Admin_AdminDropDownListEdit.aspx">添加下拉列表</a></p>
        <asp:Table ID="tb_DropDownList" runat="server" Width="100%">
            <asp:TableHeaderRow><asp:TableHeaderCell>常量名</asp:TableHeaderCell><asp:TableHeaderCell>中文名称</asp:TableHeaderCell><asp:TableHeaderCell>操作</asp:TableHeaderCell></asp:TableHeaderRow>
        </asp:Table>
    </form>
</body>
</html>
