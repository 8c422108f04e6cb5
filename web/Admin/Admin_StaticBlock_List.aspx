<%@ Page Language="C#" CodeFile="Admin_StaticBlock_List.aspx.cs" Inherits="Admin_Admin_StaticBlock_List" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>静态模块列表</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>静态模块列表</h3>
        <p>模块名称：<asp:TextBox ID="txt_blockname" runat="server" />
            <asp:Button ID="btn_Search" runat="server" Text="搜索" OnClick="btn_Search_Click" />
            <a href="CreatStaticBlock.aspx">添加模块</a></p>
        <table width="100%">
            <tr><th>编号</th><th>模块名称</th><th>数据表</th><th>字段</th><th>模板中使用</th><th>操作</th></tr>
            <asp:Repeater ID="rp_Blocklist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("blockName") %></td>
                        <td><%# Eval("tableName") %></td>
                        <td><%# Eval("columnNames") %></td>
                        <td>{$Static.<%# Eval("blockName") %>#}</td>
                        <td><a href="Admin_StaticBlock_Edit.aspx?id=<%# Eval("id") %>">编辑</a>
                            <a href="?action=Del&amp;id=<%# Eval("id") %>&amp;bkn=<%# Server.UrlEncode(Eval("blockName").ToString()) %>" onclick="return confirm('确定删除这个模块吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" UrlPaging="true" />
    </form>
</body>
</html>
