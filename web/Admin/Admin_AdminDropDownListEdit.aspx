<%@ Page Language="C#" CodeFile="Admin_AdminDropDownListEdit.aspx.cs" Inherits="Admin_Admin_AdminDropDownListEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑下拉列表</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <script type="text/javascript" src="../Inc/adminEdit.js"></script>
        <h3>编辑下拉列表</h3>
        <table>
            <tr><td>常量名：</td><td><asp:TextBox ID="txt_ConstName" runat="server" /></td></tr>
            <tr><td>中文名称：</td><td><asp:TextBox ID="txt_ChinaName" runat="server" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txt_Remark" runat="server" /></td></tr>
        </table>
        <table id="items">
            <tr><th>选项名称</th><th>选项值</th><th>排序</th></tr>
        </table>
        <input type="button" value="添加选项" onclick="addItemRow('')" />
        <script type="text/javascript">$(function () { loadItemRows(); });</script>
        <asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /> <a href="Admin_AdminDropDownList.aspx">返回列表</a>
    </form>
</body>
</html>
