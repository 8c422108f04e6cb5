/*
 * Exercises the back office comment pages against rows written straight into Ws_Reply. NewReply
 * creates a software row through Site.NewSoftware and inserts one reply for it, so each test works
 * on rows of its own. CommentList covers listing, searching by user name, by rating and by sid,
 * the refusal of an empty search, and the audit, cancel-audit and delete buttons, reading hasAud
 * or the row count back after each. CommentEdit loads the editor, saves new content with an audit
 * state, then deletes through a query-string action on the list page.
 */
namespace ValtaLor.Tests;

/// <summary>
/// The back office's comment list and comment editor.
/// </summary>
public class CommentAdminTests
{
    private static int NewReply(string softName, string user, int rating)
    {
        int soft = Site.NewSoftware(softName);
        // The reply is stored with user id 0 and hasAud 2, the same value the cancel-audit button
        // is later asserted to write; the returning clause gives back the new id, which Scalar
        // yields as an object cast to int.
        return (int)Site.Scalar("insert into Ws_Reply(softID, userID, userLoginName, IPAddress, addTime, replyContent, rating, hasAud) values (" + soft + ", 0, '" + user + "', '127.0.0.1', now(), '评论内容', " + rating + ", 2) returning id");
    }

    [Fact]
    public void CommentList()
    {
        var site = Site.Admin();
        // Two replies on separately named software let each search prove it filters: results must
        // show the first and leave out the second.
        int id = NewReply("评论软件甲", "评论者甲", 7);
        NewReply("评论软件乙", "评论者乙", 1);

        Assert.Contains("评论软件甲", site.Get("/Admin/Admin_ReplyList.aspx"));
        string found = site.Submit("/Admin/Admin_ReplyList.aspx", "btn_Search", new() { ["searchby"] = "userLoginName", ["txt_SoftName"] = "评论者甲" });
        Assert.Contains("评论软件甲", found);
        Assert.DoesNotContain("评论软件乙", found);
        Assert.Contains("共1条记录", found);
        // The sid filter takes the software id read back from the reply row, and since NewReply
        // makes new software each time, one record is expected.
        Assert.Contains("共1条记录", site.Get("/Admin/Admin_ReplyList.aspx?sid=" + Site.Scalar("select softID from Ws_Reply where id=" + id)));
        // A rating search for 5 must leave out the reply rated 1.
        Assert.DoesNotContain("评论软件乙", site.Submit("/Admin/Admin_ReplyList.aspx", "btn_Search", new() { ["searchby"] = "rating", ["txt_SoftName"] = "5" }));
        Assert.Contains("搜索文本不能为空", site.Submit("/Admin/Admin_ReplyList.aspx", "btn_Search", new() { ["txt_SoftName"] = "" }));

        // Rows are picked by the Item field holding the reply id; hasAud reads 1 after audit and 2
        // after cancel.
        Assert.Contains("审核成功", site.Submit("/Admin/Admin_ReplyList.aspx", "btn_Audit", new() { ["Item"] = id.ToString() }));
        Assert.Equal(1, Site.Scalar("select hasAud from Ws_Reply where id=" + id));
        Assert.Contains("取消审核成功", site.Submit("/Admin/Admin_ReplyList.aspx", "btn_Cancelaudit", new() { ["Item"] = id.ToString() }));
        Assert.Equal(2, Site.Scalar("select hasAud from Ws_Reply where id=" + id));
        Assert.Contains("删除成功", site.Submit("/Admin/Admin_ReplyList.aspx", "btn_Dels", new() { ["Item"] = id.ToString() }));
        // count(*) comes back as a 64-bit value, hence the long cast and 0L.
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Reply where id=" + id));
    }

    [Fact]
    public void CommentEdit()
    {
        var site = Site.Admin();
        int id = NewReply("评论软件丙", "评论者丙", 3);
        string form = site.Get("/Admin/Admin_ReplyEdit.aspx?action=edits&id=" + id);
        Assert.Contains("评论软件丙", form);
        // The save posts new content and drop_isAudit 1, both read back below.
        Assert.Contains("编辑成功", site.Submit("/Admin/Admin_ReplyEdit.aspx?action=edits&id=" + id, "btn_Save", new() { ["txt_replyContent"] = "改过的评论", ["drop_isAudit"] = "1" }));
        // The ::text cast makes Scalar return a string so it compares equal to the expected text.
        Assert.Equal("改过的评论", Site.Scalar("select replyContent::text from Ws_Reply where id=" + id));
        Assert.Equal(1, Site.Scalar("select hasAud from Ws_Reply where id=" + id));

        // Deletion goes through a plain GET with action=Del; the response is ignored and only the
        // missing row is checked.
        site.Get("/Admin/Admin_ReplyList.aspx?action=Del&id=" + id);
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Reply where id=" + id));
    }
}
