<%@ Page Language="C#" Inherits="Admin_Admin_UserGroup_Add" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加群组</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>添加群组</h3>
        <table>
            <tr><td>群组名称：</td><td><valta:TextBox ID="txt_groupName" runat="server" /></td></tr>
            <tr><td></td><td><valta:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /> <a href="Admin_UserGroup_List.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
