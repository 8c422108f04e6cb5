// 后台编辑页：用户组名称提示、下拉列表的选项行

// 下拉列表编辑页注册的 var name 会改写 window.name（所在框架的名称），先记下
var adminFrameName = window.name;

// 用户组名称提示：把 auto_complete_ajax.aspx 返回的全部用户组名称填入 datalist
function loadGroupNames(listId) {
    $.get("../Ajax/auto_complete_ajax.aspx", function (text) {
        var groups = eval("(" + text + ")");
        for (var i = 0; i < groups.length; i++) {
            $("<option />").attr("value", groups[i].name).appendTo("#" + listId);
        }
    }, "text");
}

// 添加一个选项行：名称、值、排序，值和排序默认为行号
function addItemRow(text) {
    var n = $("#items tr").length;
    var row = $("<tr><td><input name=\"txt_Item_name\" /></td><td><input name=\"txt_Item_Value\" /></td><td><input name=\"txt_Item_Index\" /></td></tr>").appendTo("#items");
    row.find("input").eq(0).val(text);
    row.find("input").eq(1).val(n);
    row.find("input").eq(2).val(n);
}

// 编辑时页面注册了选项名称数组 name：每个名称一行，再加一个空行
function loadItemRows() {
    if (name != adminFrameName) {
        var names = String(name).split(",");
        window.name = adminFrameName;
        for (var i = 0; i < names.length; i++) {
            addItemRow(names[i]);
        }
    }
    addItemRow("");
}
