<%@ Page Language="C#" CodeFile="Admin_Collect_Edit.aspx.cs" Inherits="Admin_Admin_Collect_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改采集规则</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>修改采集规则</h3>
        <p><asp:Label ID="lab_Message" runat="server" ForeColor="Red" Text="这里将显示出错信息" /></p>
        <div id="first" runat="server">
            <table>
                <tr><th colspan="2">第一步：列表页</th></tr>
                <tr><td>规则名称：</td><td><valta:TextBox ID="txt_name" runat="server" ValidNull="false" /></td></tr>
                <tr><td>规则说明：</td><td><valta:TextBox ID="txt_remark" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
                <tr><td>网页编码：</td><td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Selected="True">GB2312</asp:ListItem><asp:ListItem>UTF-8</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>列表页地址：</td><td><valta:TextBox ID="txt_url" runat="server" Columns="60" /></td></tr>
                <tr><td>列表捕捉范围：</td><td><valta:TextBox ID="txt_fanwei" runat="server" Columns="60" /> 开始标记$结束标记</td></tr>
                <tr><td>软件链接特征：</td><td><valta:TextBox ID="txt_tezheng" runat="server" Columns="60" /> 正则表达式，软件ID处写(\d*)</td></tr>
                <tr><td></td><td><valta:Button ID="btn_firstnext" runat="server" Text="下一步" OnClick="btn_firstnext_Click" /></td></tr>
            </table>
        </div>
        <div id="second" runat="server">
            <table>
                <tr><th colspan="3">第二步：软件信息页</th></tr>
                <tr><td>软件ID列表：</td><td colspan="2"><valta:TextBox ID="txt_idlist" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
                <tr><td>列表分页地址：</td><td colspan="2"><valta:TextBox ID="txt_biaozhunpage" runat="server" Columns="60" /> 页码处写{$pageid$}</td></tr>
                <tr><td>软件信息页地址：</td><td colspan="2"><valta:TextBox ID="txt_softurl" runat="server" Columns="60" /> 软件ID处写{$softid$}</td></tr>
                <tr><td>信息捕捉范围：</td><td colspan="2"><valta:TextBox ID="txt_ruanjianfanwei" runat="server" Columns="60" /> 开始标记$结束标记</td></tr>
                <tr><td>软件名称：</td><td><valta:TextBox ID="txt_softname" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_softname" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>一级分类：</td><td><valta:TextBox ID="txt_typefirst" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_typefirst" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>二级分类：</td><td><valta:TextBox ID="txt_typesecond" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_typesecond" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>软件大小：</td><td><valta:TextBox ID="txt_size" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_size" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>软件类别：</td><td><valta:TextBox ID="txt_class" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_class" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>软件语言：</td><td><valta:TextBox ID="txt_lan" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_lan" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>授权方式：</td><td><valta:TextBox ID="txt_shouquan" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_shouquan" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>运行环境：</td><td><valta:TextBox ID="txt_plat" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_plat" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>更新时间：</td><td><valta:TextBox ID="txt_time" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_time" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>官方网站：</td><td><valta:TextBox ID="txt_web" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_web" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>软件图片：</td><td><valta:TextBox ID="txt_img" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_img" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem>截取</asp:ListItem><asp:ListItem Selected="True">正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>软件介绍：</td><td><valta:TextBox ID="txt_intro" runat="server" Columns="50" /></td>
                    <td><asp:RadioButtonList ID="rdolt_intro" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td>下载地址页面：</td><td><valta:TextBox ID="txt_isdown" runat="server" Columns="50" Text="0" /> 0 表示下载地址在软件信息页</td>
                    <td><asp:RadioButtonList ID="rdolt_isdown" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">截取</asp:ListItem><asp:ListItem>正则表达式</asp:ListItem></asp:RadioButtonList></td></tr>
                <tr><td></td><td colspan="2"><valta:Button ID="btn_secnodabove" runat="server" Text="上一步" OnClick="btn_secnodabove_Click" />
                    <valta:Button ID="btn_secnodnext" runat="server" Text="下一步" OnClick="btn_secnodnext_Click" /></td></tr>
            </table>
        </div>
        <div id="third" runat="server">
            <table>
                <tr><th colspan="2">第三步：下载地址</th></tr>
                <tr><td>采集结果：</td><td><valta:TextBox ID="txt_downliast" runat="server" TextMode="MultiLine" Rows="14" Columns="60" /></td></tr>
                <tr><td>下载地址捕捉范围：</td><td><valta:TextBox ID="txt_downfanwei" runat="server" Columns="60" /> 开始标记$结束标记</td></tr>
                <tr><td>下载地址特征：</td><td><valta:TextBox ID="txt_downtezheng" runat="server" Columns="60" /> 正则表达式，$1 为地址，$2 为服务器名</td></tr>
                <tr><td></td><td><valta:Button ID="btn_down_above" runat="server" Text="上一步" OnClick="btn_down_above_Click" />
                    <valta:Button ID="btn_down_next" runat="server" Text="下一步" OnClick="btn_down_next_Click" /></td></tr>
            </table>
        </div>
        <div id="fourth" runat="server">
            <table>
                <tr><th colspan="2">第四步：保存规则</th></tr>
                <tr><td>下载地址：</td><td><valta:TextBox ID="txt_download" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
                <tr><td></td><td><valta:Button ID="btn_save_above" runat="server" Text="上一步" OnClick="btn_save_above_Click" />
                    <valta:Button ID="btn_save" runat="server" Text="保存规则" OnClick="btn_save_Click" /></td></tr>
            </table>
        </div>
    </form>
</body>
</html>
