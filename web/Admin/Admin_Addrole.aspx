<%@ Page Language="C#" CodeFile="Admin_Addrole.aspx.cs" Inherits="Admin_Admin_Addrole" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>导入采集规则</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>导入采集规则</h3>
        <table>
            <tr><td>规则文件(.xml)：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="导入" OnClick="btn_Save_Click" /></td></tr>
        </table>
        <a href="Admin_Collect_list.aspx">返回规则列表</a>
    </form>
</body>
</html>
