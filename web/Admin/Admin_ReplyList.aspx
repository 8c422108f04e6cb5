<%@ Page Language="C#" CodeFile="Admin_ReplyList.aspx.cs" Inherits="Admin_Admin_ReplyList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>评论管理</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>评论管理</h3>
        <p><asp:DropDownList ID="searchby" runat="server">
                <asp:ListItem Value="softName">软件名称</asp:ListItem>
                <asp:ListItem Value="userLoginName">发表者</asp:ListItem>
                <asp:ListItem Value="hasAud">审核</asp:ListItem>
                <asp:ListItem Value="rating">评分大于</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txt_SoftName" runat="server" />
            <asp:Button ID="btn_Search" runat="server" Text="搜索" OnClick="btn_Search_Click" /></p>
        <table width="100%">
            <tr><th>选择</th><th>编号</th><th>软件名称</th><th>发表者</th><th>时间</th><th>审核</th><th>操作</th></tr>
            <asp:Repeater ID="repreplyist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="Item" value="<%# Eval("id") %>" /></td>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("softName") %></td>
                        <td><%# Eval("userLoginName") %></td>
                        <td><%# Eval("addTime") %></td>
                        <td><%# GetShowStringOfDropDownList(Eval("hasAud").ToString(), "YESORNO") %></td>
                        <td><a href="Admin_ReplyEdit.aspx?action=edits&amp;id=<%# Eval("id") %>">编辑</a>
                            <a href="Admin_ReplyList.aspx?action=Del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除这条评论吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <asp:Button ID="btn_Audit" runat="server" Text="审核选中" OnClick="btn_Audit_Click" />
        <asp:Button ID="btn_Cancelaudit" runat="server" Text="取消审核" OnClick="btn_Cancelaudit_Click" />
        <asp:Button ID="btn_Dels" runat="server" Text="删除选中" OnClick="btn_Dels_Click" OnClientClick="return confirm('确定删除选中的评论吗？')" />
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
    </form>
</body>
</html>
