/*
 * Edits a saved collection rule for a software-download scraper as a four-step wizard whose panels
 * first, second, third and fourth are shown one at a time. Page_Load reads the rule record by id,
 * deserializes its Ws_Block settings from an XML file under ~/Config and fills the form. Each Next
 * button fetches remote pages through Rebot.GetWebString and previews what the patterns extract,
 * each step reading the id list that step one wrote; the Previous buttons only switch panels.
 * newregex is the shared extractor and returns "#" after reporting a problem, so every caller
 * stops there. Saving updates the database record and rewrites the XML file named after the rule.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Model;
using ValtaLor.DAL;
using System.Xml.Serialization;
using System.IO;
using ValtaLor.Business;
using System.Text.RegularExpressions;
using ValtaLor.Provider.Text;

public partial class Admin_Admin_Collect_Edit : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        // The form is filled only on the first request; on postbacks the controls keep the values
        // the user typed.
        if (!IsPostBack)
        {
            // An id of zero or less leaves the form empty but still shows the first panel.
            if (RequestInt("id") > 0)
            {
                // The record's rolename is the file name of the rule's XML settings, so the record
                // and the file must agree.
                Ws_Collect model = Ws_CollectView.Ws_Collect_Select(RequestInt("id"));
                XmlSerializer ser = new XmlSerializer(typeof(Ws_Block));
                // FileMode.Open throws if no XML file exists for this rule name.
                FileStream fs = new FileStream(HttpContext.Current.Server.MapPath("~/Config/" + model.rolename + ".xml"), FileMode.Open, FileAccess.Read);
                Ws_Block edit_b = (Ws_Block)ser.Deserialize(fs);
                fs.Close();
                txt_biaozhunpage.Text = edit_b.pageurl;
                txt_name.Text = edit_b.name;
                txt_remark.Text = edit_b.remark;
                // bianma is the value passed with every URL to GetWebString.
                RadioButtonList1.SelectedValue = edit_b.bianma;
                txt_url.Text = edit_b.listurl;
                txt_fanwei.Text = edit_b.listfanwei;
                txt_tezheng.Text = edit_b.listtezheng;
                txt_softurl.Text = edit_b.messageurl;
                txt_ruanjianfanwei.Text = edit_b.softfanwei;
                txt_softname.Text = edit_b.softname;
                rdolt_softname.SelectedValue = edit_b.issoftname;
                txt_typefirst.Text = edit_b.firsttype;
                rdolt_typefirst.SelectedValue = edit_b.isfirsttype;
                txt_typesecond.Text = edit_b.secondtype;
                rdolt_typesecond.SelectedValue = edit_b.issecondtype;
                txt_size.Text = edit_b.softsize;
                rdolt_size.SelectedValue = edit_b.issoftsize;
                txt_class.Text = edit_b.softclass;
                rdolt_class.Text = edit_b.issoftclass;
                txt_lan.Text = edit_b.softlan;
                rdolt_lan.SelectedValue =edit_b.issoftlan;
                txt_shouquan.Text = edit_b.shouquan;
                rdolt_shouquan.SelectedValue = edit_b.isshouquan;
                txt_plat.Text = edit_b.platform;
                rdolt_plat.SelectedValue =edit_b.isplatform;
                txt_time.Text = edit_b.time;
                rdolt_time.SelectedValue = edit_b.istime;
                txt_web.Text = edit_b.web;
                rdolt_web.SelectedValue = edit_b.isweb;
                txt_img.Text = edit_b.img;
                rdolt_img.SelectedValue = edit_b.isimg;
                txt_intro.Text = edit_b.intro;
                rdolt_intro.SelectedValue = edit_b.isintro;
                txt_isdown.Text = edit_b.downurl;
                rdolt_isdown.SelectedValue =edit_b.isdownurl;
                txt_downfanwei.Text = edit_b.downfanwei;
                txt_downtezheng.Text = edit_b.downtezheng;
            }
            // The four panels are toggled only through their CSS display style; every handler
            // below sets all four so exactly one is visible.
            first.Style.Add("display", "block");
            second.Style.Add("display", "none");
            third.Style.Add("display", "none");
            fourth.Style.Add("display", "none");
        }
    }
    /// <summary>
    /// 第一生成ID列表下一步
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_firstnext_Click(object sender, EventArgs e)
    {
        lab_Message.Text = "这里将显示出错信息";
        // The ID pattern must contain the literal text (\d*), because the loop below reads the id
        // from capture group 1 of each match.
        if (txt_tezheng.Text.IndexOf("(\\d*)") >= 0)
        {
            Rebot r = new Rebot();
            string totalstr = r.GetWebString(txt_url.Text, RadioButtonList1.SelectedValue);
            // GetWebString signals a failed download by returning the string "err".
            if (totalstr == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            else
            {
                // An empty mode argument makes newregex use its start$end delimiter mode, so the
                // range box must hold two markers separated by '$'; an empty or "0" range yields
                // "" and so no ids.
                string totalstr2 = newregex(totalstr, "", txt_fanwei.Text, "捕捉范围");
                if (totalstr2 == "#")
                {
                    return;
                }
                else
                {
                    Regex myregex = new Regex(txt_tezheng.Text);
                    MatchCollection m = myregex.Matches(totalstr2);
                    // The list is cleared first, so rerunning this step replaces the ids instead
                    // of appending to them.
                    txt_idlist.Text = "";
                    foreach (Match MyMatch in m)
                    {
                        // Each line is "whole match,id"; for example the pattern soft/(\d*)\.html
                        // against soft/123.html gives the line soft/123.html,123, which later
                        // steps split on the comma.
                        txt_idlist.Text = txt_idlist.Text + MyMatch.Value + "," + MyMatch.Result("$1") + "\n";
                    }
                }
            }
            // The wizard moves to step two only when no error above returned early.
            first.Style.Add("display", "none");
            second.Style.Add("display", "block");
            third.Style.Add("display", "none");
            fourth.Style.Add("display", "none");
        }
        else
        {
            Js.Alert("捕捉特征的正则表达式中没有包含(\\d*)");
        }

    }
    /// <summary>
    /// 第二步上一步
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_secnodabove_Click(object sender, EventArgs e)
    {
        lab_Message.Text = "这里将显示出错信息";
        first.Style.Add("display", "block");
        second.Style.Add("display", "none");
        third.Style.Add("display", "none");
        fourth.Style.Add("display", "none");
    }
    protected void btn_secnodnext_Click(object sender, EventArgs e)
    {
        lab_Message.Text = "这里将显示出错信息";
        // Step two needs the id list produced by step one.
        if (txt_idlist.Text != "")
        {
            Rebot r = new Rebot();
            //第一篇
            string[] idlist = txt_idlist.Text.Split('\n');
            // Only the first id is tried: its line is split on the comma, the '\r' left by the
            // multi-line text box is removed, and the id replaces {$softid$} in the detail URL.
            string softPage = r.GetWebString(txt_softurl.Text.Replace("{$softid$}", idlist[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue);
            if (softPage == "err")
            {
                Js.Alert("远程服务器没有相应");
            }
            else
            {

                // The page is first narrowed to the capture range, and every field below is
                // searched only inside that range.
                string totalstr2 = newregex(softPage, "", txt_ruanjianfanwei.Text, "捕捉范围");
                if (totalstr2 == "#")
                {
                    return;
                }
                // Each field's radio list chooses regular-expression mode or delimiter mode; a
                // field whose pattern is empty or "0" comes back as "" and is treated as optional.
                string softname = newregex(totalstr2, rdolt_softname.SelectedValue, txt_softname.Text, "软件名称");
                if (softname == "#")
                {
                    return;
                }
                string typefirst = newregex(totalstr2, rdolt_typefirst.SelectedValue, txt_typefirst.Text, "一级分类");
                if (typefirst == "#")
                {
                    return;
                }
                string typesecond = newregex(totalstr2, rdolt_typesecond.SelectedValue, txt_typesecond.Text, "二级分类");
                if (typesecond == "#")
                {
                    return;
                }
                string size = newregex(totalstr2, rdolt_size.SelectedValue, txt_size.Text, "软件大小");
                if (size == "#")
                {
                    return;
                }
                string sclass = newregex(totalstr2, rdolt_class.SelectedValue, txt_class.Text, "软件类别");
                if (sclass == "#")
                {
                    return;
                }
                string slan = newregex(totalstr2, rdolt_lan.SelectedValue, txt_lan.Text, "软件语言");
                if (slan == "#")
                {
                    return;
                }
                string shouquan = newregex(totalstr2, rdolt_shouquan.SelectedValue, txt_shouquan.Text, "授权方式");
                if (shouquan == "#")
                {
                    return;
                }
                string plat = newregex(totalstr2, rdolt_plat.SelectedValue, txt_plat.Text, "运行环境");
                if (plat == "#")
                {
                    return;
                }
                string stime = newregex(totalstr2, rdolt_time.SelectedValue, txt_time.Text, "更新时间");
                if (stime == "#")
                {
                    return;
                }
                string web = newregex(totalstr2, rdolt_web.SelectedValue, txt_web.Text, "官方网站");
                if (web == "#")
                {
                    return;
                }
                // The image pattern is always read as a regular expression here; the last match's
                // first group wins, and no match leaves it empty without an error.
                string img = "";
                Regex myregex = new Regex(txt_img.Text);
                MatchCollection m = myregex.Matches(totalstr2);
                foreach (Match MyMatch in m)
                {
                    img=MyMatch.Result("$1");
                }
                string downurl;
                // A download-page setting of "0" means the download links sit on the detail page
                // itself, so no separate page address is extracted.
                if (txt_isdown.Text != "0")
                {
                    downurl = newregex(totalstr2, rdolt_isdown.SelectedValue, txt_isdown.Text, "下载地址页面地址");
                    if (downurl == "#")
                    {
                        return;
                    }
                }
                else
                {
                    downurl = "0";
                }
                string intro = newregex(totalstr2, rdolt_intro.SelectedValue, txt_intro.Text, "软件介绍");

                if (intro == "#")
                {
                    return;
                }
                else
                {
                    // The preview lists every extracted field on its own line; the introduction
                    // alone is passed through Strings.HtmlNoStandard first.
                    txt_downliast.Text = "软件名称：" + softname + "\n一级分类：" + typefirst + "\n二级分类：" + typesecond + "\n软件大小：" + size + "\n软件类别：" + sclass + "\n软件语言：" + slan + "\n授权方式：" + shouquan + "\n运行环境：" + plat +"\n更新时间：" + stime + "\n官方网站：" + web + "\n软件图片：" + img + "\n下载地址页面：" + downurl + "\n软件介绍：" + Strings.HtmlNoStandard(intro);

                }
                first.Style.Add("display", "none");
                second.Style.Add("display", "none");
                third.Style.Add("display", "block");
                fourth.Style.Add("display", "none");
            }
            //第一篇结束
        }
        else
        {
            Js.Alert("上一步操作没有成功，请先设置上一步的内容！");
        }
    }
    /// <summary>
    /// 3上上一步
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_down_above_Click(object sender, EventArgs e)
    {
        lab_Message.Text = "这里将显示出错信息";
        first.Style.Add("display", "none");
        second.Style.Add("display", "block");
        third.Style.Add("display", "none");
        fourth.Style.Add("display", "none");
    }
    protected void btn_down_next_Click(object sender, EventArgs e)
    {
        lab_Message.Text = "这里将显示出错信息";
        Rebot r = new Rebot();
        string totalstr = "";
        string[] idlist = txt_idlist.Text.Split('\n');
        // Two paths build the text to search for links: the detail page itself when the setting is
        // "0", or a second page whose address is extracted from the detail page.
        if (txt_isdown.Text == "0")
        {
            // The detail page is fetched once to test for "err" and then fetched again below for
            // its content.
            if (r.GetWebString(txt_softurl.Text.Replace("{$softid$}", idlist[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue) == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            else
            {
                totalstr = r.GetWebString(txt_softurl.Text.Replace("{$softid$}", idlist[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue);
                // The download range is applied in delimiter mode, like the list range in step
                // one.
                totalstr = newregex(totalstr, "", txt_downfanwei.Text, "下载地址捕捉范围");
                if (totalstr == "#")
                {
                    return;
                }

            }
        }
        else
        {
            string softPage = r.GetWebString(txt_softurl.Text.Replace("{$softid$}", idlist[0].Split(',')[1].Replace("\r", "")), RadioButtonList1.SelectedValue);
            string downPage;
            Uri softPageUrl = new Uri(txt_softurl.Text.Replace("{$softid$}", idlist[0].Split(',')[1].Replace("\r", "")));
            if (softPage == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            // softPage is reused to hold the extracted download-page address rather than the page
            // text.
            softPage = newregex(softPage, rdolt_isdown.SelectedValue, txt_isdown.Text, "下载地址页面地址");
            if (softPage == "#")
            {
                return;
            }
            downPage = r.GetWebString(new Uri(softPageUrl, softPage).ToString(), RadioButtonList1.SelectedValue);
            if (downPage == "err")
            {
                Js.Alert("远程服务器没有相应");
                return;
            }
            else
            {
                totalstr = newregex(downPage, "", txt_downfanwei.Text, "下载地址捕捉范围");
                if (totalstr == "#")
                {
                    return;
                }
            }
        }

        // The download pattern needs two capture groups, written out as "group1,group2" per line.
        Regex myregex = new Regex(txt_downtezheng.Text);
        MatchCollection m = myregex.Matches(totalstr);

        // Lines are appended to whatever the box already holds, so each run of this step adds to
        // the list.
        foreach (Match MyMatch in m)
        {
            txt_download.Text = txt_download.Text + MyMatch.Result("$1") + "," + MyMatch.Result("$2") + "\n";
        }
        first.Style.Add("display", "none");
        second.Style.Add("display", "none");
        third.Style.Add("display", "none");
        fourth.Style.Add("display", "block");
    }
    /// <summary>
    /// 3上一步
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_save_above_Click(object sender, EventArgs e)
    {
        lab_Message.Text = "这里将显示出错信息";
        first.Style.Add("display", "none");
        second.Style.Add("display", "none");
        third.Style.Add("display", "block");
        fourth.Style.Add("display", "none");
    }
    protected void btn_save_Click(object sender, EventArgs e)
    {
        lab_Message.Text = "这里将显示出错信息";
        // The rule name becomes a file name, so any character invalid in file names is refused
        // before anything is written.
        if (txt_name.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            lab_Message.Text = "规则名称有误，请检查！";
            return;
        }
        // Only an existing rule is saved; with no positive id the button does nothing further.
        if (RequestInt("id") > 0)
        {

            Ws_Collect model = new Ws_Collect();
            model.id = RequestInt("id");
            // Saving resets the record's time stamp to the current server time.
            model.addtime = DateTime.Now;
            model.remark = txt_remark.Text;
            // The record takes the new name, and the XML below is written under it; nothing here
            // deletes a file saved under an earlier name.
            model.rolename = txt_name.Text;
            Ws_CollectView.Ws_Collect_Update(model);
            // Every field loaded in Page_Load is written back, so the two lists must stay in step
            // when settings are added.
            Ws_Block edit_b = new Ws_Block();
            edit_b.name = txt_name.Text;
            edit_b.remark = txt_remark.Text;
            edit_b.bianma = RadioButtonList1.SelectedValue;

            edit_b.listurl = txt_url.Text;
            edit_b.listfanwei = txt_fanwei.Text;
            edit_b.listtezheng = txt_tezheng.Text;

            edit_b.pageurl = txt_biaozhunpage.Text;
            edit_b.messageurl = txt_softurl.Text;
            edit_b.softfanwei = txt_ruanjianfanwei.Text;
            edit_b.softname = txt_softname.Text;
            edit_b.issoftname = rdolt_softname.SelectedValue;
            edit_b.firsttype = txt_typefirst.Text;
            edit_b.isfirsttype = rdolt_typefirst.SelectedValue;
            edit_b.secondtype = txt_typesecond.Text;
            edit_b.issecondtype = rdolt_typesecond.SelectedValue;
            edit_b.softsize = txt_size.Text;
            edit_b.issoftsize = rdolt_size.SelectedValue;
            edit_b.softclass = txt_class.Text;
            edit_b.issoftclass = rdolt_class.SelectedValue;
            edit_b.softlan = txt_lan.Text;
            edit_b.issoftlan = rdolt_lan.SelectedValue;
            edit_b.shouquan = txt_shouquan.Text;
            edit_b.isshouquan = rdolt_shouquan.SelectedValue;
            edit_b.platform = txt_plat.Text;
            edit_b.isplatform = rdolt_plat.SelectedValue;
            edit_b.time = txt_time.Text;
            edit_b.istime = rdolt_time.SelectedValue;
            edit_b.web = txt_web.Text;
            edit_b.isweb = rdolt_web.SelectedValue;
            edit_b.img = txt_img.Text;
            edit_b.isimg = rdolt_img.SelectedValue;
            edit_b.intro = txt_intro.Text;
            edit_b.isintro = rdolt_intro.SelectedValue;
            edit_b.downurl = txt_isdown.Text;
            edit_b.isdownurl = rdolt_isdown.SelectedValue;
            edit_b.downfanwei = txt_downfanwei.Text;
            edit_b.downtezheng = txt_downtezheng.Text;
            XmlSerializer ser = new XmlSerializer(typeof(Ws_Block));
            // FileMode.Create replaces an existing file of the same name.
            Stream stream = new FileStream(HttpContext.Current.Server.MapPath("~/Config/" + txt_name.Text + ".xml"), FileMode.Create, FileAccess.Write);
            ser.Serialize(stream, edit_b);
            stream.Close();
            stream.Dispose();
        }
    }
    /// <summary>
    /// 正则表达式判断函数，返回截取结果
    /// </summary>
    /// <param name="rege"></param>
    /// <returns></returns>
    private string newregex(string totalstr2, string selectedvalued, string rege, string txt)
    {
        // Returns the extracted text, "" when the pattern is empty or "0", or "#" after showing a
        // message; txt is the field label used in those messages.
        string resultstr="";
        if (rege == "" || rege == "0")
        {
            return "";
        }
        // In regular-expression mode the first group of the last match is kept, so a pattern
        // without a group, or one whose group is empty, counts as an error.
        if (selectedvalued == "正则表达式")
        {
            Regex myregex = new Regex(rege);
            MatchCollection m = myregex.Matches(totalstr2);
            foreach (Match MyMatch in m)
            {
                resultstr = MyMatch.Result("$1");
            }
            if(resultstr=="")
            {
                this.lab_Message.Text = txt + "的正则表达式有误，请检查！";
                return "#";
            }
        }
        else
        {
            // Delimiter mode expects "start$end"; a '$' at position 0 fails this test as well and
            // is treated as missing.
            if (rege.IndexOf('$') > 0)
            {
                // Only the first two pieces are used, so text after a second '$' is ignored.
                string[] parts = rege.Split('$');
                int startIndex = totalstr2.IndexOf(parts[0]);
                // Both markers are searched from the start of the whole text, not the end marker
                // after the start marker; for example "<b>$</b>" over "x<b>Name</b>" gives
                // startIndex 1 and endIndex 8.
                int endIndex = totalstr2.IndexOf(parts[1]);
                if (startIndex<0)
                {
                    lab_Message.Text = txt + "的前半部分有误，请检查！";
                    return "#";
                }
                else
                {
                    if (endIndex<0)
                    {
                        lab_Message.Text = txt + "的后半部分有误，请检查！";
                        return "#";
                    }
                    else
                    {
                        // Both markers were found, so the text and markers go to
                        // Strings.CollectIntercept, whose result is returned as is.
                        resultstr = Strings.CollectIntercept(totalstr2, parts[0], parts[1]);
                    }
                }
            }
            else
            {
                // A missing '$' is reported through a script alert, not the message label used for
                // the other errors.
                Js.Alert("缺少$");
                return "#";
            }
        }
        return resultstr;
    }
}
