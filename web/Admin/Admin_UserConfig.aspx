<%@ Page Language="C#" CodeFile="Admin_UserConfig.aspx.cs" Inherits="Admin_Admin_UserConfig" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户设置</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>用户设置</h3>
        <table>
            <tr><td>允许注册：</td><td><asp:RadioButtonList ID="rdolt_allowUserReg" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">允许</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>关闭注册提示：</td><td><asp:TextBox ID="txt_closeUserRegMessage" runat="server" Width="300" /></td></tr>
            <tr><td>注册协议：</td><td><asp:TextBox ID="txt_registerProtocol" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
            <tr><td>注册需要审核：</td><td><asp:RadioButtonList ID="rdolt_userRegisterValidation" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>邮件激活：</td><td><asp:RadioButtonList ID="rdolt_MailValidation" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>激活邮件标题：</td><td><asp:TextBox ID="txt_mailTitle" runat="server" Width="300" /></td></tr>
            <tr><td>激活邮件正文：</td><td><asp:TextBox ID="txt_mailContent" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /> 必须包含[url]</td></tr>
            <tr><td>邮件服务器：</td><td><asp:TextBox ID="txt_Mailurl" runat="server" /></td></tr>
            <tr><td>发件人地址：</td><td><asp:TextBox ID="txt_mailadd" runat="server" /></td></tr>
            <tr><td>邮箱用户名：</td><td><asp:TextBox ID="txt_mailusername" runat="server" /></td></tr>
            <tr><td>邮箱密码：</td><td><asp:TextBox ID="txt_mailpassword" runat="server" /></td></tr>
            <tr><td>注册发送短信：</td><td><asp:RadioButtonList ID="rdolt_isRegisterSendMessage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>注册短信内容：</td><td><asp:TextBox ID="txt_registerMessageContent" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
            <tr><td>短信发送者：</td><td><asp:TextBox ID="txt_messageUser" runat="server" /></td></tr>
            <tr><td>开启短信：</td><td><asp:RadioButtonList ID="rdolt_openMessage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>短信上限：</td><td><asp:TextBox ID="txt_messageMaxCount" runat="server" /></td></tr>
            <tr><td>用户名最小长度：</td><td><asp:TextBox ID="txt_userNameMinLength" runat="server" /></td></tr>
            <tr><td>用户名最大长度：</td><td><asp:TextBox ID="txt_userNameMaxLength" runat="server" /></td></tr>
            <tr><td>注册过滤字符：</td><td><asp:TextBox ID="txt_registerKeyWordsFilter" runat="server" Width="300" /> 逗号分隔</td></tr>
            <tr><td>同一IP注册间隔（秒）：</td><td><asp:TextBox ID="txt_iPRegisterTimeSpacing" runat="server" /> 0为不限制</td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
