<%@ Page Language="C#" CodeFile="Admin_UserList.aspx.cs" Inherits="Admin_Admin_UserList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户列表</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>用户列表</h3>
        <p>
            <asp:DropDownList ID="ddl_column" runat="server">
                <asp:ListItem Value="loginName">用户名</asp:ListItem>
                <asp:ListItem Value="email">电子邮箱</asp:ListItem>
                <asp:ListItem Value="chinaName">中文姓名</asp:ListItem>
            </asp:DropDownList>
            <valta:TextBox ID="txt_keyword" runat="server" />
            状态：<asp:DropDownList ID="ddl_UserStatus" runat="server" />
            <asp:Button ID="btn_Search" runat="server" Text="查询" OnClick="btn_Search_Click" />
            <a href="Admin_UserEdit.aspx">添加用户</a>
        </p>
        <table width="100%">
            <tr><th>选择</th><th>编号</th><th>用户名</th><th>电子邮箱</th><th>中文姓名</th><th>余额</th><th>积分</th><th>状态</th><th>操作</th></tr>
            <asp:Repeater ID="rp_Userlist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="Item" value="<%# Eval("id") %>" /></td>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("loginName") %></td>
                        <td><%# Eval("Email") %></td>
                        <td><%# Eval("chinaName") %></td>
                        <td><%# Eval("moneyCount") %></td>
                        <td><%# Eval("pointCount") %></td>
                        <td><%# GetShowStringOfDropDownList(Eval("userStatus").ToString(), "USER_STATUS") %></td>
                        <td><a href="Admin_UserEdit.aspx?id=<%# Eval("id") %>">编辑</a>
                            <a href="Admin_UserList.aspx?action=Del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除这个用户吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <asp:Button ID="Btn_CheckSelect" runat="server" Text="审核选中" OnClick="Btn_CheckSelect_Click" />
        <asp:Button ID="Btn_StopSelect" runat="server" Text="停用选中" OnClick="Btn_StopSelect_Click" />
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
    </form>
</body>
</html>
