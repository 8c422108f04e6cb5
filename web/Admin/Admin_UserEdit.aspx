<%@ Page Language="C#" Inherits="Admin_Admin_UserEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑用户</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <script type="text/javascript" src="../Inc/adminEdit.js"></script>
        <h3>编辑用户</h3>
        <table>
            <tr><td>用户名：</td><td><valta:TextBox ID="txt_LoginName" runat="server" /></td></tr>
            <tr><td>密码：</td><td><valta:TextBox ID="txt_Password" runat="server" TextMode="Password" /></td></tr>
            <tr><td>确认密码：</td><td><valta:TextBox ID="txt_ConfirmPAssword" runat="server" TextMode="Password" /></td></tr>
            <tr><td>电子邮箱：</td><td><valta:TextBox ID="txt_Email" runat="server" /></td></tr>
            <tr><td>中文姓名：</td><td><valta:TextBox ID="txt_ChinaName" runat="server" /></td></tr>
            <tr><td>QQ号码：</td><td><valta:TextBox ID="txt_QQNumber" runat="server" /></td></tr>
            <tr><td>MSN：</td><td><valta:TextBox ID="txt_MSN" runat="server" /></td></tr>
            <tr><td>电话号码：</td><td><valta:TextBox ID="txt_PhoneNum" runat="server" /></td></tr>
            <tr><td>手机号码：</td><td><valta:TextBox ID="txt_MobilePhone" runat="server" /></td></tr>
            <tr><td>主页：</td><td><valta:TextBox ID="txt_HomePage" runat="server" /></td></tr>
            <tr><td>地址：</td><td><valta:TextBox ID="txt_Address" runat="server" /></td></tr>
            <tr><td>简介：</td><td><valta:TextBox ID="txt_Intro" runat="server" TextMode="MultiLine" Rows="4" Columns="40" /></td></tr>
            <tr><td>用户组：</td><td><valta:TextBox ID="txt_Groupe" runat="server" list="groupNames" />
                <datalist id="groupNames"></datalist>
                <script type="text/javascript">$(function () { loadGroupNames("groupNames"); });</script></td></tr>
            <tr><td>余额：</td><td><valta:TextBox ID="txt_Money" runat="server" Text="0" /></td></tr>
            <tr><td>积分：</td><td><valta:TextBox ID="txt_Point" runat="server" Text="0" /></td></tr>
            <tr><td>找回密码问题：</td><td><valta:TextBox ID="txt_Question" runat="server" /></td></tr>
            <tr><td>问题答案：</td><td><valta:TextBox ID="txt_Answer" runat="server" /></td></tr>
            <tr><td>状态：</td><td><asp:DropDownList ID="ddl_userStatus" runat="server" /></td></tr>
            <tr><td></td><td><valta:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" />
                <valta:Button ID="btn_return" runat="server" Text="返回" OnClientClick="location.href='Admin_UserList.aspx';return false;" /></td></tr>
        </table>
    </form>
</body>
</html>
