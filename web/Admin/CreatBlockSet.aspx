<%@ Page Language="C#" CodeFile="CreatBlockSet.aspx.cs" Inherits="Admin_CreatBlockSet" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加模块</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>添加模块</h3>
        <table>
            <tr><td>模块名称：</td><td><asp:TextBox ID="txt_blockName" runat="server" /></td></tr>
            <tr><td>数据表：</td><td><asp:DropDownList ID="ddl_tbname" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_tbname_SelectedIndexChanged" /></td></tr>
            <tr><td>字段：</td><td><asp:CheckBoxList ID="Ckl_Cname" runat="server" RepeatColumns="6" /></td></tr>
            <tr><td>排序：</td><td><asp:DropDownList ID="ddl_sort" runat="server" />
                <asp:DropDownList ID="ddl_desc" runat="server"><asp:ListItem Value="DESC">降序</asp:ListItem><asp:ListItem Value="ASC">升序</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>条件：</td><td><asp:TextBox ID="txt_where" runat="server" Width="300" /> SQL条件，可为空</td></tr>
            <tr><td>条数：</td><td><asp:TextBox ID="txt_count" runat="server" Text="10" /></td></tr>
            <tr><td>缓存时间（秒）：</td><td><asp:TextBox ID="txt_TimeOut" runat="server" Text="60" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Preview" runat="server" Text="预览" OnClick="btn_Preview_Click" /> 已选字段：<asp:Label ID="lab_ziduan" runat="server" /></td></tr>
            <tr><td>模块模板：</td><td><asp:TextBox ID="txt_css" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /><br />
                {$for}与{$endfor}之间的内容按每条记录重复，{$字段说明}换成字段值，[网页扩展名]换成伪静态扩展名。</td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
