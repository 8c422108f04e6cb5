/*
 * Drives the public site over HTTP, seeding rows through the database insert functions and reading
 * pages back as HTML. AddClass, AddSoft and AddUser create rows with fixed defaults, and Reply
 * posts the Ajax comment form. Settings change in two ways: ReplyConfig saves fields through the
 * admin reply config page, while WithSystemParamter rewrites systemparamters.xml on disk, after
 * which Until polls because the site re-reads the file only once it notices the change. Tests that
 * change settings put them back in finally blocks, so a failing assertion does not leave the site
 * closed, refusing addresses or with altered comment rules for later tests.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ValtaLor.Tests;

/// <summary>
/// The front site: home, software pages, lists, downloads and comments.
/// </summary>
public class FrontTests
{
    private static int AddClass(string name, int parent)
    {
        // Returns the id from Ws_SoftwareClass_Insert; parent 0 gives a top level class, as Home
        // and Sort use.
        return (int)Site.Scalar("select Ws_SoftwareClass_Insert(className => '" + name + "', parentClassID => " + parent + ", lastCountTime => now()::timestamp, remark => '')");
    }

    private static int AddSoft(string name, int classId, string firstChar = "A", int downCount = 0, string addTime = "now()", string file = "/files/test.zip")
    {
        // Rows are inserted with isAudit 1 and needPointCount 0, and the remark is the name plus a
        // fixed suffix that SoftPage looks for. addTime is pasted inside parentheses as an SQL
        // expression, so a caller can pass now() + interval '1 hour'; downCount lets the ranking
        // tests order rows.
        return (int)Site.Scalar("select Ws_Software_Insert(softName => '" + name + "', softClass => " + classId + ", softClassName => '', addTime => (" + addTime + ")::timestamp, adderID => 1, adderLoginName => 'admin', "
            + "softLanguage => '简体中文', fileType => '.zip', rightType => '免费软件', runTimeEnvironment => 'Win10', needPointCount => 0, remark => '" + name + "的简介', staticPageURL => '', firstChar => '" + firstChar + "', "
            + "fileSize => '1MB', softImage => '', officialWebsite => '', downCount => " + downCount + ", replyCount => 0, isAudit => 1, softwareURL => '" + file + "', softwareURLids => '')");
    }

    private static void AddUser(string name, string password)
    {
        // The password is hashed in the database as upper(md5(...)), while the tests log in and
        // comment with the plain text; pointCount starts at 0, which CommentRefusals relies on.
        Site.Scalar("select Ws_User_Insert(loginName => '" + name + "', password => upper(md5('" + password + "')), email => '', chinaName => '', qqNum => '', msnNum => '', phone => '', mobilePhone => '', homePage => '', address => '', intro => '', "
            + "favCount => 0, groupID => 1, groupName => '', moneyCount => 0, pointCount => 0, userStatus => 2, question => '', answer => '')");
    }

    private static string Reply(Site site, int softId, string user, string password, string content, bool guest = false, string safeCode = "")
    {
        // nouser 1 marks a guest comment; safecode stays empty unless a test passes a captcha
        // answer.
        return site.Post("/Ajax/Reply.aspx", new() { ["id"] = softId.ToString(), ["username"] = user, ["password"] = password, ["nouser"] = guest ? "1" : "0", ["content"] = content, ["safecode"] = safeCode });
    }

    /// <summary>
    /// Asks again until the answer is as expected: the settings are re-read when the file change is noticed.
    /// </summary>
    private static string Until(Func<string> get, Func<string, bool> ok)
    {
        // Polls at most 80 more times with 250 ms pauses, about 20 seconds, and returns the last
        // answer whether or not ok held, so callers still assert on it.
        string html = get();
        for (int i = 0; i < 80 && !ok(html); i++)
        {
            Thread.Sleep(250);
            html = get();
        }
        return html;
    }

    /// <summary>
    /// Runs check with one setting of the test site's systemparamters.xml changed, then puts the file back.
    /// </summary>
    private static void WithSystemParamter(string from, string to, Action check, Func<bool> restored)
    {
        string path = Path.Combine(Site.Root, "Config/systemparamters.xml");
        string original = File.ReadAllText(path);
        // Without this check a missing from would make Replace write the file unchanged and the
        // test would wait on a setting that never changes.
        Assert.Contains(from, original);
        try
        {
            File.WriteAllText(path, original.Replace(from, to));
            check();
        }
        finally
        {
            // Restoring in finally puts the file back even when check throws; restored is then
            // polled, up to 80 times at 250 ms, so the next test sees the old setting.
            File.WriteAllText(path, original);
            for (int i = 0; i < 80 && !restored(); i++)
            {
                Thread.Sleep(250);
            }
        }
    }

    private static void ReplyConfig(Site admin, Dictionary<string, string> fields)
    {
        // A Get of the page precedes each Submit on it, the pattern this file follows for every
        // button post.
        admin.Get("/Admin/Admin_ReplyConfig.aspx");
        Assert.Contains("保存成功", admin.Submit("/Admin/Admin_ReplyConfig.aspx", "btn_Save", fields));
    }

    [Fact]
    public void Home()
    {
        int top = AddClass("首页一级分类", 0);
        AddClass("首页二级分类", top);
        // The software's name must appear as link text exactly twice on the home page.
        AddSoft("首页测试软件", top, downCount: 30000);
        Site.Scalar("select Ws_Link_Insert(linkText => '首页友情链接', linkClass => 0, LOGOURL => '', URL => 'http://example.org/', addTime => now()::timestamp, orderId => 1)");
        Site.Scalar("select Ws_Advertisement_Insert(adClass => 0, adCode => '<b>首页广告</b>', constName => 'IndexTop')");

        string html = new Site().Get("/Default.aspx");
        Assert.Contains("<h1 class=\"logo\"><a href=\"/\">ValtaLor软件下载</a></h1>", html);
        Assert.Contains(">首页一级分类</a>", html);
        Assert.Contains(">首页二级分类</a>", html);
        Assert.Equal(2, Regex.Matches(html, ">首页测试软件</a>").Count);
        Assert.Contains("<a href=\"http://example.org/\" target=\"_blank\">首页友情链接</a>", html);
        Assert.Contains("<b>首页广告</b>", html);
    }

    [Fact]
    public void SoftPage()
    {
        int cls = AddClass("详情分类", 0);
        int id = AddSoft("详情测试软件", cls);
        // The mirror from Ws_SoftwareURL_Insert is shown as a direct link to its URL, while the
        // ServerID=1 link goes through SoftDown.aspx.
        Site.Scalar("select Ws_SoftwareURL_Insert(serviceProvider => 8, softID => " + id + ", serverName => '详情镜像', URL => 'http://mirror.example/soft.zip')");
        Site.Scalar("select Ws_Reply_Insert(softID => " + id + ", userID => 0, userLoginName => '详情评论者', IPAddress => '10.1.2.3', addTime => now()::timestamp, replyContent => '详情评论内容', rating => 0, hasAud => 1)");

        var site = new Site();
        // Both addresses render the same details, so each assertion runs against each page.
        foreach (string page in new[] { "/Soft/Soft.aspx?id=", "/Soft/Default.aspx?id=" })
        {
            string html = site.Get(page + id);
            Assert.Contains("<h1>详情测试软件</h1>", html);
            Assert.Contains("详情测试软件的简介", html);
            Assert.Contains("<a href=\"/SoftDown.aspx?id=" + id + "&amp;ServerID=1\" target=\"_blank\">电信下载</a>", html);
            Assert.Contains("<a href=\"http://mirror.example/soft.zip\" target=\"_blank\">详情镜像</a>", html);
            Assert.Contains("详情评论内容", html);
            Assert.Contains("10.1.2.*", html);
        }
    }

    [Fact]
    public void SoftPageMissing()
    {
        var site = new Site();
        foreach (string page in new[] { "/Soft/Soft.aspx", "/Soft/Default.aspx" })
        {
            Assert.Contains("对不起，参数错误或数据不存在！", site.Get(page));
            Assert.Contains("对不起，参数错误或数据不存在！", site.Get(page + "?id=999999"));
            // Besides the error text, site.Html must carry none of the softInfo markup.
            Assert.DoesNotContain("softInfo", site.Html);
        }
    }

    [Fact]
    public void SoftList()
    {
        int cls = AddClass("列表分类", 0);
        // Sixteen matching rows against fifteen per page give two pages: 15 names on page 1 with
        // the text for 16 records on page 1 of 2, and exactly one name on page 2.
        for (int i = 1; i <= 16; i++)
        {
            AddSoft("分页测试软件" + i.ToString("00"), cls);
        }
        int other = AddClass("列表另一分类", 0);
        // The unusual firstChar Q9 keeps the first-character filter down to this single row.
        AddSoft("首字母测试软件", other, firstChar: "Q9");

        var site = new Site();
        string first = site.Get("/Soft/SoftList.aspx?keyWords=分页测试");
        Assert.Equal(15, Regex.Matches(first, "分页测试软件").Count);
        Assert.Contains("共16条记录 第1/2页", first);
        // The next-page link must carry keyWords so page 2 stays filtered.
        Assert.Contains("href=\"/Soft/SoftList.aspx?page=2&amp;keyWords=", first);
        Assert.Single(Regex.Matches(site.Get("/Soft/SoftList.aspx?keyWords=分页测试&page=2"), "分页测试软件"));

        string byChar = site.Get("/Soft/SoftList.aspx?firstChar=Q9");
        Assert.Contains("共1条记录", byChar);
        Assert.Contains(">首字母测试软件</a>", byChar);
        string byClass = site.Get("/Soft/SoftList.aspx?class=" + other);
        Assert.Contains("共1条记录", byClass);
        Assert.Contains(">首字母测试软件</a>", byClass);
    }

    [Fact]
    public void Sort()
    {
        int top = AddClass("分类页一级", 0);
        int sub = AddClass("分类页二级", top);
        string html = new Site().Get("/Soft/Sort.aspx");
        Assert.Contains("<dt><a href=\"/Soft/SoftList.aspx?class=" + top + "\">分类页一级</a></dt>", html);
        Assert.Contains("<a href=\"/Soft/SoftList.aspx?class=" + sub + "\">分类页二级</a>", html);
    }

    [Fact]
    public void TopSoft()
    {
        int cls = AddClass("排行分类", 0);
        // The lower-ranked row is inserted first, so the expected order can only come from
        // downCount, 32000 before 31000.
        int second = AddSoft("排行第二软件", cls, downCount: 31000);
        int first = AddSoft("排行第一软件", cls, downCount: 32000);
        string html = new Site().Get("/Soft/TopSoft.aspx");
        Assert.True(html.IndexOf("/Soft" + first + ".aspx\">排行第一软件") > 0);
        Assert.True(html.IndexOf("/Soft" + first + ".aspx\">排行第一软件") < html.IndexOf("/Soft" + second + ".aspx\">排行第二软件"));
    }

    [Fact]
    public void NewSoft()
    {
        int cls = AddClass("更新分类", 0);
        int older = AddSoft("较早更新软件", cls);
        // The newer row's addTime is an hour ahead, so it must be listed before the older one.
        int newer = AddSoft("最新更新软件", cls, addTime: "now() + interval '1 hour'");
        string html = new Site().Get("/Soft/NewSoft.aspx");
        Assert.True(html.IndexOf("/Soft" + newer + ".aspx\">最新更新软件") > 0);
        Assert.True(html.IndexOf("/Soft" + newer + ".aspx\">最新更新软件") < html.IndexOf("/Soft" + older + ".aspx\">较早更新软件"));
    }

    [Fact]
    public void Download()
    {
        int id = AddSoft("下载测试软件", 0, downCount: 40000, file: "/files/download-test.zip");
        // ServerURL of the Item with id 1 in ServerList.xml is the prefix expected in the
        // redirect.
        string server = XDocument.Load(Path.Combine(Site.Root, "Config/ServerList.xml")).Descendants("Item").First(i => (string)i.Attribute("id") == "1").Attribute("ServerURL").Value;

        // Redirects are not followed, so the 302 status and its Location header can be read.
        var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(Site.Url) };
        var answer = http.GetAsync("/SoftDown.aspx?id=" + id + "&ServerID=1").Result;
        Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
        Assert.Equal(server + "/files/download-test.zip", answer.Headers.Location.OriginalString);

        // After the one download the count endpoint reports 40000 while the column below already
        // holds 40001.
        Assert.Equal("{softClickCount:40000,softReplyCount:0}", new Site().Get("/Ajax/GetSoftCount.aspx?id=" + id));
        Assert.Equal(40001, Site.Scalar("select downCount from Ws_Software where id=" + id));
        Assert.Contains("<h1>下载测试软件</h1>", new Site().Get("/Soft/Soft.aspx?id=" + id));
    }

    [Fact]
    public void Comments()
    {
        int id = AddSoft("评论测试软件", 0);
        AddUser("commenter", "pw123");
        var site = new Site();

        string list = site.Get("/Ajax/Reply.aspx?id=" + id);
        Assert.Contains("共有0位网友发表了评论", list);
        Assert.Contains("onclick=replys()", list);

        string answer = Reply(site, id, "commenter", "pw123", "用户的评论");
        Assert.Contains("共有1位网友发表了评论", answer);
        // The poster's address is shown masked, as 127.0.0.* for this client.
        Assert.Contains("commenter(127.0.0.*)", answer);
        answer = Reply(site, id, "匿名用户", "", "游客的评论", guest: true);
        Assert.Contains("匿名用户(127.0.0.*)", answer);
        // Both posts, member and guest, raise replyCount to 2, and with default settings the
        // member's reply is stored with hasAud 1.
        Assert.Equal(2, Site.Scalar("select replyCount from Ws_Software where id=" + id));
        Assert.Equal(1, Site.Scalar("select hasAud from Ws_Reply where replyContent='用户的评论'"));

        string page = site.Get("/Soft/Soft.aspx?id=" + id);
        Assert.Contains("用户的评论", page);
        Assert.Contains("游客的评论", page);

        var member = new Site();
        // A logged-in session gets the reply form with its user name filled in, but the stored
        // password hash must not appear in it.
        Assert.Contains("欢迎您，commenter", member.Post("/Ajax/UserLogin.aspx", new() { ["userName"] = "commenter", ["passWord"] = "pw123" }));
        string form = member.Get("/Ajax/Reply.aspx?id=" + id);
        Assert.Contains("value=\"commenter\"", form);
        Assert.DoesNotContain((string)Site.Scalar("select password::text from Ws_User where loginName='commenter'"), form);
    }

    [Fact]
    public void CommentRefusals()
    {
        int id = AddSoft("评论规则软件", 0);
        AddUser("ruleuser", "pw123");
        var admin = Site.Admin();
        admin.Get("/Admin/Admin_ReplyConfig.aspx");
        // The current config form values are captured so the finally block can resubmit them.
        var saved = Site.FormValues(admin.Html);
        try
        {
            var site = new Site();
            Assert.Contains("alert('帐号或密码错误！')", Reply(site, id, "ruleuser", "wrong", "密码错误的评论"));
            Assert.Contains("alert('账号或密码不能为空！')", Reply(site, id, "ruleuser", "", "没有密码的评论"));

            ReplyConfig(admin, new() { ["txt_remarkCharLimit"] = "10" });
            // With a limit of 10, an 11-character comment is refused.
            Assert.Contains("alert('对不起，评论字数太多！')", Reply(site, id, "ruleuser", "pw123", new string('长', 11)));

            // Turning guests off removes the notuser element from the form and refuses a guest
            // post.
            ReplyConfig(admin, new() { ["rdolt_allowGuestRemark"] = "0" });
            Assert.DoesNotContain("id=\"notuser\"", site.Get("/Ajax/Reply.aspx?id=" + id));
            Assert.Contains("alert('对不起，游客不允许发表评论！')", Reply(site, id, "匿名用户", "", "游客评论", guest: true));

            // With auto audit off the reply is stored with hasAud 0 and appears neither in the
            // answer nor on the software page.
            ReplyConfig(admin, new() { ["rdolt_autoAuditRemark"] = "0" });
            string pending = Reply(site, id, "ruleuser", "pw123", "待审评论");
            Assert.Contains("需要审核", pending);
            Assert.DoesNotContain("待审评论", pending);
            Assert.Equal(0, Site.Scalar("select hasAud from Ws_Reply where replyContent='待审评论'"));
            Assert.DoesNotContain("待审评论", site.Get("/Soft/Soft.aspx?id=" + id));

            // ruleuser has pointCount 0 from AddUser, so a limit of 5 refuses the post; after
            // pointCount is set to 10 the same user posts, and the limit goes back to 0 so later
            // steps are not blocked.
            ReplyConfig(admin, new() { ["txt_remarkPointsLimit"] = "5" });
            Assert.Contains("alert('对不起，进的积分不足，不能发表评论！')", Reply(site, id, "ruleuser", "pw123", "积分不足的评论"));
            Site.Scalar("update Ws_User set pointCount=10 where loginName='ruleuser'");
            Assert.DoesNotContain("alert(", Reply(site, id, "ruleuser", "pw123", "积分足够的评论"));
            Assert.Equal(1L, (long)Site.Scalar("select count(*) from Ws_Reply where replyContent='积分足够的评论'"));
            ReplyConfig(admin, new() { ["txt_remarkPointsLimit"] = "0" });

            // A fresh Site posts twice in a row under a spacing of 3600: the first post passes,
            // the second is refused.
            ReplyConfig(admin, new() { ["txt_publishRemarkSpacing"] = "3600" });
            var often = new Site();
            Assert.DoesNotContain("alert(", Reply(often, id, "ruleuser", "pw123", "间隔评论一"));
            Assert.Contains("alert('您的评论发表的过于频繁，请稍候重试！')", Reply(often, id, "ruleuser", "pw123", "间隔评论二"));

            // With comments closed the Ajax answer is empty and the software page shows the closed
            // text; the count then confirms the spaced, closed and guest posts left no rows.
            ReplyConfig(admin, new() { ["rdolt_openRemark"] = "0" });
            Assert.Equal("", Reply(site, id, "ruleuser", "pw123", "关闭时的评论").Trim());
            Assert.Contains("对不起，评论功能已经关闭！", site.Get("/Soft/Soft.aspx?id=" + id));
            Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Reply where replyContent in ('间隔评论二', '关闭时的评论', '游客评论')"));
        }
        finally
        {
            // The saved values are resubmitted after a fresh Get, even if an assertion failed.
            admin.Get("/Admin/Admin_ReplyConfig.aspx");
            admin.Submit("/Admin/Admin_ReplyConfig.aspx", "btn_Save", saved);
        }
    }

    [Fact]
    public void CommentValidationCode()
    {
        int id = AddSoft("验证码评论软件", 0);
        AddUser("codeuser", "pw123");
        var site = new Site();
        WithSystemParamter("<RepmarkOpenValidationCode>0</RepmarkOpenValidationCode>", "<RepmarkOpenValidationCode>1</RepmarkOpenValidationCode>", () =>
        {
            // Polls until the reply form shows the safecode field, meaning the file change has
            // been picked up.
            Assert.Contains("id=\"safecode\"", Until(() => site.Get("/Ajax/Reply.aspx?id=" + id), html => html.Contains("id=\"safecode\"")));
            // A fresh Site that never fetched a captcha is refused even with a code supplied.
            Assert.Contains("alert('验证码错误！')", Reply(new Site(), id, "codeuser", "pw123", "没有验证码的评论", safeCode: "1234"));
            site.Captcha();
            // After a captcha is fetched, a wrong answer is still refused.
            Assert.Contains("alert('验证码错误！')", Reply(site, id, "codeuser", "pw123", "验证码错误的评论", safeCode: "abcd"));
            string answer = "";
            // Up to three tries, each answering with the text site.Captcha() returns, ending once
            // the answer contains the comment.
            for (int i = 0; i < 3 && !answer.Contains("验证码正确的评论"); i++)
            {
                answer = Reply(site, id, "codeuser", "pw123", "验证码正确的评论", safeCode: site.Captcha());
            }
            Assert.Contains("验证码正确的评论", answer);
        }, () => !site.Get("/Ajax/Reply.aspx?id=" + id).Contains("id=\"safecode\""));
    }

    [Fact]
    public void SiteClosedAndRefusedIP()
    {
        var site = new Site();
        // The site counts as open again once the update page shows its heading; this is the
        // restored check for both file changes.
        Func<bool> open = () => site.Get("/Soft/NewSoft.aspx").Contains("<h2>最近更新</h2>");
        WithSystemParamter("<SiteIsOpen>1</SiteIsOpen>", "<SiteIsOpen>0</SiteIsOpen>", () =>
        {
            // Until waits for the maintenance text, then a fresh Get is asserted on.
            Until(() => site.Get("/Soft/NewSoft.aspx"), h => h.Contains("网站维护中，请稍后访问！"));
            string html = site.Get("/Soft/NewSoft.aspx");
            Assert.Contains("<h2>网站维护中，请稍后访问！</h2>", html);
            Assert.DoesNotContain("最近更新</h2>", html);
        }, open);
        WithSystemParamter("<RefuseIP />", "<RefuseIP>10.9.9.9,127.0.0.1</RefuseIP>", () =>
        {
            string html = Until(() => site.Get("/Soft/TopSoft.aspx"), h => h.Contains("IP地址不允许访问"));
            Assert.Equal("<script type=\"text/javascript\">alert('对不起，您的IP地址不允许访问该网站！');window.close();</script>", html);
        }, open);
    }

    [Fact]
    public void UserControlsMatchTemplates()
    {
        var admin = Site.Admin();
        // Templates and controls pair up by index, and the index is also the ddl_Template value
        // that picks the template to save.
        string[] templates = { "TSoft.html", "TSoftList.html", "TSort.html", "TTopSoft.html", "TNewSoft.html", "TIndex.html" };
        string[] controls = { "ControlSoft.ascx", "ControlSoftList.ascx", "ControlSort.ascx", "ControlTopSoft.ascx", "ControlNewSoft.ascx", "ControlIndex.ascx" };
        for (int i = 0; i < controls.Length; i++)
        {
            string path = Path.Combine(Site.Root, "UserControl", controls[i]);
            string shipped = File.ReadAllText(path);
            DateTime written = File.GetLastWriteTimeUtc(path);
            admin.Get("/Admin/Admin_TemplateEdit.aspx");
            // Saving each template's file text must rewrite the matching user control, giving a
            // newer write time, with text identical to the control as it stood before.
            admin.Submit("/Admin/Admin_TemplateEdit.aspx", "btn_Save", new() { ["ddl_Template"] = i.ToString(), ["txt_Code"] = File.ReadAllText(Path.Combine(Site.Root, "Template", templates[i])) });
            Assert.True(File.GetLastWriteTimeUtc(path) > written);
            Assert.Equal(shipped, File.ReadAllText(path));
        }
    }
}
