/*
 * Exercises the collector, which reads pages under /testdata/ by rule and turns them into
 * Ws_Software rows. Those rows come with classes, Ws_SoftwareURL download rows, a Ws_SoftwareCount
 * row and, when asked, a copied image. A rule is a Config/NAME.xml file of markers plus a
 * Ws_Collect row. It is built either through the three-step Admin_collect_Add wizard or written
 * straight by MakeRule. A run posts Admin_Ready_Collect, then fetches the Admin_Start_Collect
 * address that page opens. New software is found as rows with ids above the largest id taken
 * before the run.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ValtaLor.Tests;

/// <summary>
/// The collection rules and collecting software from another site, stood in for by tests/data served at /testdata/.
/// </summary>
public class CollectTests
{
    /// <summary>
    /// A rule for the stand-in pages under tests/data/DIR: field of the rule pages, element of Config/NAME.xml, value.
    /// </summary>
    static List<(string Field, string Element, string Value)> Rule(string name, string encoding = "UTF-8", string dir = "site")
    {
        // Each tuple pairs a form field of the rule pages with the element of the saved XML. In 截取
        // mode, $ marks where the field's text sits between a start and end marker. In 正则表达式 mode,
        // the pattern's group gives the value. {$softid$} and {$pageid$} are filled with the ids
        // found in the list and the page numbers. A downurl of 0 keeps the download links on the
        // software page itself.
        string pages = Site.Url + "/testdata/" + dir + "/";
        return new()
        {
            ("txt_name", "name", name),
            ("txt_remark", "remark", "采集测试规则"),
            ("RadioButtonList1", "bianma", encoding),
            ("txt_url", "listurl", pages + "list_1.html"),
            ("txt_fanwei", "listfanwei", "<ul class=\"list\">$</ul>"),
            ("txt_tezheng", "listtezheng", @"soft_(\d*)\.html"),
            ("txt_softurl", "messageurl", pages + "soft_{$softid$}.html"),
            ("txt_biaozhunpage", "pageurl", pages + "list_{$pageid$}.html"),
            ("txt_ruanjianfanwei", "softfanwei", "<div id=\"soft\">$<div id=\"down\">"),
            ("txt_softname", "softname", "<h1>$</h1>"),
            ("rdolt_softname", "issoftname", "截取"),
            ("txt_typefirst", "firsttype", "<span class=\"c1\">$</span>"),
            ("rdolt_typefirst", "isfirsttype", "截取"),
            ("txt_typesecond", "secondtype", "<span class=\"c2\">(.*?)</span>"),
            ("rdolt_typesecond", "issecondtype", "正则表达式"),
            ("txt_size", "softsize", "大小：$</li>"),
            ("rdolt_size", "issoftsize", "截取"),
            ("txt_class", "softclass", "类别：$</li>"),
            ("rdolt_class", "issoftclass", "截取"),
            ("txt_lan", "softlan", "语言：$</li>"),
            ("rdolt_lan", "issoftlan", "截取"),
            ("txt_shouquan", "shouquan", "授权：$</li>"),
            ("rdolt_shouquan", "isshouquan", "截取"),
            ("txt_plat", "platform", "平台：$</li>"),
            ("rdolt_plat", "isplatform", "截取"),
            ("txt_time", "time", "更新：$</li>"),
            ("rdolt_time", "istime", "截取"),
            ("txt_web", "web", "官网：<a href=\"([^\"]*)\""),
            ("rdolt_web", "isweb", "正则表达式"),
            ("txt_img", "img", "<img src=\"([^\"]*)\""),
            ("rdolt_img", "isimg", "正则表达式"),
            ("txt_intro", "intro", "<div class=\"intro\">$</div>"),
            ("rdolt_intro", "isintro", "截取"),
            ("txt_isdown", "downurl", "0"),
            ("rdolt_isdown", "isdownurl", "截取"),
            ("txt_downfanwei", "downfanwei", "<div id=\"down\">$</div>"),
            ("txt_downtezheng", "downtezheng", "<a href=\"([^\"]*)\">([^<]*)</a>"),
        };
    }

    static string RuleXml(List<(string Field, string Element, string Value)> rule)
    {
        // Writes one element per tuple, in order, under Ws_Block. XElement escapes < and >, which
        // is why the saved rule shows &lt; and &gt;.
        return new XDocument(new XElement("Ws_Block", rule.Select(r => new XElement(r.Element, r.Value)))).ToString();
    }

    static string NewName()
    {
        // Ten hex digits behind a letter prefix keep each rule's file and row apart from every
        // other run.
        return "rule" + Guid.NewGuid().ToString("N").Substring(0, 10);
    }

    static string ConfigFile(string name)
    {
        return Path.Combine(Site.Root, "Config", name + ".xml");
    }

    /// <summary>
    /// A saved rule: Config/NAME.xml and its Ws_Collect row, as the rule pages leave them.
    /// </summary>
    static int MakeRule(string name, string encoding = "UTF-8", string dir = "site", List<(string Field, string Element, string Value)> rule = null)
    {
        // The file is written before the row is inserted, matching what the rule pages leave. The
        // id returned by Ws_Collect_Insert is used by the edit and delete links.
        File.WriteAllText(ConfigFile(name), RuleXml(rule ?? Rule(name, encoding, dir)));
        return (int)Site.Scalar("select Ws_Collect_Insert(rolename => '" + name + "', addtime => now()::timestamp, remark => '采集测试规则')");
    }

    static string TextArea(string html, string id)
    {
        // Text areas come back HTML-encoded, so they are decoded before comparison.
        return WebUtility.HtmlDecode(Site.Document(html).GetElementbyId(id).InnerText);
    }

    /// <summary>
    /// Admin_Ready_Collect with the rule and the fields, then the Admin_Start_Collect page it opens.
    /// </summary>
    static string Collect(Site site, string name, Dictionary<string, string> fields)
    {
        site.Get("/Admin/Admin_Ready_Collect.aspx?rolename=" + name);
        string html = site.Submit("/Admin/Admin_Ready_Collect.aspx", "btn_Save", fields);
        // The start page is opened by a window.open script. Its relative address is taken from
        // there and fetched under /Admin/.
        string url = Regex.Match(html, @"window\.open\('([^']*)'").Groups[1].Value;
        Assert.StartsWith("Admin_Start_Collect.aspx?", url);
        return site.Get("/Admin/" + url);
    }

    static int LastSoftId()
    {
        // coalesce gives 0 on an empty table, so every id that follows counts as new.
        return (int)Site.Scalar("select coalesce(max(id), 0) from Ws_Software");
    }

    static string SoftNames(int after)
    {
        // Returns the names in id order, or an empty string when nothing new was collected.
        return (string)Site.Scalar("select coalesce(string_agg(softName::text, ',' order by id), '') from Ws_Software where id>" + after);
    }

    [Fact]
    public void CollectAdd()
    {
        var site = Site.Admin();
        string name = NewName();
        var fields = Rule(name).ToDictionary(r => r.Field, r => r.Value);

        Assert.Matches("name=\"txt_name\"[^>]* required=\"required\"", site.Get("/Admin/Admin_collect_Add.aspx"));
        // Step one reads list page 1 inside the txt_fanwei range. It shows each match of the
        // soft_N.html pattern as "file,id" per line, and a leading newline is trimmed before
        // comparing.
        string html = site.Submit("/Admin/Admin_collect_Add.aspx", "btn_firstnext", fields);
        Assert.Equal("soft_1.html,1\nsoft_2.html,2\n", TextArea(html, "txt_idlist").TrimStart('\r', '\n'));

        // Step two posts no fields; the rule from step one is still in force. The preview shows
        // the fields cut from soft_1.html under their Chinese captions.
        string shown = TextArea(site.Submit("/Admin/Admin_collect_Add.aspx", "btn_secnodnext", new()), "txt_downliast");
        foreach (string line in new[] { "软件名称：采集测试软件一", "一级分类：采集测试工具", "二级分类：采集测试压缩", "软件大小：1.5 MB", "软件类别：国产软件",
            "软件语言：简体中文", "授权方式：免费版", "运行环境：WinXP/Win7", "更新时间：2010-05-01", "官方网站：http://www.example.com/soft1/",
            "软件图片：/testdata/site/soft_1.gif", "下载地址页面：0", "软件介绍：采集测试软件一是一个测试用的软件。" })
        {
            Assert.Contains(line, shown);
        }

        // Step three reads the download range and lists each link as "address,link text" per line.
        string downs = TextArea(site.Submit("/Admin/Admin_collect_Add.aspx", "btn_down_next", new()), "txt_download");
        Assert.Contains("http://down1.example.com/soft1.zip,电信下载\nhttp://down2.example.com/soft1.zip,网通下载", downs);

        // Saving writes both the Ws_Collect row and Config/NAME.xml, with the pattern markup
        // escaped in the file.
        site.Submit("/Admin/Admin_collect_Add.aspx", "btn_save", new());
        Assert.Equal("采集测试规则", Site.Scalar("select remark from Ws_Collect where rolename='" + name + "'"));
        string saved = File.ReadAllText(ConfigFile(name));
        Assert.Contains("<messageurl>" + Site.Url + "/testdata/site/soft_{$softid$}.html</messageurl>", saved);
        Assert.Contains("<issecondtype>正则表达式</issecondtype>", saved);
        Assert.Contains("<downtezheng>&lt;a href=\"([^\"]*)\"&gt;([^&lt;]*)&lt;/a&gt;</downtezheng>", saved);
    }

    [Fact]
    public void CollectAddRefusals()
    {
        var site = Site.Admin();
        var fields = Rule(NewName()).ToDictionary(r => r.Field, r => r.Value);
        site.Get("/Admin/Admin_collect_Add.aspx");
        // A list address that can't be fetched is answered with an alert.
        Assert.Contains("alert('远程服务器没有相应')", site.Submit("/Admin/Admin_collect_Add.aspx", "btn_firstnext", new(fields) { ["txt_url"] = Site.Url + "/testdata/site/none.html" }));
        site.Submit("/Admin/Admin_collect_Add.aspx", "btn_firstnext", fields);
        // When the start marker of the software name is not found on the page, that field is
        // reported as wrong.
        Assert.Contains("软件名称的前半部分有误，请检查！", site.Submit("/Admin/Admin_collect_Add.aspx", "btn_secnodnext", new() { ["txt_softname"] = "<h2>$</h2>" }));
        // A rule name containing "../" is refused, so the saved file stays inside Config.
        site.Submit("/Admin/Admin_collect_Add.aspx", "btn_save", new() { ["txt_name"] = "../" + NewName() });
        Assert.Contains("规则名称有误，请检查！", site.Html);
    }

    [Fact]
    public void CollectList()
    {
        var site = Site.Admin();
        string name = NewName();
        int id = MakeRule(name);

        string list = site.Get("/Admin/Admin_Collect_list.aspx");
        Assert.Contains("href=\"Admin_Ready_Collect.aspx?rolename=" + name + "\"", list);
        Assert.Contains("href=\"Admin_Collect_Edit.aspx?id=" + id + "\"", list);
        // The Lbtn_role link button leads to the import form.
        Assert.Contains("导入采集规则", site.Submit("/Admin/Admin_Collect_list.aspx", null, new() { ["__EVENTTARGET"] = "Lbtn_role" }));

        // Deletion takes both the id and the rule name in bkn. It removes the row and the file
        // together.
        site.Get("/Admin/Admin_Collect_list.aspx?action=Del&id=" + id + "&bkn=" + name);
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_Collect where id=" + id));
        Assert.False(File.Exists(ConfigFile(name)));
    }

    [Fact]
    public void CollectEdit()
    {
        var site = Site.Admin();
        string name = NewName();
        int id = MakeRule(name);

        string html = site.Get("/Admin/Admin_Collect_Edit.aspx?id=" + id);
        Assert.Matches("name=\"txt_name\"[^>]* required=\"required\"", html);
        var values = Site.FormValues(html);
        foreach (var r in Rule(name))
        {
            // The edit page must show every value of the rule in its field. Text areas may start
            // with a newline, which is trimmed.
            Assert.Equal(r.Value, values[r.Field].TrimStart('\r', '\n'));
        }
        // Step two on the edit page works from a posted id list alone.
        Assert.Contains("软件名称：采集测试软件一", TextArea(site.Submit("/Admin/Admin_Collect_Edit.aspx?id=" + id, "btn_secnodnext", new() { ["txt_idlist"] = "soft_1.html,1\n" }), "txt_downliast"));

        // Saving an edit updates the remark in the row and the remark and encoding in the file.
        site.Submit("/Admin/Admin_Collect_Edit.aspx?id=" + id, "btn_save", new() { ["txt_remark"] = "改过的规则", ["RadioButtonList1"] = "GB2312" });
        Assert.Equal("改过的规则", Site.Scalar("select remark from Ws_Collect where id=" + id));
        string saved = File.ReadAllText(ConfigFile(name));
        Assert.Contains("<remark>改过的规则</remark>", saved);
        Assert.Contains("<bianma>GB2312</bianma>", saved);
    }

    static string Upload(Site site, string fileName, string content)
    {
        // The import is posted by hand as multipart. It carries every form value of the fetched
        // page, the button, and the file under FileUpload1.
        var form = new MultipartFormDataContent();
        foreach (var f in Site.FormValues(site.Get("/Admin/Admin_Addrole.aspx")))
        {
            form.Add(new StringContent(f.Value), f.Key);
        }
        form.Add(new StringContent("导入"), "btn_Save");
        form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(content)), "FileUpload1", fileName);
        // The HttpClient shares site's cookie container, so the post carries the admin session.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }) { BaseAddress = new Uri(Site.Url) };
        return http.PostAsync("/Admin/Admin_Addrole.aspx", form).Result.Content.ReadAsStringAsync().Result;
    }

    [Fact]
    public void AddRole()
    {
        var site = Site.Admin();
        string name = NewName();
        string file = NewName() + ".xml";
        // The uploaded file name differs from the rule name inside it.
        Upload(site, file, RuleXml(Rule(name)));

        Assert.Equal(1L, (long)Site.Scalar("select count(*) from Ws_Collect where rolename='" + name + "'"));
        Assert.Contains("<name>" + name + "</name>", File.ReadAllText(ConfigFile(name)));
        // The rule is stored under its own name, and nothing is kept under the uploaded file name.
        Assert.False(File.Exists(Path.Combine(Site.Root, "Config", file)));

        string other = NewName();
        // The upload is named after an existing rule but holds a different rule. The existing file
        // is left as it was, and the new rule gets its own file.
        Upload(site, name + ".xml", RuleXml(Rule(other)));
        Assert.Contains("<name>" + name + "</name>", File.ReadAllText(ConfigFile(name)));
        Assert.Contains("<name>" + other + "</name>", File.ReadAllText(ConfigFile(other)));
    }

    [Fact]
    public void AddRoleRefusals()
    {
        var site = Site.Admin();
        string file = NewName();
        long rules = (long)Site.Scalar("select count(*) from Ws_Collect");
        // XML without the rule's elements is refused with an alert and not saved.
        Assert.Contains("alert('上传文件不是标准的规则格式')", Upload(site, file + ".xml", "<?xml version=\"1.0\"?><DropDownLists><DropDownList constName=\"X\" /></DropDownLists>"));
        Assert.False(File.Exists(Path.Combine(Site.Root, "Config", file + ".xml")));
        // A file that doesn't end in .xml is refused even if its content is a valid rule. The
        // unchanged row count shows neither upload added a rule.
        Assert.Contains("alert('上传文件的扩展名错误！')", Upload(site, file + ".txt", RuleXml(Rule(file))));
        Assert.Equal(rules, (long)Site.Scalar("select count(*) from Ws_Collect"));
    }

    [Fact]
    public void RoleExist()
    {
        string name = NewName();
        MakeRule(name);
        var site = new Site();
        // The answer body is just "1" when the rule exists and "0" when it doesn't.
        Assert.Equal("1", site.Get("/Ajax/RoleExist.aspx?Name=" + name));
        Assert.Equal("0", site.Get("/Ajax/RoleExist.aspx?Name=" + NewName()));
    }

    [Fact]
    public void CollectByIdRange()
    {
        var site = Site.Admin();
        string name = NewName();
        MakeRule(name);
        int last = LastSoftId();

        // Model 1 collects ids txt_ids through txt_ide. Chk_img copies each image under /softimg/.
        string html = Collect(site, name, new() { ["ddl_Model"] = "1", ["txt_ids"] = "1", ["txt_ide"] = "2", ["Chk_img"] = "on" });
        Assert.Contains("正在采集ID为2的软件，进度：<script>func();</script><span style=\"color: blue;\">成功！</span>", html);
        Assert.Contains("采集结束", html);
        Assert.Equal("采集测试软件一,采集测试软件二", SoftNames(last));

        int id = (int)Site.Scalar("select min(id) from Ws_Software where id>" + last);
        // softClassName takes the second-level class, and the class row hangs under a parent
        // holding the first-level class. The image path points to the copy, isAudit is 1, and
        // remark keeps the intro's HTML.
        Assert.Equal("采集测试压缩|采集测试工具/采集测试压缩|1.5 MB|国产软件|简体中文|免费版|WinXP/Win7|2010-05-01|http://www.example.com/soft1/|/softimg/soft_1.gif|C|1|<p>采集测试软件一是一个<b>测试</b>用的软件。</p>",
            Site.Scalar("select concat_ws('|', s.softClassName, p.className || '/' || c.className, s.fileSize, s.fileType, s.softLanguage, s.rightType, s.runTimeEnvironment, s.addTime::date, s.officialWebsite, s.softImage, s.firstChar, s.isAudit, s.remark)" +
                " from Ws_Software s join Ws_SoftwareClass c on c.id=s.softClass join Ws_SoftwareClass p on p.id=c.parentClassID where s.id=" + id));
        // Each link on the page becomes a URL row, with serviceProvider taken from the link text
        // as these numbers show.
        Assert.Equal("2:电信下载:http://down1.example.com/soft1.zip 1:网通下载:http://down2.example.com/soft1.zip 3:铁通下载:http://down3.example.com/soft1.zip 8:海外下载:http://down4.example.com/soft1.zip",
            Site.Scalar("select string_agg(concat_ws(':', serviceProvider, serverName, URL), ' ' order by id) from Ws_SoftwareURL where softID=" + id));
        // Each new software also gets a count row with its name and zero downloads.
        Assert.Equal(1L, (long)Site.Scalar("select count(*) from Ws_SoftwareCount where SoftWareID=" + id + " and softName='采集测试软件一' and downCount=0"));
        Assert.True(File.Exists(Path.Combine(Site.Root, "softimg/soft_1.gif")));
        // Both softwares land in one class, so a class row already made in this run is reused.
        Assert.Equal(1L, (long)Site.Scalar("select count(distinct softClass) from Ws_Software where id>" + last));
    }

    [Fact]
    public void CollectByIdList()
    {
        var site = Site.Admin();
        string name = NewName();
        MakeRule(name);
        int last = LastSoftId();

        site.Get("/Admin/Admin_Ready_Collect.aspx?rolename=" + name);
        // An id list with a non-numeric entry is refused before collecting starts.
        Assert.Contains("alert('采集ID间隔的格式错误！')", site.Submit("/Admin/Admin_Ready_Collect.aspx", "btn_Save", new() { ["ddl_Model"] = "2", ["txt_id"] = "3,x" }));

        string html = Collect(site, name, new() { ["ddl_Model"] = "2", ["txt_id"] = "3,9" });
        // Model 2 takes a comma list. Id 9 has no page and is reported in red, while id 3 is still
        // saved.
        Assert.Contains("正在采集ID为9的软件，进度：<script>func();</script><span style=\"color: #ff0000;font-weight:bolder \">所采集页面没有反应！", html);
        Assert.Equal("采集测试软件三", SoftNames(last));
        Assert.Equal("采集测试工具/采集测试网络", Site.Scalar("select p.className || '/' || c.className from Ws_Software s join Ws_SoftwareClass c on c.id=s.softClass join Ws_SoftwareClass p on p.id=c.parentClassID where s.id>" + last));
    }

    [Fact]
    public void CollectByListPages()
    {
        var site = Site.Admin();
        string name = NewName();
        MakeRule(name);
        int last = LastSoftId();

        // Model 3 walks list pages 1 to 2 through pageurl and collects every software they link
        // to.
        string html = Collect(site, name, new() { ["ddl_Model"] = "3", ["txt_pages"] = "1", ["txt_pagee"] = "2" });
        Assert.Contains("正在采集第2页的软件", html);
        Assert.Equal("采集测试软件一,采集测试软件二,采集测试软件三", SoftNames(last));
        // Twelve download rows are expected across the three collected softwares.
        Assert.Equal(12L, (long)Site.Scalar("select count(*) from Ws_SoftwareURL where softID>" + last));
    }

    /// <summary>
    /// Software pages under tests/data/far/soft link to a separate download page (../down/1.html, soft_2_down.html) and show absolute image addresses.
    /// </summary>
    [Fact]
    public void CollectDownPage()
    {
        var site = Site.Admin();
        string name = NewName();
        var rule = Rule(name, "UTF-8", "far/soft");
        // Download links now sit on a separate page whose address is cut from the software page.
        // Images are matched only as absolute addresses.
        rule[rule.FindIndex(r => r.Field == "txt_isdown")] = ("txt_isdown", "downurl", "<a class=\"downpage\" href=\"$\">");
        rule[rule.FindIndex(r => r.Field == "txt_img")] = ("txt_img", "img", "<img src=\"(http://[^\"]*)\"");
        int ruleId = MakeRule(name, rule: rule);
        int last = LastSoftId();

        site.Get("/Admin/Admin_collect_Add.aspx");
        var fields = rule.ToDictionary(r => r.Field, r => r.Value);
        fields["txt_idlist"] = "soft_1.html,1\n";
        // The preview shows the download page address as it was written on the page, still
        // relative.
        Assert.Contains("下载地址页面：../down/1.html", TextArea(site.Submit("/Admin/Admin_collect_Add.aspx", "btn_secnodnext", fields), "txt_downliast"));
        // Step three follows that address relative to the software page and reads the links there.
        Assert.Contains("http://down1.example.com/far1.zip,电信下载\nhttp://down9.example.com/far1.zip,镜像下载", TextArea(site.Submit("/Admin/Admin_collect_Add.aspx", "btn_down_next", new()), "txt_download"));
        site.Get("/Admin/Admin_Collect_Edit.aspx?id=" + ruleId);
        // The edit page's step three does the same for soft 2, whose download page is
        // soft_2_down.html.
        Assert.Contains("http://down9.example.com/far2.zip,镜像下载", TextArea(site.Submit("/Admin/Admin_Collect_Edit.aspx?id=" + ruleId, "btn_down_next", new() { ["txt_idlist"] = "soft_2.html,2\n" }), "txt_download"));

        Collect(site, name, new() { ["ddl_Model"] = "2", ["txt_id"] = "1,2" });
        // Without Chk_img, the absolute image address is stored as it is.
        Assert.Equal("下载页测试软件一|http://img.example.com/far_1.gif,下载页测试软件二|http://img.example.com/far_2.gif",
            Site.Scalar("select string_agg(softName || '|' || softImage, ',' order by id) from Ws_Software where id>" + last));
        Assert.Equal("2:http://down1.example.com/far1.zip 8:http://down9.example.com/far1.zip 2:http://down1.example.com/far2.zip 8:http://down9.example.com/far2.zip",
            Site.Scalar("select string_agg(serviceProvider || ':' || URL, ' ' order by id) from Ws_SoftwareURL where softID>" + last));
    }

    [Fact]
    public void CollectSkipsExisting()
    {
        var site = Site.Admin();
        string name = NewName();
        MakeRule(name);
        // The first run saves soft 2, so the second run finds it already present.
        Collect(site, name, new() { ["ddl_Model"] = "2", ["txt_id"] = "2" });
        int last = LastSoftId();

        // Chk_jump skips software that already exists and adds nothing.
        string html = Collect(site, name, new() { ["ddl_Model"] = "2", ["txt_id"] = "2", ["Chk_jump"] = "on" });
        Assert.Contains("软件已经存在，跳过！", html);
        Assert.Equal("", SoftNames(last));
    }

    /// <summary>
    /// tests/data/deflate/soft_1.html is compressed and served with Content-Encoding: deflate.
    /// </summary>
    [Fact]
    public void CollectDeflate()
    {
        var site = Site.Admin();
        string name = NewName();
        MakeRule(name, "UTF-8", "deflate");
        int last = LastSoftId();

        // The page must be inflated before the markers can match.
        Collect(site, name, new() { ["ddl_Model"] = "2", ["txt_id"] = "1" });
        Assert.Equal("采集测试软件一", SoftNames(last));
    }

    [Fact]
    public void CollectGb2312()
    {
        var site = Site.Admin();
        string name = NewName();
        // The rule's GB2312 encoding is used to read the gb pages, so the Chinese fields come out
        // right.
        MakeRule(name, "GB2312", "gb");
        int last = LastSoftId();

        Collect(site, name, new() { ["ddl_Model"] = "2", ["txt_id"] = "1" });
        Assert.Equal("采集测试国标软件", SoftNames(last));
        Assert.Equal("采集测试国标|1.5 MB", Site.Scalar("select softClassName || '|' || fileSize from Ws_Software where id>" + last));
    }
}
