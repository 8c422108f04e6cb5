<%@ Page Language="C#" CodeFile="Admin_SoftClassEdit.aspx.cs" Inherits="Admin_Admin_SoftClassEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>软件分类</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>软件分类</h3>
        <table>
            <tr><td>上级分类：</td><td><asp:DropDownList ID="DropSoftclass" runat="server" /></td></tr>
            <tr><td>分类名称：</td><td><valta:TextBox ID="txt_Classname" runat="server" ValidNull="false" /></td></tr>
            <tr><td>统计时间：</td><td><valta:TextBox ID="txt_Lasttiem" runat="server" /></td></tr>
            <tr><td>备注：</td><td><valta:TextBox ID="txt_Remark" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" />
                <a href="Admin_SoftClassList.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
