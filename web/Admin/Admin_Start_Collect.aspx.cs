/*
 * Copies software entries from a remote site into the local catalog and streams progress to the
 * browser. The request names a Ws_Block XML config and a mode: mode 1 takes an inclusive id range,
 * mode 2 a comma list, and mode 3 pulls ids from list pages. For each id, collect fetches the
 * detail page and cuts fields out of it with newregex. It then creates missing categories and
 * inserts the software, its count row and its download URLs. Exceptions inside collect are caught
 * per id, so the remaining ids still run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Text.RegularExpressions;
using ValtaLor.Model;
using ValtaLor.Business;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;
using System.IO;
using System.Xml.Serialization;
using ValtaLor.DAL;
using ValtaLor.Down;
public partial class Admin_Admin_Start_Collect : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Nothing is written unless both id and model are present. The model value then selects
        // one of the three branches below.
        if (RequestString("id") != "" && RequestString("model")!="")
        {
            // Unbuffered output sends each Write immediately, so progress shows during a long
            // crawl. The func script scrolls to the bottom and is called after status lines.
            Response.BufferOutput=false;
            Response.Write("<script>function func(){window.scroll(0,9999999);}</script>");

            Response.Write("<link type=\"text/css\" href=\"css/style.css\" rel=\"stylesheet\" />");
            Response.Write("<br/>");
            Response.Write("<span style=\"color: #ff0000;font-weight:bolder \">系统正在初始化，请稍候。。。</span><br/>");
            Response.Write("<br/>");
            
            string id = RequestString("id");
            XmlSerializer xs = new XmlSerializer(typeof(Ws_Block));
            // The config name comes from the id parameter, e.g. id=7 reads ~/Config/7.xml. A
            // missing or malformed file throws here, before any collecting starts.
            FileStream fs = new FileStream(HttpContext.Current.Server.MapPath("~/Config/" + id + ".xml"), FileMode.Open, FileAccess.Read);
            Ws_Block block = (Ws_Block)xs.Deserialize(fs);
            fs.Close();
            if (RequestString("model") == "1")
            {
                // Both ends are inclusive: ids=10 and ide=12 collect 10, 11 and 12. An ide below
                // ids collects nothing.
                for (int i = RequestInt("ids"); i <= RequestInt("ide");i++ )
                {
                    collect(block,i); 
                }
                Response.Write("采集结束，5秒后自动关闭页面！");
                Response.Write("<script>func();</script>");
                Js.AutoCloseWin(5);
            }
            if (RequestString("model") == "2")
            {
                // Entries are converted here, outside collect's try block, so a non-integer entry
                // stops the remaining ids.
                string[] arr=RequestString("idlist").Split(',');
                for (int i = 0; i < arr.Length;i++ )
                {
                    collect(block, Convert.ToInt32(arr[i]));
                }
                Response.Write("采集结束，5秒后自动关闭页面！");
                Response.Write("<script>func();</script>");
                Js.AutoCloseWin(5);
            }
            if (RequestString("model") == "3")
            {
                // Page 0 means listurl itself. Any other page number replaces {$pageid$} in
                // pageurl, e.g. list_{$pageid$}.html with i=3 becomes list_3.html.
                for (int i = RequestInt("pages"); i <= RequestInt("pagee"); i++)
                {
                    string totalstr = "";
                    Rebot reb = new Rebot();
                    if (i == 0)
                    {
                        Response.Write("<br/><br/><span style=\"color: #ff0000;font-weight:bolder \">正在采集第0页的软件</span><br/><br/>");
                        Response.Write("<script>func();</script>");
                        totalstr = reb.GetWebString(block.listurl, block.bianma);
                    }
                    else
                    {
                        Response.Write("<br/><br/><span style=\"color: #ff0000;font-weight:bolder \">正在采集第" + i + "页的软件</span><br/><br/>");
                        Response.Write("<script>func();</script>");
                        totalstr = reb.GetWebString(block.pageurl.Replace("{$pageid$}", i.ToString()), block.bianma);
                    }                  
                    // The empty mode selects the '$' delimiter form, so listfanwei must look like
                    // start$end. Group 1 of each listtezheng match must be a numeric software id.
                    totalstr = newregex(totalstr, "", block.listfanwei);
                    Regex reg1 = new Regex(block.listtezheng);
                    MatchCollection mc = reg1.Matches(totalstr);
                    foreach (Match mcL in mc)
                    {
                        collect(block, Convert.ToInt32(mcL.Result("$1")));                      
                    }
                }
                Response.Write("采集结束，5秒后自动关闭页面！");
                Response.Write("<script>func();</script>");
                Js.AutoCloseWin(5);
            }              
        }
    }

//========================正则解析=====================================//
    private string newregex(string totalstr2,string selectedvalued,string rege)
    {
        // With rege empty, the result is empty. In the regex mode (selectedvalued equal to the
        // literal), group 1 of a match is returned. Otherwise rege is split on '$', and its first
        // two parts go to Strings.CollectIntercept.
        string str="";
        if (rege != "")
        {
            if (selectedvalued == "正则表达式")
            {
                Regex reg2 = new Regex(rege);
                MatchCollection mc2 = reg2.Matches(totalstr2);
                // Each match overwrites str, so with several matches only the last group 1
                // survives, and with no match the result is empty.
                foreach (Match mcL2 in mc2)
                {
                    str = mcL2.Result("$1");
                }
            }
            else
            {
                // A '$' at position 0 counts as missing, just like no '$': an alert is written and
                // empty is returned. Example: '<b>$</b>' splits into '<b>' and '</b>'.
                if (rege.IndexOf('$') > 0)
                {
                    string[] tes = rege.Split('$');
                    str = Strings.CollectIntercept(totalstr2, tes[0], tes[1]);
                }
                else
                {
                    Js.Alert("缺少$");
                }
            }
        }
        return str;
    }
//========================主采集程序=====================================//
    private void collect(Ws_Block wb,int i)
    {
        // Host keeps only the scheme, host and port of listurl, with the path dropped. It is
        // prefixed to relative image paths below.
        Rebot reb = new Rebot();
        Uri listUri = new Uri(wb.listurl);
        string Host = listUri.GetLeftPart(UriPartial.Authority);
        Response.Write("正在采集ID为" + i + "的软件，进度：");
        Response.Write("<script>func();</script>");
        try
        {
            // The detail URL is messageurl with {$softid$} replaced by the id. A result of 'err'
            // is treated as a failed fetch, and nothing is saved for this id.
            string totalstr = reb.GetWebString(wb.messageurl.Replace("{$softid$}", i.ToString()),wb.bianma);
            if (totalstr == "err")
            {
                Response.Write("<span style=\"color: #ff0000;font-weight:bolder \">所采集页面没有反应！<br/></span>");
                Response.Write("<script>func();</script>");
            }
            else
            {
                Ws_Software software = new Ws_Software();
                // fanwei is the detail section cut with softfanwei in delimiter form. Every field
                // below except the download link is extracted from it rather than from the whole
                // page.
                string fanwei =  newregex(totalstr, "",wb.softfanwei);

                string softname = newregex(fanwei, wb.issoftname,wb.softname);
                // With jump=1, a name already in the catalog ends this id before anything is
                // inserted.
                if (RequestString("jump") == "1" && Ws_SoftwareView.Ws_Software_Exits(softname))
                {
                    Response.Write("<span style=\"color: #ff0000; \">软件已经存在，跳过！<br/></span><br/>");
                    return;
                }
                software.softName = softname;
                //===================軟件類別====================================//
                string firsttypevalue =  newregex(fanwei, wb.isfirsttype,wb.firsttype);
                string secondtypevalue =  newregex(fanwei, wb.issecondtype,wb.secondtype);
                int firstclassid = 0;
                int secondclassid = 0;
                // A new first-level name is inserted with parent 0, together with its second-level
                // child. If the first level exists but the second is new, the second is attached
                // to the first found by name. If the second exists, it is reused by name. Quotes
                // are doubled for the filter strings, and a lookup with no rows throws at Rows[0],
                // which the catch reports.
                if (!Ws_SoftwareClassView.Ws_firstSoftwareClass_Exits(firsttypevalue))
                {
                    Ws_SoftwareClass swctf = new Ws_SoftwareClass();
                    swctf.className = firsttypevalue;
                    swctf.parentClassID = 0;
                    swctf.lastCountTime = DateTime.Now;
                    swctf.remark = "无";
                    firstclassid = Ws_SoftwareClassView.Ws_SoftwareClass_Insert(swctf);
                    Ws_SoftwareClass swcts = new Ws_SoftwareClass();
                    swcts.className = secondtypevalue;
                    swcts.parentClassID = firstclassid;
                    swcts.lastCountTime = DateTime.Now;
                    swcts.remark = "无";
                    secondclassid = Ws_SoftwareClassView.Ws_SoftwareClass_Insert(swcts);    
                }
                else
                {
                    if (!Ws_SoftwareClassView.Ws_secondSoftwareClass_Exits(secondtypevalue))
                    {
                        Ws_SoftwareClass swcts = new Ws_SoftwareClass();
                        swcts.className = secondtypevalue;
                        DataTable dt1 = Ws_SoftwareClassView.Ws_SoftWareClass_Find("className='" + firsttypevalue.Replace("'", "''") + "'");
                        swcts.parentClassID = Convert.ToInt32(dt1.Rows[0]["id"]);
                        swcts.lastCountTime = DateTime.Now;
                        swcts.remark = "无";
                        secondclassid = Ws_SoftwareClassView.Ws_SoftwareClass_Insert(swcts);
                    }
                    else
                    {
                        DataTable dt = Ws_SoftwareClassView.Ws_SoftWareClass_Find("className='" + secondtypevalue.Replace("'", "''") + "'");
                        secondclassid = Convert.ToInt32(dt.Rows[0]["id"]);
                    }
                }
                software.softClass =secondclassid;
                software.softClassName = secondtypevalue;
                
                software.adderID = Admin.id;
                software.adderLoginName = Admin.loginName;
                // Convert.ToDateTime throws on an empty or unparseable time, so such a page is
                // reported as an error and not inserted.
                software.addTime = Convert.ToDateTime(newregex(fanwei, wb.istime,wb.time));
                software.downCount = 0;
                software.fileSize =  newregex(fanwei, wb.issoftsize,wb.softsize);
                software.fileType =  newregex(fanwei, wb.issoftclass,wb.softclass);
                software.firstChar = ValtaLor.Down.StringExt.GetFirstChar(softname);
                // Collected entries are stored as audited, with their counters at zero.
                software.isAudit = 1;
                software.needPointCount = 0;
                software.officialWebsite =  newregex(fanwei, wb.isweb,wb.web);
                software.replyCount = 0;
                software.rightType =  newregex(fanwei, wb.isshouquan,wb.shouquan);
                software.runTimeEnvironment =  newregex(fanwei, wb.isplatform,wb.platform);

                //==========================软件图片================================//
                if (newregex(fanwei, wb.isimg,wb.img) != "")
                {
                    // These checks look at the img pattern, not the extracted value. If '..'
                    // appears after position 0, each '..' in the value becomes Host, e.g.
                    // ../pic/a.jpg becomes Host/pic/a.jpg. If 'http' appears after position 0, the
                    // value is used as is. Otherwise Host is prepended, so the value should begin
                    // with '/'.
                    string imgPath = "";
                    if (wb.img.IndexOf("..") > 0)
                    {
                        string imgURL = newregex(fanwei, wb.isimg,wb.img);
                        imgPath = imgURL.Replace("..", Host);
                    }
                    else
                    {
                        if (wb.img.IndexOf("http") > 0)
                        {
                            imgPath = newregex(fanwei, wb.isimg,wb.img);
                        }
                        else
                        {
                            string imgURL = newregex(fanwei, wb.isimg,wb.img);
                            imgPath = Host + imgURL;
                        }
                    }
                    // The file name is everything after the last '/'. Only when img=1 and
                    // IsServerScript returns false is the image downloaded into ~/softimg and
                    // stored as a local path; otherwise the remote URL is stored.
                    string img_name = imgPath.Substring(imgPath.LastIndexOf("/") + 1);
                    if (RequestString("img") == "1" && !StringExt.IsServerScript(img_name))
                    {
                        WebClient MyWebClient = new WebClient();
                        MyWebClient.DownloadFile(imgPath, Server.MapPath("~/softimg/" + img_name));
                        software.softImage = "/softimg/" + img_name;
                    }
                    else
                    {
                        software.softImage = imgPath;
                    }
                }
                else
                {
                    software.softImage = "";
                }

                software.softLanguage =  newregex(fanwei, wb.issoftlan,wb.softlan);

                //===========================下载地址================================//
                string downfanwei="";
                // A downurl of '0' means the links are on the detail page itself. Any other value
                // is a pattern for a download-page link, applied to the whole page text rather
                // than fanwei.
                if (wb.downurl != "0")
                {
                    string downtotalstr = newregex(totalstr, wb.isdownurl, wb.downurl);
                    // The extracted link is resolved against the detail URL, so both relative and
                    // absolute links give a full address.
                    Uri messageUri = new Uri(wb.messageurl.Replace("{$softid$}", i.ToString()));
                    string downtotalstrHtml = reb.GetWebString(new Uri(messageUri, downtotalstr).ToString(), wb.bianma);
                    // On a failed fetch downfanwei stays empty, so the software is still inserted
                    // but gets no download URLs.
                    if (downtotalstrHtml == "err")
                    {
                        Js.Alert("远程服务器没有相应");
                    }
                    else
                    {
                        downfanwei = newregex(downtotalstrHtml, "", wb.downfanwei);
                    }
                }
                else
                {
                    downfanwei = newregex(totalstr, "", wb.downfanwei);
                }
               

                software.remark =  newregex(fanwei, wb.isintro,wb.intro);

                // The returned id links the count row and every URL row to this software.
                int id = Ws_SoftwareView.Ws_Software_Insert(software);

                Ws_SoftwareCount softwarecount = new Ws_SoftwareCount();
                softwarecount.downCount = 0;
                softwarecount.downDayCount = 0;
                softwarecount.downMonthCount = 0;
                softwarecount.downYearCount = 0;
                softwarecount.lastCountTime = DateTime.Now;
                softwarecount.recommendCount = 0;
                softwarecount.softName = softname;
                softwarecount.SoftWareID = id;

                Ws_SoftwareCountView.Ws_SoftwareCount_Insert(softwarecount);
#region 保存远程下载地址

                // Group 1 of each downtezheng match is the URL and group 2 the server name.
                // Keywords in the name pick the provider code: 2 for the first keyword, 1 for the
                // next two, 3 for the next three, and 8 otherwise. The first matching branch wins.
                Regex downRegex = new Regex(wb.downtezheng);
                MatchCollection downMatches = downRegex.Matches(downfanwei);
                foreach (Match mc in downMatches)
                {
                    Ws_SoftwareURL surl = new Ws_SoftwareURL();
                    
                    if (mc.Result("$2").IndexOf("电信") >= 0)
                    {
                        surl.serverName = mc.Result("$2");
                        surl.serviceProvider = 2;
                        surl.softID = id;
                        surl.URL = mc.Result("$1");
                    }
                    else if (mc.Result("$2").IndexOf("网通") >= 0 || mc.Result("$2").IndexOf("联通") >= 0)
                    {
                        surl.serverName = mc.Result("$2");
                        surl.serviceProvider = 1;
                        surl.softID = id;
                        surl.URL = mc.Result("$1");
                    }
                    else if (mc.Result("$2").IndexOf("铁通") >= 0 || mc.Result("$2").IndexOf("长城宽带") >= 0 || mc.Result("$2").IndexOf("长宽") >= 0)
                    {
                        surl.serverName = mc.Result("$2");
                        surl.serviceProvider = 3;
                        surl.softID = id;
                        surl.URL = mc.Result("$1");
                    }
                    else
                    {
                        surl.serverName = mc.Result("$2");
                        surl.serviceProvider = 8;
                        surl.softID = id;
                        surl.URL = mc.Result("$1");
                    }

                    Ws_SoftwareURLView.Ws_SoftwareURL_Insert(surl);
                }
#endregion
                if (RequestString("jump") != "1")
                {
                    newregex(fanwei, wb.isintro,wb.intro);
                }

                // Success is written only after all URL rows are inserted.
                Response.Write("<span style=\"color: blue;\">成功！</span><br/>");
            }
        }
        catch (Exception ex)
        {
            // Any exception for this id, whether from fetching, parsing, category lookup or
            // inserts, is written as a red line, and the caller goes on to the next id.
            Response.Write("<span style=\"color: red;\">出错了，出错信息：" + ex.Message + "</span><br/>");
        }
    }
}
