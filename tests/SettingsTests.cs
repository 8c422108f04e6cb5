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
        site.Get("/Admin/Admin_UserConfig.aspx");
        Assert.Contains("邮件正文中必须包含[url]", site.Submit("/Admin/Admin_UserConfig.aspx", "btn_Save", new() { ["txt_mailContent"] = "没有链接" }));
        site.Get("/Admin/Admin_UserConfig.aspx");
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_UserConfig.aspx", "btn_Save", new() { ["txt_userNameMinLength"] = "4", ["txt_mailContent"] = "激活：[url]" }));
        Assert.Contains("<UserNameMinLength>4</UserNameMinLength>", File.ReadAllText(Path.Combine(Site.Root, "Config/userconfig.xml")));
        Assert.Contains("value=\"4\"", site.Get("/Admin/Admin_UserConfig.aspx"));
        site.Submit("/Admin/Admin_UserConfig.aspx", "btn_Save", new() { ["txt_userNameMinLength"] = "3" });
    }

    [Fact]
    public void ReplyConfig()
    {
        var site = Site.Admin();
        site.Get("/Admin/Admin_ReplyConfig.aspx");
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_ReplyConfig.aspx", "btn_Save", new() { ["txt_remarkCharLimit"] = "321" }));
        Assert.Contains("<RemarkCharLimit>321</RemarkCharLimit>", File.ReadAllText(Path.Combine(Site.Root, "Config/replyconfig.xml")));
        site.Get("/Admin/Admin_ReplyConfig.aspx");
        site.Submit("/Admin/Admin_ReplyConfig.aspx", "btn_Save", new() { ["txt_remarkCharLimit"] = "500" });
    }

    [Fact]
    public void Ads()
    {
        var site = Site.Admin();
        site.Get("/Admin/Admin_AdEdit.aspx");
        site.Submit("/Admin/Admin_AdEdit.aspx", "btn_Save", new() { ["txt_ConstName"] = "AdTest", ["txt_Code"] = "<b>广告一</b>" });
        int id = (int)Site.Scalar("select id from Ws_Advertisement where constName='AdTest'");
        Assert.Contains("&lt;b&gt;广告一&lt;/b&gt;", site.Get("/Admin/Admin_AdList.aspx"));

        site.Get("/Admin/Admin_AdEdit.aspx?id=" + id);
        site.Submit("/Admin/Admin_AdEdit.aspx?id=" + id, "btn_Save", new() { ["txt_Code"] = "<b>广告二</b>" });
        Assert.Equal("<b>广告二</b>", Site.Scalar("select adCode::text from Ws_Advertisement where id=" + id));
    }

    [Fact]
    public void Links()
    {
        var site = Site.Admin();
        site.Get("/Admin/Admin_NetlinkEdit.aspx");
        site.Submit("/Admin/Admin_NetlinkEdit.aspx", "btn_Save", new() { ["txt_linkText"] = "链接测试", ["txt_URL"] = "http://example.org/", ["txt_orderId"] = "1" });
        int id = (int)Site.Scalar("select id from Ws_Link where linkText='链接测试'");
        Assert.Contains("http://example.org/", site.Html);

        site.Get("/Admin/Admin_NetlinkEdit.aspx?action=edits&id=" + id);
        site.Submit("/Admin/Admin_NetlinkEdit.aspx?action=edits&id=" + id, "btn_Save", new() { ["txt_URL"] = "http://example.net/" });
        Assert.Contains("http://example.net/", site.Html);

        site.Get("/Admin/Admin_NetlinkList.aspx?action=Del&id=" + id);
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Link where id=" + id));
    }
}
