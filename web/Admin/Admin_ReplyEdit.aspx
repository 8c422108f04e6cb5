<%@ Page Language="C#" CodeFile="Admin_ReplyEdit.aspx.cs" Inherits="Admin_Admin_ReplyEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑评论</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>编辑评论</h3>
        <table>
            <tr><td>软件：</td><td><asp:TextBox ID="txt_Classname" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>发表者：</td><td><asp:TextBox ID="txt_userLoginName" runat="server" /></td></tr>
            <tr><td>时间：</td><td><asp:TextBox ID="txt_addTime" runat="server" /></td></tr>
            <tr><td>IP地址：</td><td><asp:TextBox ID="txt_IPAddress" runat="server" /></td></tr>
            <tr><td>评分：</td><td><asp:TextBox ID="txt_rating" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>内容：</td><td><asp:TextBox ID="txt_replyContent" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
            <tr><td>审核：</td><td><asp:DropDownList ID="drop_isAudit" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /> <a href="Admin_ReplyList.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
