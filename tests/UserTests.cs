/*
 * Tests user accounts end to end through the public pages and Ajax endpoints, checking results in
 * Ws_User, Ws_Message and Ws_Log, in cookies and in the mail written to a maildir. Users come from
 * SignUp, which posts the register form, or from NewUser, which inserts a row with an MD5 password
 * and a chosen status. Settings change in two ways: UserConfig saves the back-office form and
 * returns the old values, and SystemParamter rewrites systemparamters.xml. Since the site notices
 * that file only later, Until waits for the change and again after finally blocks undo it.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace ValtaLor.Tests;

/// <summary>
/// User accounts: register, activate, log in and out, recover and change password, change profile, name check.
/// </summary>
public class UserTests
{
    private static string NewName()
    {
        // "u" plus nine hex digits makes ten characters: above the minimum length of 6 used in
        // RegisterRules and below the 21 that UserExist calls too long.
        return "u" + Guid.NewGuid().ToString("N").Substring(0, 9);
    }

    private static string Md5(string s)
    {
        // Upper-case hex of the MD5 of the UTF-8 bytes, the form the tests compare with stored
        // passwords.
        return Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(s)));
    }

    private static string SignUp(Site site, string name, string password, Dictionary<string, string> more = null)
    {
        // The homepage and address fields end up as the security question and answer, as Register
        // checks.
        var fields = new Dictionary<string, string>
        {
            ["Name"] = name, ["Email"] = name + "@example.org", ["password"] = password, ["confirm_password"] = password,
            ["chinaname"] = "张三", ["homepage"] = "我的小学", ["address"] = "实验小学"
        };
        // Extra fields override the defaults, for example an empty Email.
        foreach (var f in more ?? new())
        {
            fields[f.Key] = f.Value;
        }
        // Submit fetches the register page itself unless the site's last page was that page.
        return site.Submit("/User/Register.aspx", "create791", fields);
    }

    /// <summary>
    /// A user made directly in the database with the given status.
    /// </summary>
    private static int NewUser(string name, string password, int status)
    {
        // Uses named arguments. Status 2 logs in, while 1, 3 and 4 are refused with the messages
        // listed in AjaxLogin. Question 宠物 with answer 小白 is what the password-recovery tests
        // answer.
        Site.Scalar("select Ws_User_Insert(loginName => '" + name + "', password => '" + Md5(password) + "', email => '" + name + "@example.org', chinaName => '李四', qqNum => '', msnNum => '', phone => '', mobilePhone => '', homePage => '', address => '', intro => '', favCount => 0, groupID => 1, groupName => '普通会员', moneyCount => 0, pointCount => 0, userStatus => " + status + ", question => '宠物', answer => '小白')");
        return (int)Site.Scalar("select id from Ws_User where loginName='" + name + "'");
    }

    private static string Cookie(Site site, string name)
    {
        // Null when the site has not set the cookie or has cleared it.
        return site.Cookies.GetCookies(new Uri(Site.Url))[name]?.Value;
    }

    private static string LogIn(Site site, string name, string password, string code = null)
    {
        var fields = new Dictionary<string, string> { ["userName"] = name, ["passWord"] = password };
        if (code != null)
        {
            fields["SafeCode"] = code;
        }
        // Posts straight to the Ajax login without fetching a page first; SafeCode is sent only
        // when a code is given.
        return site.Post("/Ajax/UserLogin.aspx", fields);
    }

    /// <summary>
    /// Saves the back office's user settings with the given fields; returns the settings as they were.
    /// </summary>
    private static Dictionary<string, string> UserConfig(Site admin, Dictionary<string, string> fields)
    {
        // Fields starting with __ are page state. Leaving them out lets the returned values be
        // posted back later through a freshly fetched form.
        var saved = Site.FormValues(admin.Get("/Admin/Admin_UserConfig.aspx")).Where(v => !v.Key.StartsWith("__")).ToDictionary(v => v.Key, v => v.Value);
        Assert.Contains("保存成功", admin.Submit("/Admin/Admin_UserConfig.aspx", "btn_Save", fields));
        return saved;
    }

    /// <summary>
    /// Sets one system parameter in the site's systemparamters.xml (cached with a file dependency); returns the old value.
    /// </summary>
    private static string SystemParamter(string name, string value)
    {
        string file = Path.Combine(Site.Root, "Config/systemparamters.xml");
        string xml = File.ReadAllText(file);
        // Takes the first element with that name; if there is none, old is empty and the file is
        // written back unchanged.
        string old = Regex.Match(xml, "<" + name + ">(.*?)</" + name + ">").Groups[1].Value;
        File.WriteAllText(file, Regex.Replace(xml, "<" + name + ">.*?</" + name + ">", "<" + name + ">" + value + "</" + name + ">"));
        return old;
    }

    private static void Until(Func<bool> seen)
    {
        // Checks up to 100 times, 200 ms apart; the final Assert makes a timeout fail the test.
        for (int i = 0; i < 100 && !seen(); i++)
        {
            Thread.Sleep(200);
        }
        Assert.True(seen());
    }

    /// <summary>
    /// The decoded body of the mail sent to the address.
    /// </summary>
    private static string Mail(string to)
    {
        // Reads the maildir's new folder, taken from MAIL_DIR when that is set.
        string dir = Path.Combine(Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/var/tmp/valtalor-maildir", "new");
        for (int i = 0; i < 50; i++)
        {
            foreach (string file in Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0])
            {
                // Splits at blank lines: the first part is the headers, and the rest is rejoined
                // as the body.
                string[] parts = Regex.Split(File.ReadAllText(file), "\r?\n\r?\n", RegexOptions.None);
                // Only a mail whose To header equals the address counts; the optional \r allows
                // files with CRLF line ends.
                if (Regex.IsMatch(parts[0], "^To: " + Regex.Escape(to) + "\r?$", RegexOptions.Multiline))
                {
                    string body = string.Join("\n\n", parts.Skip(1));
                    // A base64 body is decoded as UTF-8 after whitespace is removed; other bodies
                    // are returned as read.
                    return parts[0].Contains("Content-Transfer-Encoding: base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(body, "\\s", ""))) : body;
                }
            }
            // Keeps trying for about 10 seconds before giving up.
            Thread.Sleep(200);
        }
        throw new Exception("no mail to " + to);
    }

    [Fact]
    public void Register()
    {
        var site = new Site();
        string name = NewName();
        // logClass 1 rows count refused user logins, as Login shows; a sign-up must not add one.
        long failedLogins = (long)Site.Scalar("select count(*) from Ws_Log where logClass=1");

        Assert.Contains("name=\"confirm_password\"", site.Get("/User/Register.aspx"));
        Assert.Contains("alert('注册成功，点击确定返回到首页')", SignUp(site, name, "pass12"));

        // With default settings a new user is active at status 2, the password is stored as its
        // MD5, and the userName cookie shows the visitor is logged in.
        Assert.Equal(2, (int)Site.Scalar("select userStatus from Ws_User where loginName='" + name + "'"));
        Assert.Equal(Md5("pass12"), Site.Scalar("select password::text from Ws_User where loginName='" + name + "'"));
        Assert.Equal("我的小学|实验小学|张三|普通会员", Site.Scalar("select question||'|'||answer||'|'||chinaName||'|'||groupName from Ws_User where loginName='" + name + "'"));
        Assert.Equal(name, Cookie(site, "userName"));
        Assert.Contains("欢迎您，" + name, site.Get("/Ajax/UserLogin.aspx"));
        Assert.Equal(failedLogins, (long)Site.Scalar("select count(*) from Ws_Log where logClass=1"));
    }

    [Fact]
    public void RegisterRefusals()
    {
        var site = new Site();
        string name = NewName();
        // Registers the name from another visitor, so every attempt below meets an existing
        // account.
        SignUp(new Site(), name, "pass12");

        Assert.Contains("alert('这个帐号已经存在')", SignUp(site, name, "pass12"));
        // A trailing space is trimmed, so the name still counts as taken.
        Assert.Contains("alert('这个帐号已经存在')", SignUp(site, name + " ", "pass12"));
        Assert.Contains("alert('Email不能为空！\\n')", SignUp(site, NewName(), "pass12", new() { ["Email"] = "" }));
        Assert.Contains("alert('两次输入密码不一致！\\n')", SignUp(site, NewName(), "pass12", new() { ["confirm_password"] = "pass13" }));
        Assert.Contains("alert('用户名长度不能小于3！')", SignUp(site, "ab", "pass12"));
        string longName = NewName();
        // A 16-character password is over the limit of 15, and no row is made.
        Assert.Contains("alert('密码长度不能大于15')", SignUp(site, longName, "pass123456789012"));
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_User where loginName='" + longName + "'"));
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_User where loginName='ab'"));
    }

    [Fact]
    public void RegisterRules()
    {
        var admin = Site.Admin();
        // Sets minimum length 6, banned words, a 60-second gap per IP, admin review and a welcome
        // message; the old values come back in finally.
        var saved = UserConfig(admin, new()
        {
            ["txt_userNameMinLength"] = "6", ["txt_registerKeyWordsFilter"] = "bad,evil", ["txt_iPRegisterTimeSpacing"] = "60",
            ["rdolt_userRegisterValidation"] = "1", ["rdolt_isRegisterSendMessage"] = "1", ["txt_registerMessageContent"] = "欢迎加入"
        });
        try
        {
            var site = new Site();
            Assert.Contains("alert('用户名长度不能小于6！')", SignUp(site, "abcde", "pass12"));
            Assert.Contains("alert('字符evil被限制使用！\\n')", SignUp(site, "evil" + NewName(), "pass12"));
            // UserExist answers nameForb for a name containing a banned word.
            Assert.Equal("nameForb", site.Get("/Ajax/UserExist.aspx?loginName=evil" + NewName()));

            string name = NewName();
            // With review on, the user waits at status 1 and gets the welcome message from admin.
            Assert.Contains("alert('请耐心等待管理员审核，点击确定返回首页')", SignUp(site, name, "pass12"));
            Assert.Equal(1, (int)Site.Scalar("select userStatus from Ws_User where loginName='" + name + "'"));
            Assert.Equal("欢迎注册|欢迎加入|admin", Site.Scalar("select title||'|'||remark||'|'||fromUserName from Ws_Message where toUserName='" + name + "'"));

            string again = NewName();
            // A second sign-up from the same address within 60 seconds is refused, and no row is
            // made.
            Assert.Contains("alert('注册过于频繁，请稍后再试！')", SignUp(site, again, "pass12"));
            Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_User where loginName='" + again + "'"));

            // Turning registration off closes the register page.
            UserConfig(admin, new() { ["rdolt_allowUserReg"] = "0" });
            Assert.Contains("对不起，本站暂停注册！", new Site().Get("/User/Register.aspx"));
        }
        finally
        {
            UserConfig(admin, saved);
        }
    }

    [Fact]
    public void Activate()
    {
        var admin = Site.Admin();
        // With mail validation on, a new user stays at status 1 until the mailed link is opened.
        var saved = UserConfig(admin, new() { ["rdolt_MailValidation"] = "1" });
        try
        {
            string name = NewName();
            Assert.Contains("alert('验证邮件已经发送到邮箱，点击确定返回到首页')", SignUp(new Site(), name, "pass12"));
            Assert.Equal(1, (int)Site.Scalar("select userStatus from Ws_User where loginName='" + name + "'"));

            // Finds the activation link, with its 32-hex-digit code, in the mail body.
            string link = Regex.Match(Mail(name + "@example.org"), "/user/Active\\.aspx\\?username=" + name + "&egex=[0-9A-F]{32}").Value;
            var site = new Site();
            // The link with its last character cut off fails and leaves the status at 1.
            Assert.Contains("alert('账号激活失败，点击返回首页')", site.Get(link.Substring(0, link.Length - 1)));
            Assert.Equal(1, (int)Site.Scalar("select userStatus from Ws_User where loginName='" + name + "'"));
            Assert.Contains("alert('账号激活成功，点击返回首页')", site.Get(link));
            Assert.Equal(2, (int)Site.Scalar("select userStatus from Ws_User where loginName='" + name + "'"));
        }
        finally
        {
            UserConfig(admin, saved);
        }
    }

    [Fact]
    public void Login()
    {
        string name = NewName();
        int id = NewUser(name, "pass12", 2);
        var site = new Site();
        // Counted before the refused login, which must add exactly one row.
        long failedLogins = (long)Site.Scalar("select count(*) from Ws_Log where logClass=1");

        Assert.Contains("name=\"nowpwd\"", site.Get("/User/Login.aspx"));
        Assert.Contains("alert('账号或者密码错误！');location.href='Login.aspx'", site.Submit("/User/Login.aspx", "create791", new() { ["userName"] = name, ["nowpwd"] = "wrong" }));
        Assert.Equal(failedLogins + 1, (long)Site.Scalar("select count(*) from Ws_Log where logClass=1"));
        Assert.Null(Cookie(site, "userid"));

        site.Submit("/User/Login.aspx", "create791", new() { ["userName"] = name, ["nowpwd"] = "pass12" });
        // A good login redirects to the front page and sets the name and id cookies.
        Assert.Equal("/", site.Last.RequestMessage.RequestUri.AbsolutePath);
        Assert.Equal(name, Cookie(site, "userName"));
        Assert.Equal(id.ToString(), Cookie(site, "userid"));
        // The password cookie does not hold the plain MD5 stored in the database.
        Assert.NotEqual(Md5("pass12"), Cookie(site, "userPassword"));

        var other = new Site();
        // A userid cookie alone, without the others, is not taken as a login.
        other.Cookies.Add(new Uri(Site.Url), new System.Net.Cookie("userid", id.ToString()));
        Assert.Contains("alert('对不起，您没有登录')", other.Get("/User/ChangeMessage.aspx"));
    }

    [Fact]
    public void AjaxLogin()
    {
        var site = new Site();
        Assert.Contains("onclick=\"login()\"", site.Get("/Ajax/UserLogin.aspx"));

        string name = NewName();
        NewUser(name, "pass12", 2);
        Site.Scalar("update Ws_User set pointCount=40000 where loginName='" + name + "'");
        Assert.Contains("alert('对不起，您输入的帐号或密码错误！')", LogIn(site, name, "wrong"));
        Assert.Contains("<span>欢迎您，" + name + " |", LogIn(site, name, "pass12"));
        Assert.Equal(name, Cookie(site, "userName"));
        Assert.Contains("欢迎您，" + name, site.Get("/Ajax/UserLogin.aspx"));

        var answers = new Dictionary<int, string>
        {
            [1] = "alert('对不起，您的帐号正在审核中，请稍候登陆！')",
            [3] = "alert('对不起，您的帐号未通过审核，如有疑问，请与管理员联系！')",
            [4] = "alert('对不起，您的帐号已经停用，如有疑问，请与管理员联系！')"
        };
        // Each refused status gets its own message, sets no userid cookie and leaves the visitor
        // logged out.
        foreach (var answer in answers)
        {
            var visitor = new Site();
            string other = NewName();
            NewUser(other, "pass12", answer.Key);
            Assert.Contains(answer.Value, LogIn(visitor, other, "pass12"));
            Assert.Null(Cookie(visitor, "userid"));
            Assert.DoesNotContain("欢迎您", visitor.Get("/Ajax/UserLogin.aspx"));
        }
    }

    [Fact]
    public void LogOut()
    {
        var site = new Site();
        string name = NewName();
        NewUser(name, "pass12", 2);
        Assert.Contains("欢迎您，" + name, LogIn(site, name, "pass12"));

        // Logout answers with an empty body and clears all three login cookies.
        Assert.Equal("", site.Get("/Ajax/LogOut.aspx").Trim());
        Assert.Null(Cookie(site, "userName"));
        Assert.Null(Cookie(site, "userid"));
        Assert.Null(Cookie(site, "userPassword"));
        Assert.Contains("onclick=\"login()\"", site.Get("/Ajax/UserLogin.aspx"));

        // With a cookie domain configured, login cookies carry that domain and logout expires them
        // on it; Until waits for the site to notice the edited file.
        string old = SystemParamter("CookieDomainField", "127.0.0.1");
        try
        {
            Until(() => LogIn(site, name, "pass12").Contains("欢迎您") && site.Last.Headers.GetValues("Set-Cookie").Any(c => c.StartsWith("userid=") && c.Contains("domain=127.0.0.1")));
            site.Get("/Ajax/LogOut.aspx");
            Assert.Contains(site.Last.Headers.GetValues("Set-Cookie"), c => c.StartsWith("userid=;") && c.Contains("domain=127.0.0.1"));
        }
        finally
        {
            SystemParamter("CookieDomainField", old);
        }
        // Once the old value is back, waits until login cookies carry no domain again.
        Until(() => LogIn(site, name, "pass12").Contains("欢迎您") && !site.Last.Headers.GetValues("Set-Cookie").Any(c => c.Contains("domain=")));
    }

    [Fact]
    public void LoginCaptcha()
    {
        string name = NewName();
        NewUser(name, "pass12", 2);
        string old = SystemParamter("LogInOpenValidationCode", "1");
        try
        {
            // Waits until the login page shows the captcha field.
            Until(() => new Site().Get("/User/Login.aspx").Contains("name=\"SafeCode\""));
            var site = new Site();
            Assert.Contains("src=\"/Ajax/SafeCode.aspx", site.Get("/Ajax/UserLogin.aspx"));
            site.Captcha();
            // Fetches an image first, then the code 0000 is refused.
            Assert.Contains("alert('对不起，您输入的验证码错误！')", LogIn(site, name, "pass12", "0000"));
            string used = site.Captcha();
            // A code used once with a wrong password is refused on the next try, so every attempt
            // needs a fresh image.
            Assert.Contains("alert('对不起，您输入的帐号或密码错误！')", LogIn(site, name, "wrong", used));
            Assert.Contains("alert('对不起，您输入的验证码错误！')", LogIn(site, name, "pass12", used));
            Assert.Contains("欢迎您，" + name, LogIn(site, name, "pass12", site.Captcha()));

            var page = new Site();
            page.Get("/User/Login.aspx");
            // The login page's form follows the same rules: a wrong code and a used code are
            // refused, then a fresh code logs in.
            Assert.Contains("alert('验证码错误！');location.href='Login.aspx'", page.Submit("/User/Login.aspx", "create791", new() { ["userName"] = name, ["nowpwd"] = "pass12", ["SafeCode"] = "0000" }));
            string code = page.Captcha();
            Assert.Contains("alert('账号或者密码错误！')", page.Submit("/User/Login.aspx", "create791", new() { ["userName"] = name, ["nowpwd"] = "wrong", ["SafeCode"] = code }));
            Assert.Contains("alert('验证码错误！')", page.Submit("/User/Login.aspx", "create791", new() { ["userName"] = name, ["nowpwd"] = "pass12", ["SafeCode"] = code }));
            code = page.Captcha();
            page.Submit("/User/Login.aspx", "create791", new() { ["userName"] = name, ["nowpwd"] = "pass12", ["SafeCode"] = code });
            Assert.Equal(name, Cookie(page, "userName"));
        }
        finally
        {
            SystemParamter("LogInOpenValidationCode", old);
        }
        Until(() => !new Site().Get("/User/Login.aspx").Contains("name=\"SafeCode\""));
    }

    [Fact]
    public void RegisterCaptcha()
    {
        string old = SystemParamter("RegisterOpenValidationCode", "1");
        try
        {
            // Waits for the register form to show the captcha field yanzheng.
            Until(() => new Site().Get("/User/Register.aspx").Contains("name=\"yanzheng\""));
            var site = new Site();
            site.Get("/User/Register.aspx");
            site.Captcha();
            Assert.Contains("alert('验证码错误！\\n')", SignUp(site, NewName(), "pass12", new() { ["yanzheng"] = "0000" }));
            string code = site.Captcha();
            Assert.Contains("alert('注册成功，点击确定返回到首页')", SignUp(site, NewName(), "pass12", new() { ["yanzheng"] = code }));
        }
        finally
        {
            SystemParamter("RegisterOpenValidationCode", old);
        }
        Until(() => !new Site().Get("/User/Register.aspx").Contains("name=\"yanzheng\""));
    }

    [Fact]
    public void GetPwdByQuestion()
    {
        string name = NewName();
        NewUser(name, "pass12", 2);
        var site = new Site();
        Assert.Contains("name=\"nowpwd\"", site.Get("/User/GetPwd.aspx"));

        // Question and answer must match the stored ones, 宠物 and 小白, before the passwords are
        // compared.
        var fields = new Dictionary<string, string> { ["username"] = name, ["que"] = "宠物", ["answer"] = "小黑", ["nowpwd"] = "new123", ["confirm_password"] = "new123" };
        Assert.Contains("alert('问题或者答案错误！')", site.Submit("/User/GetPwd.aspx", "create791", fields));
        fields["answer"] = "小白";
        fields["confirm_password"] = "new124";
        Assert.Contains("alert('两次输入的密码不一致！')", site.Submit("/User/GetPwd.aspx", "create791", fields));
        fields["confirm_password"] = "new123";
        // Copies the fields with a name that has no account.
        Assert.Contains("alert('该用户名不存在！')", site.Submit("/User/GetPwd.aspx", "create791", new(fields) { ["username"] = NewName() }));
        Assert.Contains("alert('密码设置成功')", site.Submit("/User/GetPwd.aspx", "create791", fields));

        Assert.Contains("欢迎您，" + name, LogIn(new Site(), name, "new123"));
    }

    [Fact]
    public void GetPwdByMail()
    {
        string name = NewName();
        NewUser(name, "pass12", 2);
        string old = SystemParamter("GetPasswordMode", "1");
        try
        {
            // Mail mode shows the username1 field in place of the password fields.
            Until(() => new Site().Get("/User/GetPwd.aspx").Contains("name=\"username1\""));
            var site = new Site();
            site.Get("/User/GetPwd.aspx");
            Assert.Contains("alert('问题或者答案错误！')", site.Submit("/User/GetPwd.aspx", "create791", new() { ["username1"] = name, ["que"] = "宠物", ["answer"] = "小黑" }));
            Assert.Contains("alert('新密码已经发送到邮箱')", site.Submit("/User/GetPwd.aspx", "create791", new() { ["username1"] = name, ["que"] = "宠物", ["answer"] = "小白" }));

            // The mailed new password is six digits; it logs in, and the old password no longer
            // does.
            string password = Regex.Match(Mail(name + "@example.org"), "你的新密码为：([0-9]{6})").Groups[1].Value;
            Assert.Contains("欢迎您，" + name, LogIn(new Site(), name, password));
            Assert.Contains("帐号或密码错误", LogIn(new Site(), name, "pass12"));

            string noMail = NewName();
            NewUser(noMail, "pass12", 2);
            // An address that can't take mail makes sending fail, and the password stays as it
            // was.
            Site.Scalar("update Ws_User set email='没有邮箱' where loginName='" + noMail + "'");
            site.Get("/User/GetPwd.aspx");
            Assert.Contains("alert('邮件发送失败，密码没有修改，请稍后再试！')", site.Submit("/User/GetPwd.aspx", "create791", new() { ["username1"] = noMail, ["que"] = "宠物", ["answer"] = "小白" }));
            Assert.Contains("欢迎您，" + noMail, LogIn(new Site(), noMail, "pass12"));
        }
        finally
        {
            SystemParamter("GetPasswordMode", old);
        }
        Until(() => !new Site().Get("/User/GetPwd.aspx").Contains("name=\"username1\""));
    }

    [Fact]
    public void ChangePwd()
    {
        Assert.Contains("alert('对不起，您没有登录！')", new Site().Get("/User/ChangePwd.aspx"));

        string name = NewName();
        NewUser(name, "pass12", 2);
        var site = new Site();
        LogIn(site, name, "pass12");
        Assert.Contains("name=\"newpassword\"", site.Get("/User/ChangePwd.aspx"));
        // A wrong old password, mismatched new ones and an empty new one are each refused before
        // the change goes through.
        Assert.Contains("alert('输入的旧密码不正确！')", site.Submit("/User/ChangePwd.aspx", "create791", new() { ["password"] = "wrong", ["newpassword"] = "new123", ["confirm_password"] = "new123" }));
        Assert.Contains("alert('两次输入的密码不一致！')", site.Submit("/User/ChangePwd.aspx", "create791", new() { ["password"] = "pass12", ["newpassword"] = "new123", ["confirm_password"] = "new124" }));
        Assert.Contains("alert('新密码不能为空')", site.Submit("/User/ChangePwd.aspx", "create791", new() { ["password"] = "pass12", ["newpassword"] = "", ["confirm_password"] = "" }));
        Assert.Contains("alert('密码修改成功')", site.Submit("/User/ChangePwd.aspx", "create791", new() { ["password"] = "pass12", ["newpassword"] = "new123", ["confirm_password"] = "new123" }));

        // The new password is stored as its MD5.
        Assert.Equal(Md5("new123"), Site.Scalar("select password::text from Ws_User where loginName='" + name + "'"));
        Assert.Contains("欢迎您，" + name, LogIn(new Site(), name, "new123"));
    }

    [Fact]
    public void ChangeMessage()
    {
        Assert.Contains("alert('对不起，您没有登录')", new Site().Get("/User/ChangeMessage.aspx"));

        string name = NewName();
        NewUser(name, "pass12", 2);
        var site = new Site();
        LogIn(site, name, "pass12");
        Assert.Contains("value=\"" + name + "@example.org\"", site.Get("/User/ChangeMessage.aspx"));
        Assert.Contains("alert('答案不能为空')", site.Submit("/User/ChangeMessage.aspx", "create791", new() { ["answer"] = "" }));
        // On this form, username sets chinaName and nowpwd sets the question, as the next check
        // shows.
        Assert.Contains("alert('修改成功！')", site.Submit("/User/ChangeMessage.aspx", "create791", new() { ["username"] = "王五", ["email"] = name + "@example.net", ["nowpwd"] = "城市", ["answer"] = "北京" }));

        Assert.Equal("王五|" + name + "@example.net|城市|北京", Site.Scalar("select chinaName||'|'||email||'|'||question||'|'||answer from Ws_User where loginName='" + name + "'"));
        Assert.Contains("value=\"北京\"", site.Get("/User/ChangeMessage.aspx"));
    }

    [Fact]
    public void UserExist()
    {
        var site = new Site();
        Assert.Contains("$.get(\"/Ajax/UserExist.aspx\", { loginName:", site.Get("/User/Register.aspx"));
        string name = NewName();
        NewUser(name, "pass12", 2);
        Assert.Equal("1", site.Get("/Ajax/UserExist.aspx?loginName=" + name));
        Assert.Equal("0", site.Get("/Ajax/UserExist.aspx?loginName=" + NewName()));
        // Names get their own answers for length: 2 letters is too short, and 21 is too long.
        Assert.Equal("tooShort", site.Get("/Ajax/UserExist.aspx?loginName=ab"));
        Assert.Equal("tooLong", site.Get("/Ajax/UserExist.aspx?loginName=" + new string('a', 21)));
    }
}
