<%@ Page Language="C#" CodeFile="Admin_UserGroup_List.aspx.cs" Inherits="Admin_Admin_UserGroup_List" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户群组</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>用户群组</h3>
        <p>群组名称：<asp:TextBox ID="txt_blockname" runat="server" />
            <asp:Button ID="btn_Search" runat="server" Text="查询" OnClick="btn_Search_Click" />
            <a href="Admin_UserGroup_Add.aspx">添加群组</a></p>
        <table width="100%">
            <tr><th>编号</th><th>群组名称</th><th>收藏夹上限</th><th>操作</th></tr>
            <asp:Repeater ID="rp_grouplist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("groupName") %></td>
                        <td><%# Eval("favLimitCount") %></td>
                        <td><a href="Admin_UserGroup_Edit.aspx?id=<%# Eval("id") %>">编辑</a>
                            <a href="Admin_UserGroup_List.aspx?action=Del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除这个群组吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" UrlPaging="true" />
    </form>
</body>
</html>
