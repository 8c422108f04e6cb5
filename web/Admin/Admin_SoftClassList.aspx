<%@ Page Language="C#" CodeFile="Admin_SoftClassList.aspx.cs" Inherits="Admin_Admin_SoftClassList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>软件分类</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>软件分类</h3>
        <p><a href="Admin_SoftClassEdit.aspx">添加分类</a></p>
        <table width="100%">
            <tr><th>编号</th><th>分类名称</th><th>操作</th></tr>
            <asp:Repeater ID="repsclasslist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td><a href="Admin_SubSoftClassList.aspx?sid=<%# Eval("id") %>"><%# Eval("className") %></a></td>
                        <td><a href="Admin_SubSoftClassList.aspx?sid=<%# Eval("id") %>">子分类</a>
                            <a href="Admin_SoftClassEdit.aspx?action=editsa&amp;id=<%# Eval("id") %>">编辑</a>
                            <a href="Admin_SoftClassList.aspx?action=Del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除该分类及其子分类吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
