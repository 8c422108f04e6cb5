/*
 * An admin wizard that builds a software-collection rule by fetching pages from a remote site and
 * trying the user's extraction patterns on them. It has four steps, each in its own panel (first
 * to fourth), shown and hidden through inline display styles. The first step collects listing IDs
 * into txt_idlist. The second uses the first ID to fetch a detail page and preview each extracted
 * field. The third fetches download links, from the detail page itself or from a separate download
 * page. The save step inserts a Ws_Collect record and then serializes every pattern and mode into
 * an XML file under ~/Config/.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor;
using ValtaLor.Down;
using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Provider.Text;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.IO;

public partial class Admin_Admin_collect_Add : ValtaLor.Business.AdminExtend
{
   

    protected void Page_Load(object sender, EventArgs e)
    {
        // Panels are hidden by style, not by Visible, so all four stay rendered and their text
        // boxes keep values across postbacks; later steps depend on this.
        if (!Page.IsPostBack)
        {
            first.Style.Add("display", "block");
            second.Style.Add("display", "none");
            third.Style.Add("display", "none");
            fourth.Style.Add("display", "none");

        }
    }
    protected void btn_firstnext_Click(object sender, EventArgs e)
    {
        this.lab_Message.Text = "这里将显示出错信息";
        // The literal "(\d*)" is required so that group 1 of each match yields a numeric ID for
        // later steps.
        if (txt_tezheng.Text.IndexOf(@"(\d*)") >= 0)
        {
            Rebot rebot = new Rebot();
            // The selected radio value is passed to every fetch in this page; a return of "err" is
            // treated as a failed request.
            string totalstr = rebot.GetWebString(txt_url.Text, RadioButtonList1.SelectedValue);
            if (totalstr == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            // An empty mode sends newregex into delimiter mode, so the range must be written as
            // "start$end".
            totalstr = newregex(totalstr, "", txt_fanwei.Text, "捕捉范围");
            if (totalstr == "#")
                return;
            Regex r = new Regex(txt_tezheng.Text);  //匹配新连接
            MatchCollection mc = r.Matches(totalstr);
            txt_idlist.Text = "";
            foreach (Match ma in mc)
            {
                // Each match becomes one line of "matchedtext,id"; for example, a match
                // "soft/123.html" whose group 1 is "123" gives "soft/123.html,123".
                txt_idlist.Text = txt_idlist.Text + (ma.Value) + "," + ma.Result("$1") + "\n";
            }
            first.Style.Add("display", "none");
            second.Style.Add("display", "block");
            third.Style.Add("display", "none");
            fourth.Style.Add("display", "none");
            this.lab_Message.Text = "这里将显示出错信息";
        }
        else
        {
            Js.Alert("捕捉特征的正则表达式中没有包含(\\d*)");
        }

    }
    protected void btn_secnodabove_Click(object sender, EventArgs e)
    {
        first.Style.Add("display", "block");
        second.Style.Add("display", "none");
        third.Style.Add("display", "none");
        fourth.Style.Add("display", "none");
        this.lab_Message.Text = "这里将显示出错信息";
    }
    protected void btn_secnodnext_Click(object sender, EventArgs e)
    {
        this.lab_Message.Text = "这里将显示出错信息";
        // The ID list from step one is the only source of the ID used below, so this step cannot
        // run without it.
        if (txt_idlist.Text != "")
        {
            if (txt_softurl.Text.IndexOf("{$softid$}") > 0)
            {
                Rebot rebot = new Rebot();
                string[] idarr = txt_idlist.Text.Split('\n');
                // Only the first line is used: its second comma field is the ID, and a trailing \r
                // left by browser line endings is stripped before it replaces {$softid$}.
                string totalstr = rebot.GetWebString(txt_softurl.Text.Replace("{$softid$}", idarr[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue);
                if (totalstr == "err")
                {
                    Js.Alert("远程服务器没有相应");
                    return;
                }
                // Each later field is searched only within this narrowed block, and any "#" result
                // stops the step with the message newregex set.
                string softmessage = newregex(totalstr, "", txt_ruanjianfanwei.Text, "软件详细信息捕捉范围");
                if (softmessage == "#")
                    return;
                string softname = newregex(softmessage, rdolt_softname.SelectedValue, txt_softname.Text, "软件名称");
                if (softname == "#")
                    return;
                string firsttype = newregex(softmessage, rdolt_typefirst.SelectedValue, txt_typefirst.Text, "一级分类");
                if (firsttype == "#")
                    return;
                string secondtype = newregex(softmessage, rdolt_typesecond.SelectedValue, txt_typesecond.Text, "二级分类");
                if (secondtype == "#")
                    return;
                string size = newregex(softmessage, rdolt_size.SelectedValue, txt_size.Text, "软件大小");
                if (size == "#")
                    return;
                string softClass = newregex(softmessage, rdolt_class.SelectedValue, txt_class.Text, "软件类别");
                if (softClass == "#")
                    return;
                string lan = newregex(softmessage, rdolt_lan.SelectedValue, txt_lan.Text, "软件语言");
                if (lan == "#")
                    return;
                string shouquan = newregex(softmessage, rdolt_shouquan.SelectedValue, txt_shouquan.Text, "授权方式");
                if (shouquan == "#")
                    return;
                string plat = newregex(softmessage, rdolt_plat.SelectedValue, txt_plat.Text, "运行环境");
                if (plat == "#")
                    return;
                string time = newregex(softmessage, rdolt_time.SelectedValue, txt_time.Text, "更新时间");
                if (time == "#")
                    return;
                string web = newregex(softmessage, rdolt_web.SelectedValue, txt_web.Text, "官方网站");
                if (web == "#")
                    return;
                // The image pattern is always applied as a regex and ignores rdolt_img; if several
                // matches occur, the last one's group 1 is kept.
                string img = "";
                Regex r = new Regex(txt_img.Text);  //匹配捕捉地址
                MatchCollection mc = r.Matches(softmessage);
                foreach (Match ma in mc)
                {
                    img = ma.Result("$1");
                }
                string downurl;
                // A value of "0" means the detail page has no separate download-page link, and "0"
                // is carried through to the preview.
                if (txt_isdown.Text != "0")
                {

                    downurl = newregex(softmessage, rdolt_isdown.SelectedValue, txt_isdown.Text, "下载地址页面地址");
                    if (downurl == "#")
                        return;
                }
                else
                {
                    downurl = "0";
                }
                string intro = newregex(softmessage, rdolt_intro.SelectedValue, txt_intro.Text, "软件介绍");
                if (intro == "#")
                    return;
                // Builds a readable preview of every extracted field; the introduction is passed
                // through Strings.HtmlNoStandard before display.
                txt_downliast.Text = "软件名称：" + softname + "\n一级分类：" + firsttype + "\n二级分类：" + secondtype + "\n软件大小：" + size + "\n软件类别：" + softClass
                    + "\n软件语言：" + lan + "\n授权方式：" + shouquan + "\n运行环境：" + plat + "\n更新时间：" + time + "\n官方网站：" + web + "\n软件图片：" + img + "\n下载地址页面："
                    + downurl + "\n软件介绍：" + Strings.HtmlNoStandard(intro);
                first.Style.Add("display", "none");
                second.Style.Add("display", "none");
                third.Style.Add("display", "block");
                fourth.Style.Add("display", "none");
            }
            else
            {
                this.lab_Message.Text = "软件信息页地址不能为空";
            }
        }
        else
        {
            Js.Alert("上一步操作没有成功，请先设置上一步的内容！");
        }

    }
    protected void btn_down_above_Click(object sender, EventArgs e)
    {
        this.lab_Message.Text = "这里将显示出错信息";
        first.Style.Add("display", "none");
        second.Style.Add("display", "block");
        third.Style.Add("display", "none");
        fourth.Style.Add("display", "none");
    }
    protected void btn_down_next_Click(object sender, EventArgs e)
    {
        this.lab_Message.Text = "这里将显示出错信息";
        // Download links are searched in txt_downfanwei's range of either the detail page or a
        // second page reached from it, depending on txt_isdown.
        Rebot rebot = new Rebot();
        string totalstr2 = "";

        // As in step two, only the first ID line is used to build the detail-page address.
        string[] idarr = txt_idlist.Text.Split('\n');
        if (txt_isdown.Text == "0")
        {

            if (rebot.GetWebString(txt_softurl.Text.Replace("{$softid$}", idarr[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue) == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            else
            {
                totalstr2 = rebot.GetWebString(txt_softurl.Text.Replace("{$softid$}", idarr[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue);
                totalstr2 = newregex(totalstr2, "", txt_downfanwei.Text, "下载地址捕捉范围");
                if (totalstr2 == "#")
                    return;
            }
        }
        else
        {
            string softPage = rebot.GetWebString(txt_softurl.Text.Replace("{$softid$}", idarr[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue);
            string downPage;
            // The detail-page URL is kept as a base so that a relative download-page link can be
            // resolved against it.
            Uri softPageUrl = new Uri(txt_softurl.Text.Replace("{$softid$}", idarr[0].Split(',')[1].Replace("\r", "")));
            if (softPage == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            softPage = newregex(softPage, rdolt_isdown.SelectedValue, txt_isdown.Text, "下载地址页面地址");
            if (softPage == "#")
                return;
            downPage = rebot.GetWebString(new Uri(softPageUrl, softPage).ToString(), RadioButtonList1.SelectedValue);
            if (downPage == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            else
            {
                totalstr2 = newregex(downPage, "", txt_downfanwei.Text, "下载地址捕捉范围");
                if (totalstr2 == "#")
                    return;
            }

        }
        // The download pattern needs two groups: $1 and $2 of each match are written as one "a,b"
        // line.
        Regex r = new Regex(txt_downtezheng.Text);  //匹配新连接
        MatchCollection mc = r.Matches(totalstr2);

        foreach (Match ma in mc)
        {
            txt_download.Text = txt_download.Text + (ma.Result("$1")) + "," + ma.Result("$2") + "\n";
        }
        first.Style.Add("display", "none");
        second.Style.Add("display", "none");
        third.Style.Add("display", "none");
        fourth.Style.Add("display", "block");
    }

    protected void btn_save_above_Click(object sender, EventArgs e)
    {
        this.lab_Message.Text = "这里将显示出错信息";
        first.Style.Add("display", "none");
        second.Style.Add("display", "none");
        third.Style.Add("display", "block");
        fourth.Style.Add("display", "none");
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        this.lab_Message.Text = "这里将显示出错信息";
        // The rule name becomes the file name, so it is resolved and checked before anything is
        // stored.
        string configPath = GetConfigPath(txt_name.Text);
        if (configPath == null)
        {
            this.lab_Message.Text = "规则名称有误，请检查！";
            return;
        }
        Ws_Collect model = new Ws_Collect
        {
            addtime = DateTime.Now,
            remark = txt_remark.Text,
            rolename = txt_name.Text

        };
        // The database record is inserted before the XML file is written, so a failure while
        // writing leaves the record in place.
        Ws_CollectView.Ws_Collect_Insert(model);

        // Each field pairs a pattern (text box) with its mode (radio list), matching how newregex
        // reads them during collection.
        Ws_Block block = new Ws_Block();

        block.name = txt_name.Text;
        block.remark = txt_remark.Text;
        block.bianma = RadioButtonList1.SelectedValue;
        block.listurl = txt_url.Text;
        block.listfanwei = txt_fanwei.Text;
        block.listtezheng = txt_tezheng.Text;
        block.pageurl = txt_biaozhunpage.Text;
        block.messageurl = txt_softurl.Text;
        block.softfanwei = txt_ruanjianfanwei.Text;
        block.softname = txt_softname.Text;
        block.issoftname = rdolt_softname.SelectedValue;
        block.firsttype = txt_typefirst.Text;
        block.isfirsttype = rdolt_typefirst.SelectedValue;
        block.secondtype = txt_typesecond.Text;
        block.issecondtype = rdolt_typesecond.SelectedValue;
        block.softsize = txt_size.Text;
        block.issoftsize = rdolt_size.SelectedValue;
        block.softclass = txt_class.Text;
        block.issoftclass = rdolt_class.SelectedValue;
        block.softlan = txt_lan.Text;
        block.issoftlan = rdolt_lan.SelectedValue;
        block.shouquan = txt_shouquan.Text;
        block.isshouquan = rdolt_shouquan.SelectedValue;
        block.platform = txt_plat.Text;
        block.isplatform = rdolt_plat.SelectedValue;
        block.time = txt_time.Text;
        block.istime = rdolt_time.SelectedValue;
        block.web = txt_web.Text;
        block.isweb = rdolt_web.SelectedValue;
        block.img = txt_img.Text;
        block.isimg = rdolt_img.SelectedValue;
        block.intro = txt_intro.Text;
        block.isintro = rdolt_intro.SelectedValue;
        // The download field holds either "0" or the pattern for the download-page link, as
        // handled in steps two and three.
        block.downurl = txt_isdown.Text;
        block.isdownurl = rdolt_isdown.SelectedValue;
        block.downfanwei = txt_downfanwei.Text;
        block.downtezheng = txt_downtezheng.Text;


        XmlSerializer xs = new XmlSerializer(typeof(Ws_Block));
        // FileMode.Create overwrites an existing rule file with the same name.
        Stream stream = new FileStream(configPath, FileMode.Create, FileAccess.Write);
        xs.Serialize(stream, block);
        stream.Close();
        stream.Dispose();
    }

    private string GetConfigPath(string name)
    {
        // The trailing separator stops the prefix check from accepting a sibling folder such as
        // "Config2" that shares the same leading text.
        string configDir = Path.GetFullPath(Server.MapPath("~/Config/"));
        if (!configDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            configDir += Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(Path.Combine(configDir, name + ".xml"));
        // A name such as "../web" resolves outside the config folder and returns null, which the
        // caller reports as a bad rule name.
        if (!fullPath.StartsWith(configDir, StringComparison.OrdinalIgnoreCase))
            return null;
        return fullPath;
    }

    /// <summary>
    /// Extracts one value from totalstr2 using rege, in the mode named by selectedvalued. It
    /// returns "" when the pattern is empty or "0", which means the field is skipped. It returns
    /// "#" on failure after setting lab_Message (or showing an alert); otherwise it returns the
    /// extracted text.
    /// </summary>
    private string newregex(string totalstr2, string selectedvalued, string rege, string txt)
    {
        string result = "";
        if (rege == "" || rege == "0")
            return "";
        // Only this exact radio value selects regex mode; any other value, including the empty
        // string callers pass for ranges, selects delimiter mode.
        if (selectedvalued == "正则表达式")
        {
            Regex r2 = new Regex(rege);
            MatchCollection mc2 = r2.Matches(totalstr2);

            foreach (Match ma in mc2)
            {
                // Group 1 of the last match wins; no match or an empty group leaves result empty,
                // which is reported as a pattern error.
                result = ma.Result("$1");
            }
            if (result == "")
            {
                lab_Message.Text = txt + "的正则表达式有误，请检查！";
                return "#";
            }
        }
        else
        {
            // Delimiter mode expects "start$end"; for example, "<b>$</b>" splits into start "<b>"
            // and end "</b>".
            if (rege.IndexOf('$') > 0)
            {
                string[] parts = rege.Split('$');
                int startIndex = totalstr2.IndexOf(parts[0]);
                int endIndex = totalstr2.IndexOf(parts[1]);
                // Each marker is checked separately so the message can say whether the first or
                // second half was not found in the page.
                if (startIndex < 0)
                {
                    lab_Message.Text = txt + "的前半部分有误，请检查！";
                    return "#";
                }
                if (endIndex < 0)
                {
                    lab_Message.Text = txt + "的后半部分有误，请检查！";
                    return "#";
                }
                // Both markers were found; Strings.CollectIntercept receives the page and both
                // markers to produce the result.
                result = Strings.CollectIntercept(totalstr2, parts[0], parts[1]);
            }
            else
            {
                Js.Alert("缺少$");
                return "#";
            }
        }
        return result;
    }
}
