<%@ Page Language="C#" CodeFile="Admin_LogEdit.aspx.cs" Inherits="Admin_Admin_LogEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看日志</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>查看日志</h3>
        <table>
            <tr><td>操作者：</td><td><asp:TextBox ID="txt_adderLoginName" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>时间：</td><td><asp:TextBox ID="txt_addtime" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>IP地址：</td><td><asp:TextBox ID="txt_IPAddress" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>日志类型：</td><td><asp:TextBox ID="txt_logClass" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txt_Remark" runat="server" TextMode="MultiLine" Rows="5" Columns="50" ReadOnly="true" /></td></tr>
        </table>
        <a href="Admin_LogList.aspx">返回列表</a>
    </form>
</body>
</html>
