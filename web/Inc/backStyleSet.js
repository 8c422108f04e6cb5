// 后台列表：鼠标经过时高亮表格行
$(function () {
    $("table tr").hover(function () { $(this).addClass("over"); }, function () { $(this).removeClass("over"); });
});
