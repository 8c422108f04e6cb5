// 前台页面脚本：登录框、下载计数和评论（/Ajax/UserLogin.aspx、LogOut.aspx、GetSoftCount.aspx、Reply.aspx）
$.ajaxSetup({ cache: false });

$(function () {
    $('#loginBox').load('/Ajax/UserLogin.aspx');
    var softId = $('#softInfo').attr('data-id');
    if (softId) {
        $('#softInfo .downlist a').click(function () {
            $.get('/Ajax/GetSoftCount.aspx', { id: softId }, function (data) {
                var count = eval('(' + data + ')');
                $('#softClickCount').text(count.softClickCount + 1);
            });
        });
        // 评论表单（已审核的评论由页面列出）
        $.get('/Ajax/Reply.aspx', { id: softId }, function (html) {
            $('#replyBox').append($('<div></div>').html(html).find('#formBox'));
        });
    }
});

// 登录
function login() {
    $.post('/Ajax/UserLogin.aspx', { userName: $('#userName').val(), passWord: $('#passWord').val(), SafeCode: $('#safeCode').val() || '' }, function (html) {
        $('#loginBox').html(html);
    });
    return false;
}

// 退出
function logout() {
    $.get('/Ajax/LogOut.aspx', function () {
        $('#loginBox').load('/Ajax/UserLogin.aspx');
    });
    return false;
}

// 匿名评论时不用填写用户名和密码
function noUserChecked() {
    var guest = document.getElementById('notuser').checked;
    document.getElementById('replyUserName').disabled = guest;
    document.getElementById('replyPassword').disabled = guest;
}

// 发表评论
function replys() {
    var guest = document.getElementById('notuser') != null && document.getElementById('notuser').checked;
    var content = $('#remark').val();
    if ($.trim(content) == '') {
        alert('请填写评论内容！');
        return;
    }
    var data = {
        id: $('#softInfo').attr('data-id'),
        username: guest ? '匿名用户' : $('#replyUserName').val(),
        password: guest ? '' : $('#replyPassword').val(),
        nouser: guest ? 1 : 0,
        content: content,
        safecode: $('#safecode').val() || ''
    };
    $.post('/Ajax/Reply.aspx', data, function (html) {
        if ($.trim(html) == '') {
            alert('对不起，评论功能已经关闭！');
            return;
        }
        $('#replyBox').html(html);
    });
}
