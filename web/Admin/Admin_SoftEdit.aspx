<%@ Page Language="C#" Inherits="Admin_Admin_SoftEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>软件编辑</title>
    <link href="css/style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function checkSoftName(box) {
            $.get("/Ajax/SoftExist.aspx", { SoftName: box.value, id: "<%= RequestInt("id") %>", t: Math.random() }, function (r) {
                if (r == "1") { alert("该软件名称已存在！"); box.focus(); }
            });
        }
    </script>
</head>
<body>
    <form id="uploadForm" runat="server" enctype="multipart/form-data">
        <h3>软件编辑</h3>
        <table>
            <tr><td>软件名称：</td><td><valta:TextBox ID="txt_SoftName" runat="server" ValidNull="false" onchange="checkSoftName(this)" /></td>
                <td>发布人：</td><td><valta:TextBox ID="txt_AdderLoginName" runat="server" /></td></tr>
            <tr><td>下载次数：</td><td><valta:TextBox ID="txt_DownCount" runat="server" Text="0" /></td>
                <td>更新时间：</td><td><valta:TextBox ID="txt_AddTime" runat="server" /></td></tr>
            <tr><td>所需点数：</td><td><valta:TextBox ID="txt_NeedPointCount" runat="server" Text="0" /></td>
                <td>软件分类：</td><td><asp:DropDownList ID="DropsoftClass" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="DropsoftClass" ErrorMessage="请先添加软件分类" /></td></tr>
            <tr><td>评论数：</td><td><valta:TextBox ID="txt_ReplyCount" runat="server" Text="0" /></td>
                <td>授权方式：</td><td><asp:DropDownList ID="drop_RightType" runat="server" /></td></tr>
            <tr><td>推荐数：</td><td><valta:TextBox ID="txt_recommendCount" runat="server" Text="0" /></td>
                <td>是否审核：</td><td><asp:DropDownList ID="drop_isAudit" runat="server" /></td></tr>
            <tr><td>年下载：</td><td><valta:TextBox ID="txt_downYearCount" runat="server" Text="0" /></td>
                <td>软件语言：</td><td><asp:DropDownList ID="drop_SoftLanguage" runat="server" /></td></tr>
            <tr><td>月下载：</td><td><valta:TextBox ID="txt_downMonthCount" runat="server" Text="0" /></td>
                <td>官方网站：</td><td><valta:TextBox ID="txt_OfficialWebsite" runat="server" /></td></tr>
            <tr><td>周下载：</td><td><valta:TextBox ID="txt_downWeekCount" runat="server" Text="0" /></td>
                <td>软件地址：</td><td><valta:TextBox ID="txt_softUrl" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>日下载：</td><td><valta:TextBox ID="txt_downDayCount" runat="server" Text="0" /></td>
                <td>软件图片：</td><td><asp:FileUpload ID="fil_SoftImage" runat="server" />
                    <asp:RegularExpressionValidator ID="FileUpLoadValidator" runat="server" ControlToValidate="fil_SoftImage" ValidationExpression="^.+\.(jpg|jpeg|gif|png|bmp|JPG|JPEG|GIF|PNG|BMP)$" ErrorMessage="图片只能是jpg、gif、png、bmp格式" /></td></tr>
            <tr><td>上传软件：</td><td colspan="3"><asp:FileUpload ID="SoftUpload" runat="server" />
                    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="SoftUpload" ValidationExpression="^.+\.(zip|rar|exe|7z|ZIP|RAR|EXE|7Z)$" ErrorMessage="软件只能是zip、rar、exe、7z格式" /></td></tr>
            <tr><td>运行环境：</td><td colspan="3"><asp:CheckBoxList ID="CheckrunTimeEnvironment" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>下载服务器：</td><td colspan="3"><asp:CheckBoxList ID="Checksofturl" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>下载地址：</td><td colspan="3"><%= BuildSoftServerList(RequestInt("id")) %></td></tr>
            <tr><td>软件说明：</td><td colspan="3"><valta:TextBox ID="txt_Remark" runat="server" TextMode="MultiLine" Rows="8" Columns="70" /></td></tr>
            <tr><td></td><td colspan="3"><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" />
                <valta:Button ID="btn_return" runat="server" Text="返回列表" CausesValidation="false" OnClientClick="location.href='Admin_SoftList.aspx';return false;" /></td></tr>
        </table>
    </form>
</body>
</html>
