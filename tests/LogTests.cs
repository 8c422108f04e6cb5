/*
 * Checks the back office log pages against rows added with Ws_Log_Insert: a logClass 3 row is
 * found on the list, under the dropLog filter and in the log view, then removed by the delete
 * button. Filtering and paging post __EVENTTARGET naming dropLog or AspNetPager1, so Submit is
 * called with a null button.
 */
namespace ValtaLor.Tests;

/// <summary>
/// The back office's log list and log view.
/// </summary>
public class LogTests
{
    [Fact]
    public void Logs()
    {
        var site = Site.Admin();
        Site.Scalar("select Ws_Log_Insert(logClass => 3, addtime => now()::timestamp, adderID => 0, adderLoginName => '日志测试', IPAddress => '10.1.2.3', remark => '程序错误说明')");
        // max(id) read straight after the insert picks up that row's id.
        int id = (int)Site.Scalar("select max(id) from Ws_Log");

        Assert.Contains("日志测试", site.Get("/Admin/Admin_LogList.aspx"));
        Site.Scalar("select Ws_Log_Insert(logClass => 1, addtime => now()::timestamp, adderID => 0, adderLoginName => '其他日志', IPAddress => '10.1.2.4', remark => '')");
        string byType = site.Submit("/Admin/Admin_LogList.aspx", null, new() { ["dropLog"] = "3", ["__EVENTTARGET"] = "dropLog" });
        Assert.Contains("日志测试", byType);
        // The expected count is read from the table rather than fixed.
        Assert.Contains("共" + Site.Scalar("select count(*) from Ws_Log where logClass=3") + "条记录", byType);
        // Paging to page 1 keeps the class 3 filter, so the class 1 entry stays out.
        string paged = site.Submit("/Admin/Admin_LogList.aspx", null, new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "1" });
        Assert.Contains("日志测试", paged);
        Assert.DoesNotContain("其他日志", paged);
        // Filtering on class 2 must leave out the class 3 entry.
        Assert.DoesNotContain("日志测试", site.Submit("/Admin/Admin_LogList.aspx", null, new() { ["dropLog"] = "2", ["__EVENTTARGET"] = "dropLog" }));

        string view = site.Get("/Admin/Admin_LogEdit.aspx?action=edits&id=" + id);
        Assert.Contains("程序错误", view);
        Assert.Contains("10.1.2.3", view);

        site.Get("/Admin/Admin_LogList.aspx");
        Assert.Contains("删除成功", site.Submit("/Admin/Admin_LogList.aspx", "btn_Dels", new() { ["Item"] = id.ToString() }));
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Log where id=" + id));
    }
}
