<%@ Page Language="C#" CodeFile="Admin_Collect_list.aspx.cs" Inherits="Admin_Admin_Collect_list" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>采集规则</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>采集规则</h3>
        <p><a href="Admin_collect_Add.aspx">添加规则</a> <asp:LinkButton ID="Lbtn_role" runat="server" Text="导入规则" OnClick="Lbtn_role_Click" /></p>
        <table width="100%">
            <tr><th>编号</th><th>规则名称</th><th>说明</th><th>添加时间</th><th>操作</th></tr>
            <asp:Repeater ID="rp_Blocklist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("rolename") %></td>
                        <td><%# Eval("remark") %></td>
                        <td><%# Eval("addtime") %></td>
                        <td><a href="Admin_Ready_Collect.aspx?rolename=<%# Server.UrlEncode(Eval("rolename").ToString()) %>">采集</a>
                            <a href="Admin_Collect_Edit.aspx?id=<%# Eval("id") %>">修改</a>
                            <a href="Admin_Collect_list.aspx?action=Del&amp;id=<%# Eval("id") %>&amp;bkn=<%# Server.UrlEncode(Eval("rolename").ToString()) %>" onclick="return confirm('确定删除这条规则吗？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" UrlPaging="true" />
    </form>
</body>
</html>
