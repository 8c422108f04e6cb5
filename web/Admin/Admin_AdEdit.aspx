<%@ Page Language="C#" CodeFile="Admin_AdEdit.aspx.cs" Inherits="Admin_Admin_AdEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑广告</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>编辑广告</h3>
        <table>
            <tr><td>常量名：</td><td><asp:TextBox ID="txt_ConstName" runat="server" /> 模板中用 {$Ad.常量名#} 显示</td></tr>
            <tr><td>广告代码：</td><td><asp:TextBox ID="txt_Code" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /> <a href="Admin_AdList.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
