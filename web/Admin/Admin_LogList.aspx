<%@ Page Language="C#" CodeFile="Admin_LogList.aspx.cs" Inherits="Admin_Admin_LogList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>系统日志</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>系统日志</h3>
        <p>日志类型：<asp:DropDownList ID="dropLog" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dropLog_SelectedIndexChanged" /></p>
        <table width="100%">
            <tr><th>选择</th><th>编号</th><th>操作者</th><th>IP地址</th><th>时间</th><th>操作</th></tr>
            <asp:Repeater ID="repLoglist" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="Item" value="<%# Eval("id") %>" /></td>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("adderLoginName") %></td>
                        <td><%# Eval("IPAddress") %></td>
                        <td><%# Eval("addtime") %></td>
                        <td><a href="Admin_LogEdit.aspx?action=edits&amp;id=<%# Eval("id") %>">查看</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <asp:Button ID="btn_Dels" runat="server" Text="删除选中" OnClick="btn_Dels_Click" OnClientClick="return confirm('确定删除选中的日志吗？')" />
        <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
    </form>
</body>
</html>
