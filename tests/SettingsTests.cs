/*
 * Drives the back office's settings, ad and link pages through a logged-in admin Site. Each test
 * fetches a page, posts its form back with a few fields changed, then checks the reply, the config
 * XML under Site.Root or the rows Site.Scalar reads. The config files and tables are shared by
 * every test, so tests end by saving the values back; SystemParamters does so in a finally block.
 * SaveSettings fetches the system-parameters page before each post, so unchanged fields go back
 * with their current values.
 */
namespace ValtaLor.Tests;

/// <summary>
/// The back office's settings pages, ads and links.
/// </summary>
public class SettingsTests
{
    [Fact]
    public void UserConfig()
    {
        var site = Site.Admin();
        // Loads the form so the post below starts from the page's stored values.
        site.Get("/Admin/Admin_UserConfig.aspx");
        // Mail content without the [url] placeholder is refused, and the refusal message names the
        // placeholder.
        Assert.Contains("邮件正文中必须包含[url]", site.Submit("/Admin/Admin_UserConfig.aspx", "btn_Save", new() { ["txt_mailContent"] = "没有链接" }));
        // Fetches a fresh form before the valid save instead of posting back the refused reply.
        site.Get("/Admin/Admin_UserConfig.aspx");
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_UserConfig.aspx", "btn_Save", new() { ["txt_userNameMinLength"] = "4", ["txt_mailContent"] = "激活：[url]" }));
        // The saved length is written to Config/userconfig.xml, so the file itself is read to
        // prove the save.
        Assert.Contains("<UserNameMinLength>4</UserNameMinLength>", File.ReadAllText(Path.Combine(Site.Root, "Config/userconfig.xml")));
        // Reloading the page shows the stored 4 as the field's value.
        Assert.Contains("value=\"4\"", site.Get("/Admin/Admin_UserConfig.aspx"));
        // Sets the minimum length back to 3, the value that the register tests in UserTests expect
        // in their refusal message.
        site.Submit("/Admin/Admin_UserConfig.aspx", "btn_Save", new() { ["txt_userNameMinLength"] = "3" });
    }

    [Fact]
    public void ReplyConfig()
    {
        var site = Site.Admin();
        site.Get("/Admin/Admin_ReplyConfig.aspx");
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_ReplyConfig.aspx", "btn_Save", new() { ["txt_remarkCharLimit"] = "321" }));
        // The limit 321 is checked in Config/replyconfig.xml; the next two lines set it back to
        // 500.
        Assert.Contains("<RemarkCharLimit>321</RemarkCharLimit>", File.ReadAllText(Path.Combine(Site.Root, "Config/replyconfig.xml")));
        site.Get("/Admin/Admin_ReplyConfig.aspx");
        site.Submit("/Admin/Admin_ReplyConfig.aspx", "btn_Save", new() { ["txt_remarkCharLimit"] = "500" });
    }

    [Fact]
    public void Ads()
    {
        var site = Site.Admin();
        site.Get("/Admin/Admin_AdEdit.aspx");
        // Adds an ad whose code is raw markup; the reply carries no id, so the row is found next
        // by its constName.
        site.Submit("/Admin/Admin_AdEdit.aspx", "btn_Save", new() { ["txt_ConstName"] = "AdTest", ["txt_Code"] = "<b>广告一</b>" });
        int id = (int)Site.Scalar("select id from Ws_Advertisement where constName='AdTest'");
        // The list shows the ad code HTML-encoded, so the markup appears as text instead of being
        // rendered.
        Assert.Contains("&lt;b&gt;广告一&lt;/b&gt;", site.Get("/Admin/Admin_AdList.aspx"));

        // Opening the edit page with the id loads that ad, and the post below updates it in place.
        site.Get("/Admin/Admin_AdEdit.aspx?id=" + id);
        site.Submit("/Admin/Admin_AdEdit.aspx?id=" + id, "btn_Save", new() { ["txt_Code"] = "<b>广告二</b>" });
        // Casting adCode to text makes Scalar return a string that can be compared with the new
        // code.
        Assert.Equal("<b>广告二</b>", Site.Scalar("select adCode::text from Ws_Advertisement where id=" + id));
    }

    [Fact]
    public void Links()
    {
        var site = Site.Admin();
        site.Get("/Admin/Admin_NetlinkEdit.aspx");
        site.Submit("/Admin/Admin_NetlinkEdit.aspx", "btn_Save", new() { ["txt_linkText"] = "链接测试", ["txt_URL"] = "http://example.org/", ["txt_orderId"] = "1" });
        int id = (int)Site.Scalar("select id from Ws_Link where linkText='链接测试'");
        // site.Html still holds the reply to the save post, and that reply already lists the new
        // link's URL.
        Assert.Contains("http://example.org/", site.Html);

        // Link edits go through action=edits with the id; the reply again shows the changed URL.
        site.Get("/Admin/Admin_NetlinkEdit.aspx?action=edits&id=" + id);
        site.Submit("/Admin/Admin_NetlinkEdit.aspx?action=edits&id=" + id, "btn_Save", new() { ["txt_URL"] = "http://example.net/" });
        Assert.Contains("http://example.net/", site.Html);

        // A GET with action=Del on the list page deletes the link; count(*) comes back as a 64-bit
        // integer, hence the long cast.
        site.Get("/Admin/Admin_NetlinkList.aspx?action=Del&id=" + id);
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Link where id=" + id));
    }

    /// <summary>
    /// Saves the settings page with its current values and the given ones.
    /// </summary>
    private static string SaveSettings(Site site, Dictionary<string, string> fields)
    {
        // The Get before Submit makes every save start from the page's current values, so only the
        // given fields change.
        site.Get("/Admin/Admin_SystemParamters.aspx");
        return site.Submit("/Admin/Admin_SystemParamters.aspx", "btn_Save", fields);
    }

    [Fact]
    public void SystemParamters()
    {
        var site = Site.Admin();
        // Four comma-separated hot keywords exceed the limit of three, so the save is refused.
        Assert.Contains("热门关键字的个数不能超过3个", SaveSettings(site, new() { ["txt_HotTags"] = "一,二,三,四" }));
        Assert.Contains("保存成功", SaveSettings(site, new() { ["txt_HotTags"] = "设置测试" }));
        Assert.Contains("<HotTags>设置测试</HotTags>", File.ReadAllText(Path.Combine(Site.Root, "Config/systemparamters.xml")));
        // The front page picks up the changed config a moment later, so the hot keyword link is
        // awaited with GetUntil.
        Assert.Contains("设置测试</a>", site.GetUntil("/", "设置测试</a>"));

        // An audited software row, so that the front-end list and details pages can show it.
        int id = Site.NewSoftware("伪静态软件");
        try
        {
            SaveSettings(site, new() { ["rdolt_openVisualStaticPage"] = "1", ["rdolt_visualStaticPageExtName"] = "html" });
            // Posts the reply page again without refetching it and changes only the extension to
            // aspx; rewrite.xml then holds a .aspx rule, which shows the file is rewritten on each
            // save.
            site.Submit("/Admin/Admin_SystemParamters.aspx", "btn_Save", new() { ["rdolt_visualStaticPageExtName"] = "aspx" });
            Assert.Contains("<rewrite url=\"/Soft(\\d+)\\.aspx\" to=\"/Soft/Soft.aspx?id=$1\"/>", File.ReadAllText(Path.Combine(Site.Root, "Config/rewrite.xml")));
            SaveSettings(site, new() { ["rdolt_openVisualStaticPage"] = "1", ["rdolt_visualStaticPageExtName"] = "html" });
            Assert.Contains("<rewrite url=\"/Soft(\\d+)\\.html\" to=\"/Soft/Soft.aspx?id=$1\"/>", File.ReadAllText(Path.Combine(Site.Root, "Config/rewrite.xml")));
            // With rewriting on and html chosen, the list and details pages are served at .html
            // addresses, and the list links to /Soft{id}.html.
            Assert.Contains("<a href=\"/Soft" + id + ".html\">伪静态软件</a>", site.GetUntil("/Soft/SoftList.html?keyWords=伪静态", "/Soft" + id + ".html"));
            Assert.Contains("<h1>伪静态软件</h1>", site.GetUntil("/Soft" + id + ".html", "伪静态软件</h1>"));
            Assert.Contains("name=\"create791\"", site.Get("/User/Register.html"));
            // An id with no row gets the same text as the error page's parameter-error case.
            Assert.Contains("对不起，参数错误或数据不存在！", site.Get("/Soft999999.html"));
            Assert.Contains("<a href=\"/Soft/NewSoft.html\">", site.Get("/"));
        }
        finally
        {
            // Turns rewriting off and puts the aspx extension and the hot keywords back, even when
            // an assert above fails.
            SaveSettings(site, new() { ["rdolt_openVisualStaticPage"] = "0", ["rdolt_visualStaticPageExtName"] = "aspx", ["txt_HotTags"] = "QQ,输入法,杀毒" });
        }
        // With rewriting off, the rule goes back to .aspx and the software's .aspx address still
        // serves its page.
        Assert.Contains("<rewrite url=\"/Soft(\\d+)\\.aspx\" to=\"/Soft/Soft.aspx?id=$1\"/>", File.ReadAllText(Path.Combine(Site.Root, "Config/rewrite.xml")));
        Assert.Contains("<h1>伪静态软件</h1>", site.GetUntil("/Soft" + id + ".aspx", "伪静态软件</h1>"));
    }
}
