<%@ Page Language="C#" CodeFile="Admin_SoftList.aspx.cs" Inherits="Admin_Admin_SoftList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>软件列表</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>软件列表</h3>
        <p>
            <asp:DropDownList ID="searchby" runat="server">
                <asp:ListItem Value="softName">软件名称</asp:ListItem>
                <asp:ListItem Value="adderLoginName">发布人</asp:ListItem>
                <asp:ListItem Value="isAudit">审核状态(1已审核 2待审核)</asp:ListItem>
                <asp:ListItem Value="downCount">下载量大于</asp:ListItem>
                <asp:ListItem Value="replyCount">评论数大于</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txt_SoftName" runat="server" />
            <asp:Button ID="btn_Search" runat="server" Text="搜索" OnClick="btn_Search_Click" />
            <a href="Admin_SoftEdit.aspx">添加软件</a>
        </p>
        <table width="100%">
            <tr><th>选择</th><th>编号</th><th>软件名称</th><th>分类</th><th>下载量</th><th>评论数</th><th>审核</th><th>操作</th></tr>
            <asp:Repeater ID="repsoftlist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="Item" value="<%# Eval("id") %>" /></td>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("softName") %></td>
                        <td><%# Eval("softClassName") %></td>
                        <td><%# Eval("downCount") %></td>
                        <td><%# Eval("replyCount") %></td>
                        <td><%# Eval("isAudit").ToString() == "1" ? "已审核" : "待审核" %></td>
                        <td><a href="Admin_SoftEdit.aspx?action=edits&amp;id=<%# Eval("id") %>">编辑</a>
                            <a href="Admin_SoftList.aspx?action=Del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除该软件吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <asp:Button ID="btn_Audit" runat="server" Text="审核选中" OnClick="btn_Audit_Click" />
        <asp:Button ID="btn_Cancelaudit" runat="server" Text="取消审核" OnClick="btn_Cancelaudit_Click" />
        <asp:Button ID="btn_Dels" runat="server" Text="删除选中" OnClick="btn_Dels_Click" OnClientClick="return confirm('确定删除选中的软件吗？')" />
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
    </form>
</body>
</html>
