<%@ Page Language="C#" CodeFile="Admin_Ready_Collect.aspx.cs" Inherits="Admin_Admin_Ready_Collect" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>开始采集</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>开始采集</h3>
        <table>
            <tr><td>采集规则：</td><td><input type="text" name="rolename" value="<%= RequestString("rolename") %>" /></td></tr>
            <tr><td>采集方式：</td><td><asp:DropDownList ID="ddl_Model" runat="server">
                <asp:ListItem Value="1">按ID范围采集</asp:ListItem>
                <asp:ListItem Value="2">按ID列表采集</asp:ListItem>
                <asp:ListItem Value="3">按列表分页采集</asp:ListItem>
            </asp:DropDownList></td></tr>
            <tr><td>ID范围：</td><td>从 <asp:TextBox ID="txt_ids" runat="server" Width="60" /> 到 <asp:TextBox ID="txt_ide" runat="server" Width="60" /></td></tr>
            <tr><td>ID列表：</td><td><asp:TextBox ID="txt_id" runat="server" Columns="40" /> 用逗号隔开</td></tr>
            <tr><td>列表分页：</td><td>从第 <asp:TextBox ID="txt_pages" runat="server" Width="60" /> 页到第 <asp:TextBox ID="txt_pagee" runat="server" Width="60" /> 页（第0页为列表页）</td></tr>
            <tr><td>选项：</td><td><asp:CheckBox ID="Chk_jump" runat="server" Text="跳过已存在的软件" /> <asp:CheckBox ID="Chk_img" runat="server" Text="下载软件图片" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="开始采集" OnClick="btn_Save_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
