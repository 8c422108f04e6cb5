<%@ Page Language="C#" CodeFile="Admin_AdminList.aspx.cs" Inherits="Admin_Admin_AdminList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>管理员列表</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>管理员列表</h3>
        <p>
            <asp:DropDownList ID="ddl_column" runat="server">
                <asp:ListItem Value="loginName">登录名</asp:ListItem>
                <asp:ListItem Value="email">电子邮箱</asp:ListItem>
                <asp:ListItem Value="chinaName">中文姓名</asp:ListItem>
            </asp:DropDownList>
            <valta:TextBox ID="txt_keyword" runat="server" />
            <asp:Button ID="btn_Search" runat="server" Text="查询" OnClick="btn_Search_Click" />
            <a href="Admin_AdminEdit.aspx">添加管理员</a>
        </p>
        <table width="100%">
            <tr><th>编号</th><th>登录名</th><th>电子邮箱</th><th>中文姓名</th><th>管理权限</th><th>操作</th></tr>
            <asp:Repeater ID="rp_AdminList" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("loginName") %></td>
                        <td><%# Eval("email") %></td>
                        <td><%# Eval("chinaName") %></td>
                        <td><%# GetShowStringOfDropDownList(Eval("adminRight").ToString(), "ADMIN_CLASS") %></td>
                        <td><a href="Admin_AdminEdit.aspx?id=<%# Eval("id") %>">编辑</a>
                            <a href="Admin_AdminList.aspx?action=Del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除这个管理员吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" UrlPaging="true" />
    </form>
</body>
</html>
