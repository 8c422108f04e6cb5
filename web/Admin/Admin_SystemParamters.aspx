<%@ Page Language="C#" CodeFile="Admin_SystemParamters.aspx.cs" Inherits="Admin_Admin_SystemParamters" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>系统参数</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>系统参数</h3>
        <table>
            <tr><td>网站名称：</td><td><asp:TextBox ID="txt_sitename" runat="server" Width="300" /></td></tr>
            <tr><td>网站地址：</td><td><asp:TextBox ID="txt_siteurl" runat="server" Width="300" /></td></tr>
            <tr><td>联系邮箱：</td><td><asp:TextBox ID="txt_Email" runat="server" Width="300" /></td></tr>
            <tr><td>网站状态：</td><td><asp:RadioButtonList ID="rdolt_opensite" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">开放</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>关闭提示：</td><td><asp:TextBox ID="txt_closesite" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
            <tr><td>标题关键字：</td><td><asp:TextBox ID="txt_keywords" runat="server" Width="300" /></td></tr>
            <tr><td>Meta关键字：</td><td><asp:TextBox ID="txt_metakeywords" runat="server" Width="300" /></td></tr>
            <tr><td>Meta描述：</td><td><asp:TextBox ID="txt_metaDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
            <tr><td>版权信息：</td><td><asp:TextBox ID="txt_copyright" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
            <tr><td>找回密码方式：</td><td><asp:RadioButtonList ID="rdolt_getpassword" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">密码问题</asp:ListItem><asp:ListItem Value="1">邮件发送新密码</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>注册验证码：</td><td><asp:RadioButtonList ID="rdolt_registerOpenValidationCode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>登录验证码：</td><td><asp:RadioButtonList ID="rdolt_logInOpenValidationCode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>评论验证码：</td><td><asp:RadioButtonList ID="rdolt_RepmarkOpenValidationCode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>找回密码验证码：</td><td><asp:RadioButtonList ID="rdolt_getPassWordOpenValidationCode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>Cookie密钥：</td><td><asp:TextBox ID="txt_CookieValidationKey" runat="server" Width="300" /></td></tr>
            <tr><td>Cookie域名：</td><td><asp:TextBox ID="txt_cookie" runat="server" Width="300" /> localhost为不设置</td></tr>
            <tr><td>禁止访问的IP：</td><td><asp:TextBox ID="txt_refuseIP" runat="server" Width="300" /> 逗号分隔</td></tr>
            <tr><td>伪静态：</td><td><asp:RadioButtonList ID="rdolt_openVisualStaticPage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rdolt_openVisualStaticPage_SelectedIndexChanged"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>伪静态扩展名：</td><td><asp:RadioButtonList ID="rdolt_visualStaticPageExtName" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>aspx</asp:ListItem><asp:ListItem>html</asp:ListItem><asp:ListItem>htm</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>发布内容过滤：</td><td><asp:TextBox ID="txt_PublishContentFilter" runat="server" Width="300" /></td></tr>
            <tr><td>上传目录：</td><td><asp:TextBox ID="txt_uploadFolder" runat="server" Width="300" /></td></tr>
            <tr><td>生成静态页：</td><td><asp:RadioButtonList ID="rdolt_isCreateStaticPage" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>静态页扩展名：</td><td><asp:TextBox ID="txt_staticPageExtName" runat="server" Width="300" /></td></tr>
            <tr><td>静态页目录：</td><td><asp:TextBox ID="txt_staticPageFolder" runat="server" Width="300" /></td></tr>
            <tr><td>静态页存放方式：</td><td><asp:TextBox ID="txt_staticStorageForm" runat="server" Width="300" /></td></tr>
            <tr><td>软件自动审核：</td><td><asp:RadioButtonList ID="rdolt_autoAuditSoftware" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>热门关键字：</td><td><asp:TextBox ID="txt_HotTags" runat="server" Width="300" /> 逗号分隔，最多3个</td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
