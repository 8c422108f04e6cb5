/*
 * Checks pages shared by the whole site: the error page, the captcha image, admin login and
 * logout, and the login's refusals. Each test uses its own Site, so cookies from one never reach
 * another, and refusal counts are read from Ws_Log before and after.
 */
namespace ValtaLor.Tests;

/// <summary>
/// The error page, the captcha and the back-office login.
/// </summary>
public class SiteTests
{
    [Fact]
    public void ErrorPage()
    {
        var site = new Site();
        Assert.Contains("对不起，参数错误或数据不存在！", site.Get("/Error.aspx?errorType=paraError"));
        Assert.Contains("对不起，系统出现错误，我们正在努力恢复！", site.Get("/Error.aspx?errorType=unknown"));
    }

    [Fact]
    public void Captcha()
    {
        var site = new Site();
        site.Get("/Ajax/SafeCode.aspx");
        // The captcha endpoint serves a PNG, which Captcha can read as four digits.
        Assert.Equal("image/png", site.Last.Content.Headers.ContentType.MediaType);
        Assert.Matches("^[0-9]{4}$", site.Captcha());
    }

    [Fact]
    public void AdminLogin()
    {
        var site = Site.Admin();
        Assert.Contains("frame name=\"top\" src=\"top.aspx\"", site.Get("/Admin/"));
        Assert.Contains("欢迎您，admin", site.Get("/Admin/top.aspx"));
        // Visits every .aspx page linked from the admin menu. Each must answer with success, a
        // complete HTML page and no exception text, and the page name serves as the failure
        // message.
        foreach (System.Text.RegularExpressions.Match link in System.Text.RegularExpressions.Regex.Matches(site.Get("/Admin/menu.htm"), "href=\"(\\w+\\.aspx)\""))
        {
            string page = site.Get("/Admin/" + link.Groups[1].Value);
            Assert.True(site.Last.IsSuccessStatusCode && page.Contains("</html>") && !page.Contains("Exception"), link.Groups[1].Value);
        }
        Assert.Contains("后台管理", site.Get("/Admin/main.aspx"));
    }

    [Fact]
    public void AdminLoginRefusals()
    {
        var site = new Site();
        site.Get("/Admin/AdminLogin.aspx");
        // Fetches an image first, so that the wrong code 0000 is checked against an issued code.
        site.Captcha();
        Assert.Contains("alert('验证码错误！')", site.Submit("/Admin/AdminLogin.aspx", "Button1", new() { ["txt_Adminname"] = "admin", ["txt_AdminPassword"] = "admin", ["txt_safeCode"] = "0000" }));

        // Only a refused password should add a logClass 2 row; the loop retries just when an OCR
        // misread gets a captcha refusal, and those add no row.
        long logged = (long)Site.Scalar("select count(*) from Ws_Log where logClass=2");
        string html = "", code = "";
        for (int i = 0; i < 3 && !html.Contains("帐号或密码错误"); i++)
        {
            code = site.Captcha();
            html = site.Submit("/Admin/AdminLogin.aspx", "Button1", new() { ["txt_Adminname"] = "admin", ["txt_AdminPassword"] = "wrong", ["txt_safeCode"] = code });
        }
        Assert.Contains("alert('对不起，您输入的帐号或密码错误！')", html);
        Assert.Equal(logged + 1, (long)Site.Scalar("select count(*) from Ws_Log where logClass=2"));
        // The code last used for the refused password is now refused, so each code serves one
        // attempt.
        Assert.Contains("alert('验证码错误！')", site.Submit("/Admin/AdminLogin.aspx", "Button1", new() { ["txt_Adminname"] = "admin", ["txt_AdminPassword"] = "admin", ["txt_safeCode"] = code }));
    }

    [Fact]
    public void AdminLogout()
    {
        var site = Site.Admin();
        // SoftExist answers 0 to a logged-in admin, and after logout it answers with the
        // not-logged-in message instead.
        Assert.Equal("0", site.Get("/Ajax/SoftExist.aspx?SoftName=none"));
        Assert.Contains("后台管理登录", site.Get("/Admin/Admin_logout.aspx"));
        Assert.Contains("您没有登陆或登陆状态已经过期", site.Get("/Ajax/SoftExist.aspx?SoftName=none"));
    }
}
