<%@ Page Language="C#" CodeFile="Admin_TemplateEdit.aspx.cs" Inherits="Admin_Admin_TemplateEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>模板管理</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>模板管理</h3>
        <p>模板：<asp:DropDownList ID="ddl_Template" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></p>
        <p><asp:TextBox ID="txt_Code" runat="server" TextMode="MultiLine" Rows="30" Columns="120" /></p>
        <asp:Button ID="btn_Save" runat="server" Text="保存并生成" OnClick="btn_Save_Click" />
    </form>
</body>
</html>
