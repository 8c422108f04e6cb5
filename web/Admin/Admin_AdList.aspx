<%@ Page Language="C#" CodeFile="Admin_AdList.aspx.cs" Inherits="Admin_Admin_AdList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>广告管理</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>广告管理</h3>
        <p><a href="Admin_AdEdit.aspx">添加广告</a></p>
        <table width="100%">
            <tr><th>编号</th><th>常量名</th><th>广告代码</th><th>操作</th></tr>
            <asp:Repeater ID="rp_AdList" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td>{$Ad.<%# Eval("constName") %>#}</td>
                        <td><%# Server.HtmlEncode(Eval("adCode").ToString()) %></td>
                        <td><a href="Admin_AdEdit.aspx?id=<%# Eval("id") %>">编辑</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
