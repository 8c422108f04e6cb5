<%@ Page Language="C#" CodeFile="Admin_StaticBlock_Edit.aspx.cs" Inherits="Admin_Admin_StaticBlock_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑静态模块</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>编辑静态模块</h3>
        <table>
            <tr><td>模块名称：</td><td><asp:TextBox ID="txt_blockName" runat="server" /></td></tr>
            <tr><td>查找软件：</td><td><asp:TextBox ID="txt_keywords" runat="server" /> <asp:Button ID="btn_search" runat="server" Text="搜索" OnClick="btn_search_Click" /></td></tr>
            <tr><td>选择软件：</td><td>
                <table><tr>
                    <td><asp:ListBox ID="ListBox1" runat="server" SelectionMode="Multiple" Rows="10" Width="200" /></td>
                    <td><asp:Button ID="btn_add" runat="server" Text="添加 &gt;" OnClick="btn_add_Click" /><br />
                        <asp:Button ID="btn_addall" runat="server" Text="全部添加 &gt;&gt;" OnClick="btn_addall_Click" /><br />
                        <asp:Button ID="btn_canel" runat="server" Text="&lt; 移除" OnClick="btn_canel_Click" /><br />
                        <asp:Button ID="btn_canelall" runat="server" Text="&lt;&lt; 全部移除" OnClick="btn_canelall_Click" /></td>
                    <td><asp:ListBox ID="ListBox2" runat="server" SelectionMode="Multiple" Rows="10" Width="200" /></td>
                </tr></table></td></tr>
            <tr><td>字段：</td><td><asp:CheckBoxList ID="Ckl_cname" runat="server" RepeatColumns="6" /></td></tr>
            <tr><td></td><td><asp:Button ID="btn_Preview" runat="server" Text="预览" OnClick="btn_Preview_Click" /> 已选字段：<asp:Label ID="lab_ziduan" runat="server" /></td></tr>
            <tr><td>模块模板：</td><td><asp:TextBox ID="txt_css" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /><br />
                {$for}与{$endfor}之间的内容按每个软件重复，{$字段说明}换成字段值，[网页扩展名]换成伪静态扩展名。</td></tr>
            <tr><td></td><td><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
