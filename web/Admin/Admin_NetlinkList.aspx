<%@ Page Language="C#" CodeFile="Admin_NetlinkList.aspx.cs" Inherits="Admin_Admin_NetlinkList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>友情链接</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>友情链接</h3>
        <p><a href="Admin_NetlinkEdit.aspx">添加链接</a></p>
        <table width="100%">
            <tr><th>编号</th><th>链接文字</th><th>链接地址</th><th>添加时间</th><th>操作</th></tr>
            <asp:Repeater ID="repnetlinklist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("linkText") %></td>
                        <td><%# Eval("URL") %></td>
                        <td><%# Eval("addTime") %></td>
                        <td><a href="Admin_NetlinkEdit.aspx?action=edits&amp;id=<%# Eval("id") %>">编辑</a>
                            <a href="Admin_NetlinkList.aspx?action=Del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除这个链接吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
