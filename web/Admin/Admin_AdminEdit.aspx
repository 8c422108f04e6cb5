<%@ Page Language="C#" CodeFile="Admin_AdminEdit.aspx.cs" Inherits="Admin_Admin_AdminEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑管理员</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>编辑管理员</h3>
        <table>
            <tr><td>登录名：</td><td><valta:TextBox ID="txt_LoginName" runat="server" /></td></tr>
            <tr><td>密码：</td><td><valta:TextBox ID="txt_PassWord" runat="server" TextMode="Password" /></td></tr>
            <tr><td>确认密码：</td><td><valta:TextBox ID="txt_ConfirmPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td>电子邮箱：</td><td><valta:TextBox ID="txt_Email" runat="server" /></td></tr>
            <tr><td>中文姓名：</td><td><valta:TextBox ID="txt_ChinaName" runat="server" /></td></tr>
            <tr><td>管理权限：</td><td><asp:DropDownList ID="ddl_Role" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /> <a href="Admin_AdminList.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
