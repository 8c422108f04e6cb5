/*
 * Tests the back office's software pages against data put straight into the database through the
 * site's stored functions, so each test knows the ids it expects. Names get a random suffix from
 * Unique, so rows left by other runs never match a search. Row spots a row's checkbox in a list
 * page, Saved reads a column of Ws_Software, and OnSite maps a saved URL to a file under
 * Site.Root. Upload posts the edit form as multipart data because that form takes files, which
 * Site.Submit cannot send.
 */
using System.Net;
using System.Net.Http.Headers;

namespace ValtaLor.Tests;

/// <summary>
/// The back office's software list, software edit and software classes.
/// </summary>
public class SoftAdminTests
{
    /// <summary>
    /// Image bytes uploaded as a software image and later compared with the file the site saved.
    /// </summary>
    private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

    private static string Unique(string name)
    {
        // Adds six hex digits of a new Guid; "列表" becomes, say, "列表3f9a1c".
        return name + Guid.NewGuid().ToString("N").Substring(0, 6);
    }

    private static int SoftClass(string name, int parent)
    {
        // Calls the insert function and returns the new class id it yields.
        return (int)Site.Scalar("select Ws_SoftwareClass_Insert('" + name + "', " + parent + ", now()::timestamp, '')");
    }

    private static int Soft(string name, string className, int downCount, int replyCount, string softwareURL, string softImage)
    {
        // Inserts the software row first, since the count row below needs its id.
        int id = (int)Site.Scalar("select Ws_Software_Insert('" + name + "', 0, '" + className + "', now()::timestamp, 0, 'admin', '简体中文', 'zip', '免费软件', 'WinXP', 0, '', '', 'C', '1KB', '" + softImage + "', '', " + downCount + ", " + replyCount + ", 1, '" + softwareURL + "', '')");
        // The matching count row; the delete test later expects it to be removed along with the
        // software.
        Site.Scalar("select Ws_SoftwareCount_Insert('" + name + "', " + id + ", " + downCount + ", 0, 0, 0, 0, 0, now()::timestamp)");
        return id;
    }

    private static string Row(int id)
    {
        // The checkbox each list row carries; finding it proves the row is on the page.
        return "name=\"Item\" value=\"" + id + "\"";
    }

    /// <summary>
    /// Posts the page last fetched as multipart/form-data with its current values, the fields, the button and the files.
    /// </summary>
    private static string Upload(Site site, string button, Dictionary<string, string> fields, params (string field, string file, byte[] data)[] files)
    {
        // site.Html must be the edit form just fetched: its current values are the base, and the
        // fields override them.
        var values = Site.FormValues(site.Html);
        foreach (var f in fields)
        {
            values[f.Key] = f.Value;
        }
        // The button goes in with a fixed caption, as Submit would add it.
        values[button] = "保存";
        var content = new MultipartFormDataContent();
        foreach (var v in values)
        {
            var part = new StringContent(v.Value);
            // Text parts go without a content type, as a browser sends plain form fields.
            part.Headers.ContentType = null;
            content.Add(part, v.Key);
        }
        foreach (var f in files)
        {
            var part = new ByteArrayContent(f.data);
            part.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            // Passing a file name makes this a file part, which the page can read as an upload.
            content.Add(part, f.field, f.file);
        }
        // A separate client over the visitor's cookies keeps the login. Its reply is not stored in
        // site.Last or site.Html, so the site still holds the form.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }) { BaseAddress = new Uri(Site.Url) };
        var response = http.PostAsync(site.Last.RequestMessage.RequestUri.PathAndQuery, content).Result;
        return response.Content.ReadAsStringAsync().Result;
    }

    private static string Saved(string column, int id)
    {
        // Convert.ToString turns numbers and nulls into text the asserts can compare.
        return Convert.ToString(Site.Scalar("select " + column + " from Ws_Software where id=" + id));
    }

    private static string OnSite(string url)
    {
        // Maps a site path such as /softimg/x.png to the file under Site.Root.
        return Path.Combine(Site.Root, url.TrimStart('/'));
    }

    [Fact]
    public void SoftList()
    {
        var site = Site.Admin();
        string prefix = Unique("列表");
        var ids = new List<int>();
        // Sixteen plain rows plus the one with large counts make 17.
        for (int i = 1; i <= 16; i++)
        {
            ids.Add(Soft(prefix + "-" + i, "列表分类", 0, 0, "", ""));
        }
        int many = Soft(prefix + "-多", "列表分类", 900000001, 800000001, "", "");

        site.Get("/Admin/Admin_SoftList.aspx");
        // The list shows 15 rows a page, newest first. Page 1 holds many and ids[15] down to
        // ids[2]; page 2 holds ids[1] and ids[0].
        string page1 = site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "softName", ["txt_SoftName"] = prefix });
        Assert.Contains(Row(many), page1);
        Assert.Contains("共17条记录 第1/2页", page1);
        Assert.Contains(Row(ids[2]), page1);
        Assert.DoesNotContain(Row(ids[1]), page1);
        // Pages through an AspNetPager postback: no button, __EVENTTARGET naming the pager and
        // argument 2. It is posted from page 1's form, so the search stays in effect.
        string page2 = site.Submit("/Admin/Admin_SoftList.aspx", null, new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        Assert.Contains(Row(ids[1]), page2);
        Assert.Contains(Row(ids[0]), page2);
        Assert.DoesNotContain(Row(many), page2);

        site.Get("/Admin/Admin_SoftList.aspx");
        // Searching by download count with 900000000 finds the row with 900000001 but not the rows
        // with 0.
        string byDown = site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "downCount", ["txt_SoftName"] = "900000000" });
        Assert.Contains(Row(many), byDown);
        Assert.DoesNotContain(Row(ids[0]), byDown);
        string byReply = site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "replyCount", ["txt_SoftName"] = "800000000" });
        Assert.Contains(Row(many), byReply);
        Assert.DoesNotContain(Row(ids[0]), byReply);

        // Searches again, so the list holds the test's rows before the batch actions.
        site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "softName", ["txt_SoftName"] = prefix });
        // Item carries the ticked ids comma-separated, as checked boxes sharing one name are
        // posted; cancelling sets isAudit to 2.
        Assert.Contains("取消审核成功", site.Submit("/Admin/Admin_SoftList.aspx", "btn_Cancelaudit", new() { ["Item"] = ids[3] + "," + ids[4] }));
        Assert.Equal("2", Saved("isAudit", ids[3]));
        Assert.Equal("2", Saved("isAudit", ids[4]));
        // Posts from the reply to the cancel, which shows the same search; auditing sets isAudit
        // back to 1.
        Assert.Contains("审核成功", site.Submit("/Admin/Admin_SoftList.aspx", "btn_Audit", new() { ["Item"] = ids[4].ToString() }));
        Assert.Equal("1", Saved("isAudit", ids[4]));

        // Builds a row whose file and image exist on disk, plus a reply, so the batch delete can
        // be checked to remove the row, its count row, its replies and both files.
        string file = "/UploadFiles/" + prefix + ".zip", image = "/softimg/" + prefix + ".png";
        Directory.CreateDirectory(OnSite("/UploadFiles"));
        Directory.CreateDirectory(OnSite("/softimg"));
        File.WriteAllBytes(OnSite(file), new byte[] { 1, 2, 3 });
        File.WriteAllBytes(OnSite(image), Png);
        int withFiles = Soft(prefix + "-文件", "列表分类", 0, 0, file, image);
        Site.Scalar("select Ws_Reply_Insert(" + withFiles + ", 0, 'someone', '127.0.0.1', now()::timestamp, '评论', 5, 1)");
        site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "softName", ["txt_SoftName"] = prefix });
        // Deletes two rows at once; the reply no longer lists the deleted row.
        string deleted = site.Submit("/Admin/Admin_SoftList.aspx", "btn_Dels", new() { ["Item"] = withFiles + "," + ids[5] });
        Assert.Contains("删除成功", deleted);
        Assert.DoesNotContain(Row(withFiles), deleted);
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Software where id in (" + withFiles + "," + ids[5] + ")"));
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_SoftwareCount where SoftWareID=" + withFiles));
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Reply where softID=" + withFiles));
        Assert.False(File.Exists(OnSite(file)));
        Assert.False(File.Exists(OnSite(image)));

        // A GET with action=Del deletes a single row.
        site.Get("/Admin/Admin_SoftList.aspx?action=Del&id=" + ids[6]);
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Software where id=" + ids[6]));
    }

    [Fact]
    public void SoftListSearchRules()
    {
        var site = Site.Admin();
        string className = Unique("搜索分类");
        int id = Soft(Unique("搜索"), className, 3, 0, "", "");
        // Marked as not audited, so the audit-state searches below can find it.
        Site.Scalar("update Ws_Software set isAudit=2 where id=" + id);

        site.Get("/Admin/Admin_SoftList.aspx");
        Assert.Contains("搜索文本不能为空", site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["txt_SoftName"] = "" }));
        // A count search with a text that is no number searches names and class names.
        Assert.Contains(Row(id), site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "downCount", ["txt_SoftName"] = className }));
        // Searching by audit state 2 finds the row, and state 1 does not.
        Assert.Contains(Row(id), site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "isAudit", ["txt_SoftName"] = "2" }));
        Assert.DoesNotContain(Row(id), site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "isAudit", ["txt_SoftName"] = "1" }));
    }

    [Fact]
    public void SoftEdit()
    {
        var site = Site.Admin();
        string topName = Unique("编辑顶级"), subName = Unique("编辑子类"), name = Unique("编辑软件");
        // A top class and a sub class, so that the class drop-down shows the nesting.
        int top = SoftClass(topName, 0);
        int sub = SoftClass(subName, top);

        string form = site.Get("/Admin/Admin_SoftEdit.aspx");
        // Sub classes are listed under their parent with a ┣ prefix.
        Assert.Contains("<option value=\"" + sub + "\">┣" + subName + "</option>", form);
        Assert.Contains("<option value=\"3\">商业软件</option>", form);
        Assert.Contains("<option value=\"2\">繁体中文</option>", form);
        // The form calls SoftExist to check names, and the name field is marked required.
        Assert.Contains("/Ajax/SoftExist.aspx", form);
        Assert.Matches("name=\"txt_SoftName\"[^>]* required=\"required\"", form);
        Assert.Contains("name=\"serviceName\" readonly=\"readonly\" type=\"text\" style=\"width:93px;border:solid 0px transparent;\" value=\"网通下载\"", form);
        // Posts the new software with an image and a four-byte package. The $-numbered names tick
        // items of the checkbox lists, which show up as Win7,Linux and as the mirror names in the
        // check below.
        string added = Upload(site, "btn_Save", new()
        {
            ["txt_SoftName"] = name, ["DropsoftClass"] = sub.ToString(), ["drop_RightType"] = "3", ["drop_SoftLanguage"] = "2", ["drop_isAudit"] = "2",
            ["txt_NeedPointCount"] = "5", ["txt_DownCount"] = "12", ["txt_ReplyCount"] = "3", ["txt_recommendCount"] = "4",
            ["txt_downYearCount"] = "11", ["txt_downMonthCount"] = "10", ["txt_downWeekCount"] = "9", ["txt_downDayCount"] = "8",
            ["txt_OfficialWebsite"] = "http://example.org/", ["txt_Remark"] = "软件说明",
            ["CheckrunTimeEnvironment$1"] = "2", ["CheckrunTimeEnvironment$3"] = "4", ["Checksofturl$1"] = "2",
        }, ("fil_SoftImage", "logo.png", Png), ("SoftUpload", "setup.zip", new byte[] { 80, 75, 5, 6 }));
        Assert.Contains("添加成功", added);

        int id = (int)Site.Scalar("select id from Ws_Software where softName='" + name + "'");
        // Compares many columns in one concat_ws string. The adder is admin, fileType zip comes
        // from setup.zip, and fileSize 4B comes from the four uploaded bytes.
        Assert.Equal(sub + "|" + subName + "|admin|繁体中文|商业软件|Win7,Linux|5|软件说明|http://example.org/|12|3|2|zip|4B|电信下载,网通下载",
            Saved("concat_ws('|', softClass, softClassName, adderLoginName, softLanguage, rightType, runTimeEnvironment, needPointCount, remark, officialWebsite, downCount, replyCount, isAudit, fileType, fileSize, softwareURLids)", id));
        // The period counts and the recommend count go to Ws_SoftwareCount, not Ws_Software.
        Assert.Equal("11|10|9|8|4", Convert.ToString(Site.Scalar("select concat_ws('|', downYearCount, downMonthCount, downWeekCount, downDayCount, recommendCount) from Ws_SoftwareCount where SoftWareID=" + id)));
        string file = Saved("softwareURL", id), image = Saved("softImage", id);
        // The package is saved under the software's name with the upload's extension, and its
        // bytes are unchanged.
        Assert.EndsWith("/" + name + ".zip", file);
        Assert.Equal(new byte[] { 80, 75, 5, 6 }, File.ReadAllBytes(OnSite(file)));
        Assert.StartsWith("/softimg/", image);
        Assert.Equal(Png, File.ReadAllBytes(OnSite(image)));

        // SoftExist answers 1 for a taken name, 0 when the only match is the id being edited, and
        // 0 for an unknown name.
        Assert.Equal("1", site.Get("/Ajax/SoftExist.aspx?SoftName=" + WebUtility.UrlEncode(name)));
        Assert.Equal("0", site.Get("/Ajax/SoftExist.aspx?SoftName=" + WebUtility.UrlEncode(name) + "&id=" + id));
        Assert.Equal("0", site.Get("/Ajax/SoftExist.aspx?SoftName=" + WebUtility.UrlEncode(Unique("无此软件"))));

        // Adds an address for mirror 2 directly, so the edit page must show it and tick its box.
        Site.Scalar("select Ws_SoftwareURL_Insert(2, " + id + ", '电信下载', 'http://mirror.example/" + id + ".zip')");
        // Fetched right before Upload, so its form is the one posted.
        string edit = site.Get("/Admin/Admin_SoftEdit.aspx?action=edits&id=" + id);
        Assert.Contains("value=\"http://mirror.example/" + id + ".zip\"", edit);
        Assert.Contains("name=\"Checksofturl$1\" checked=\"checked\"", edit);
        Assert.Contains("name=\"CheckrunTimeEnvironment$3\" checked=\"checked\"", edit);
        Assert.Contains("value=\"" + file + "\"", edit);
        Assert.Contains("<option selected=\"selected\" value=\"2\">繁体中文</option>", edit);
        Assert.Contains("<option value=\"1\">简体中文</option>", edit);
        string renamed = name + "改";
        // Renames the software and uploads a new package without an image. The old file is
        // removed, the new one is saved with fileType rar, and the image, mirrors, language and
        // right type stay as they were.
        Assert.Contains("编辑成功", Upload(site, "btn_Save", new() { ["txt_SoftName"] = renamed, ["txt_downWeekCount"] = "19" }, ("SoftUpload", "setup.rar", new byte[] { 82, 97, 114 })));
        Assert.False(File.Exists(OnSite(file)));
        Assert.Equal(new byte[] { 82, 97, 114 }, File.ReadAllBytes(OnSite(Saved("softwareURL", id))));
        Assert.Equal(renamed + "|rar|" + image + "|电信下载,网通下载|繁体中文|商业软件", Saved("concat_ws('|', softName, fileType, softImage, softwareURLids, softLanguage, rightType)", id));
        Assert.Equal("19", Convert.ToString(Site.Scalar("select downWeekCount from Ws_SoftwareCount where SoftWareID=" + id)));
        // An anonymous visitor sees the new name on the details page.
        Assert.Contains("<h1>" + renamed + "</h1>", new Site().Get("/Soft/Soft.aspx?id=" + id));
        Site.Scalar("update Ws_Software set softLanguage='多国语言' where id=" + id);
        // A stored language outside the list still shows, as the selected option with value 1.
        Assert.Contains("<option selected=\"selected\" value=\"1\">多国语言</option>", site.Get("/Admin/Admin_SoftEdit.aspx?action=edits&id=" + id));

        site.Get("/Admin/Admin_SoftList.aspx");
        Assert.Contains(renamed, site.Submit("/Admin/Admin_SoftList.aspx", "btn_Search", new() { ["searchby"] = "softName", ["txt_SoftName"] = renamed }));
    }

    [Fact]
    public void SoftClasses()
    {
        var site = Site.Admin();
        string topName = Unique("分类顶级"), subName = Unique("分类子类");

        Assert.Matches("name=\"txt_Classname\"[^>]* required=\"required\"", site.Get("/Admin/Admin_SoftClassEdit.aspx"));
        // DropSoftclass 0 adds a top class.
        Assert.Contains("添加成功", site.Submit("/Admin/Admin_SoftClassEdit.aspx", "btn_Save", new() { ["DropSoftclass"] = "0", ["txt_Classname"] = topName, ["txt_Remark"] = "顶级说明" }));
        int top = (int)Site.Scalar("select id from Ws_SoftwareClass where className='" + topName + "'");
        site.Get("/Admin/Admin_SoftClassEdit.aspx");
        Assert.Contains("添加成功", site.Submit("/Admin/Admin_SoftClassEdit.aspx", "btn_Save", new() { ["DropSoftclass"] = top.ToString(), ["txt_Classname"] = subName }));
        int sub = (int)Site.Scalar("select id from Ws_SoftwareClass where className='" + subName + "'");
        // The sub class records the top class as its parent.
        Assert.Equal(top, (int)Site.Scalar("select parentClassID from Ws_SoftwareClass where id=" + sub));

        string list = site.Get("/Admin/Admin_SoftClassList.aspx");
        // The class list links each top class to its sub list and leaves sub classes out.
        Assert.Contains("Admin_SubSoftClassList.aspx?sid=" + top + "\">" + topName, list);
        Assert.DoesNotContain(subName, list);
        string subList = site.Get("/Admin/Admin_SubSoftClassList.aspx?sid=" + top);
        Assert.Contains("href=\"Admin_SoftClassList.aspx\">" + topName + "</a>", subList);
        Assert.Contains("action=editsb&amp;id=" + sub + "\"", subList);

        // editsa edits a top class; Submit fetches the edit page first, so the remark goes back
        // unchanged.
        Assert.Contains("编辑成功", site.Submit("/Admin/Admin_SoftClassEdit.aspx?action=editsa&id=" + top, "btn_Save", new() { ["txt_Classname"] = topName + "改" }));
        Assert.Equal(topName + "改|0|顶级说明", Convert.ToString(Site.Scalar("select concat_ws('|', className, parentClassID, remark) from Ws_SoftwareClass where id=" + top)));
        string editSub = site.Get("/Admin/Admin_SoftClassEdit.aspx?action=editsb&id=" + sub);
        Assert.Contains("<option selected=\"selected\" value=\"" + top + "\">", editSub);
        // A sub class's edit page offers no root entry in its parent list, and its parent is
        // preselected.
        Assert.DoesNotContain("软件分类根目录", editSub);
        Assert.Contains("编辑成功", site.Submit("/Admin/Admin_SoftClassEdit.aspx?action=editsb&id=" + sub, "btn_Save", new() { ["txt_Classname"] = subName + "改", ["txt_Remark"] = "子类说明" }));
        Assert.Equal(subName + "改|" + top + "|子类说明", Convert.ToString(Site.Scalar("select concat_ws('|', className, parentClassID, remark) from Ws_SoftwareClass where id=" + sub)));

        int other = SoftClass(Unique("分类另一"), top);
        // Deleting a sub class by GET redirects to its parent's sub list, which still shows the
        // other sub class.
        site.Get("/Admin/Admin_SubSoftClassList.aspx?action=Del&id=" + other);
        Assert.EndsWith("Admin_SubSoftClassList.aspx?sid=" + top, site.Last.RequestMessage.RequestUri.PathAndQuery);
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_SoftwareClass where id=" + other));
        Assert.Contains(subName + "改", site.Html);

        // Deleting the top class removes it from the list and also removes its sub class from the
        // table.
        Assert.DoesNotContain(topName, site.Get("/Admin/Admin_SoftClassList.aspx?action=Del&id=" + top));
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_SoftwareClass where id in (" + top + "," + sub + ")"));
    }
}
