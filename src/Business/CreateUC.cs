/*
 * Rewrites template text into ASP.NET page source by plain string substitution of {$...}
 * placeholders. ReplacePar handles site-wide tokens. Most system parameters are pasted in as
 * literal values when the template is converted. Blocks, ads, lists and comments become <%= %>
 * expressions that construct StaticPage or PageExtend objects and run on each request. SoftInfo,
 * NewSoftInfo, TopSoftInfo and SortInfo handle page-specific tokens in the same way. ReplacePar
 * also consumes {$NewSoftPage}, {$TopSoft} and {$Sort}, so whichever method runs first on a
 * template decides which StaticPage method those tokens call.
 */
using System;
using System.Data.SqlTypes;
using ValtaLor.DAL;
using ValtaLor.Model;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Xsl;
using System.Security;
using System.Security.Cryptography;
using ValtaLor.Business;

namespace ValtaLor.Business
{
    /// <summary>
    /// 用于生成临时文件，以备模板替换操作
    /// </summary>
    public class CreateUC : PageExtend
    {
        /// <summary>
        /// 模板替换
        /// </summary>
        /// <param name="templateCode"></param>
        /// <returns></returns>
        public static string ReplacePar(string templateCode)
        {
            // One PageExtend instance supplies every literal value below, and a null templateCode
            // throws at the first Replace. Where a parameter value is null, String.Replace removes
            // the placeholder instead of inserting text.
            PageExtend BasePage = new PageExtend();
            templateCode = templateCode.Replace("{$System.SiteName}", BasePage.ValuedSystemParamters.SiteName);
            // String.Replace is ordinal and case-sensitive, so each capitalisation accepted in
            // templates needs its own entry, as with SiteName and siteName here.
            templateCode = templateCode.Replace("{$System.siteName}", BasePage.ValuedSystemParamters.SiteName);
            templateCode = templateCode.Replace("{$System.siteURL}", BasePage.ValuedSystemParamters.SiteURL);
            templateCode = templateCode.Replace("{$System.contactEmail}", BasePage.ValuedSystemParamters.ContactEmail);
            templateCode = templateCode.Replace("{$System.siteIsOpen}", BasePage.ValuedSystemParamters.SiteIsOpen);
            templateCode = templateCode.Replace("{$System.siteCloseMessage}", BasePage.ValuedSystemParamters.SiteCloseMessage);
            templateCode = templateCode.Replace("{$System.titleKeyWords}", BasePage.ValuedSystemParamters.TitleKeyWords);
            templateCode = templateCode.Replace("{$System.metaKeyWords}", BasePage.ValuedSystemParamters.MetaKeyWords);
            templateCode = templateCode.Replace("{$System.metaDescription}", BasePage.ValuedSystemParamters.MetaDescription);
            templateCode = templateCode.Replace("{$System.copyRightInfo}", BasePage.ValuedSystemParamters.CopyRightInfo);
            templateCode = templateCode.Replace("{$System.getPasswordMode}", BasePage.ValuedSystemParamters.GetPasswordMode);
            templateCode = templateCode.Replace("{$System.registerOpenValidationCode}", BasePage.ValuedSystemParamters.RegisterOpenValidationCode);
            templateCode = templateCode.Replace("{$System.logInOpenValidationCode}", BasePage.ValuedSystemParamters.LogInOpenValidationCode);
            templateCode = templateCode.Replace("{$System.repmarkOpenValidationCode}", BasePage.ValuedSystemParamters.RepmarkOpenValidationCode);
            templateCode = templateCode.Replace("{$System.getPassWordOpenValidationCode}", BasePage.ValuedSystemParamters.GetPassWordOpenValidationCode);
            templateCode = templateCode.Replace("{$System.cookieDomainField}", BasePage.ValuedSystemParamters.CookieDomainField);
            templateCode = templateCode.Replace("{$System.refuseIP}", BasePage.ValuedSystemParamters.RefuseIP);
            templateCode = templateCode.Replace("{$System.openVisualStaticPage}", BasePage.ValuedSystemParamters.OpenVisualStaticPage);
            // The same setting appears in three forms. This capitalisation is baked in as a
            // literal now, while the lowercase form and {$VSextName} below emit an expression that
            // reads the value when the page is served.
            templateCode = templateCode.Replace("{$System.VisualStaticPageExtName}", BasePage.ValuedSystemParamters.VisualStaticPageExtName);
            templateCode = templateCode.Replace("{$System.visualStaticPageExtName}", "<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>");
            templateCode = templateCode.Replace("{$VSextName}", "<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>");
            templateCode = templateCode.Replace("{$System.publishContentFilter}", BasePage.ValuedSystemParamters.PublishContentFilter);
            templateCode = templateCode.Replace("{$System.uploadFolder}", BasePage.ValuedSystemParamters.UploadFolder);
            templateCode = templateCode.Replace("{$System.HotTags}", BasePage.ValuedSystemParamters.HotTags);
            //带系统变量的变量
            templateCode = templateCode.Replace("{$System.title}", BasePage.ValuedSystemParamters.SiteName);
            templateCode = templateCode.Replace("{$System.keywords}", BasePage.ValuedSystemParamters.MetaKeyWords);
            templateCode = templateCode.Replace("{$System.description}", BasePage.ValuedSystemParamters.MetaDescription);
            templateCode = templateCode.Replace("{$System.CopyRight}", BasePage.ValuedSystemParamters.CopyRightInfo);
            templateCode = templateCode.Replace("{$topclass}", "<%=new ValtaLor.Business.StaticPage().getTopclass()%>");

            // {$Block. opens a ReadCache call and the shared #} terminator closes it, so
            // {$Block.header#} becomes <%= new ValtaLor.Business.StaticPage().ReadCache("header")
            // %>. The name between prefix and terminator lands inside a C# string literal in the
            // generated page.
            templateCode = templateCode.Replace("{$Block.", "<%= new ValtaLor.Business.StaticPage().ReadCache(\"");
            // Every #} in the template is converted here, including those ending {$Static. and
            // {$Ad. tokens whose prefixes are replaced afterwards. Neither prefix contains #}, so
            // this order still pairs each opener with its closer.
            templateCode = templateCode.Replace("#}", "\") %>");

            // Through the #} closer above, {$Static.name#} ends up as a ReadsCache("name") call.
            templateCode = templateCode.Replace("{$Static.", "<%= new ValtaLor.Business.StaticPage().ReadsCache(\"");

            //广告条目
            templateCode = templateCode.Replace("{$Ad.", "<%= new ValtaLor.Business.StaticPage().GetAdCode(\"");

            //热门搜索
            templateCode = templateCode.Replace("{$HotTags}", "<%= new ValtaLor.Business.StaticPage().getHotTags() %>");

            //常用链接列表
            templateCode = templateCode.Replace("{$URL}", "<%= ValtaLor.Business.StaticPage.GetLinkList() %>");




            // #*} is an alternative closer that passes a second argument: the class ID looked up
            // from the request's id query value. For example, {$Block.list#*} becomes
            // ReadCache("list",new
            // ValtaLor.Business.PageExtend().GetClassIDBySoftID(Request.QueryString["id"])). It
            // contains no #} substring, so the earlier replacement leaves it intact.
            templateCode = templateCode.Replace("#*}", "\",new ValtaLor.Business.PageExtend().GetClassIDBySoftID(Request.QueryString[\"id\"])) %>");
            //软件详情
            templateCode = templateCode.Replace("{$SoftPage}", "<%= new ValtaLor.Business.StaticPage().CreateSoftInfo(Convert.ToInt32(Request.QueryString[\"id\"].ToString())) %>");

            //分类列表
            templateCode = templateCode.Replace("{$Sort}", "<%= new ValtaLor.Business.StaticPage().softClass() %>");

            //下载排行
            templateCode = templateCode.Replace("{$TopSoft}", "<%= new ValtaLor.Business.StaticPage().TopSoftList() %>");

            //最近更新
            templateCode = templateCode.Replace("{$NewSoftPage}", "<%= new ValtaLor.Business.StaticPage().newsoftList() %>");
            //评论
            templateCode = templateCode.Replace("{$Page.ReplyList}", "<%= new ValtaLor.Business.StaticPage().ReplyList(Convert.ToInt32(Request.QueryString[\"id\"])) %>");

            // Emitted expressions use Request and Convert unqualified, so the result only compiles
            // as page markup where those names are in scope. The {$SoftPage} and {$Page.ReplyList}
            // expressions also read an id from the query string.
            return templateCode;
        }


        /// <summary>
        /// 软件具体信息模板替换
        /// </summary>
        /// <param name="templateCode"></param>
        /// <returns></returns>
        public static string SoftInfo(string templateCode)
        {
            // Each field token emits its own Ws_Software_Select call on the id query value, so a
            // page using five tokens performs five lookups per request. Convert.ToInt32 throws at
            // render time when id is non-numeric.
            templateCode = templateCode.Replace("{$Soft.softID}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).id.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.softImage}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).softImage.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.softName}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).softName.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.fileType}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).fileType.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.fileSize}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).fileSize.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.softClass}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).softClass.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.softLanguage}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).softLanguage.ToString() %>");
            // Some template names differ from the record fields they read. licType reads
            // rightType, and below, softType reads fileType and softClickCount reads downCount.
            templateCode = templateCode.Replace("{$Soft.licType}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).rightType.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.runTimeEnvironment}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).runTimeEnvironment.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.addTime}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).addTime.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.officialWebsite}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).officialWebsite.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.softType}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).fileType.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.softClickCount}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).downCount.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.softReplyCount}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).replyCount.ToString() %>");
            templateCode = templateCode.Replace("{$Soft.remark}", "<%= Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).remark.ToString() %>");

            //下载地址列表
            templateCode = templateCode.Replace("{$Soft.downList_Telecom}", "<%=new ValtaLor.Business.StaticPage().CreateDownList(Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).id, 2)  %>");
            // The four download-list tokens differ only in the number passed with the software id
            // to CreateDownList: 2 for Telecom, 1 for Netcom, 3 for Rail and 8 for Other.
            templateCode = templateCode.Replace("{$Soft.downList_Netcom}", "<%=new ValtaLor.Business.StaticPage().CreateDownList(Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).id, 1)  %>");
            templateCode = templateCode.Replace("{$Soft.downList_Rail}", "<%=new ValtaLor.Business.StaticPage().CreateDownList(Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).id, 3)  %>");
            templateCode = templateCode.Replace("{$Soft.downList_Other}", "<%=new ValtaLor.Business.StaticPage().CreateDownList(Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(Request.QueryString[\"id\"])).id, 8)  %>");
            return templateCode;
        }

        /// <summary>
        /// 最近更新软件模板替换
        /// </summary>
        /// <param name="templateCode"></param>
        /// <returns></returns>
        public static string NewSoftInfo(string templateCode)
        {
            // Maps {$NewSoftPage} to getnewsoftList, whereas ReplacePar maps the same token to
            // newsoftList. This mapping only takes effect if this method runs before ReplacePar on
            // the template.
            templateCode = templateCode.Replace("{$NewSoftPage}", "<%= new ValtaLor.Business.StaticPage().getnewsoftList() %>");
            return templateCode;
        }

        /// <summary>
        /// 下载排行软件模板替换
        /// </summary>
        /// <param name="templateCode"></param>
        /// <returns></returns>
        public static string TopSoftInfo(string templateCode)
        {
            // Maps {$TopSoft} to SoftList, whereas ReplacePar maps it to TopSoftList. Whichever
            // method runs first consumes the token, so call order picks the list.
            templateCode = templateCode.Replace("{$TopSoft}", "<%= new ValtaLor.Business.StaticPage().SoftList() %>");
            return templateCode;
        }
        /// <summary>
        /// 分类列表模板替换
        /// </summary>
        /// <param name="templateCode"></param>
        /// <returns></returns>
        public static string SortInfo(string templateCode)
        {
            // Performs the same substitution ReplacePar applies to {$Sort}, so the output is
            // identical whichever runs first.
            templateCode = templateCode.Replace("{$Sort}", "<%= new ValtaLor.Business.StaticPage().softClass() %>");
            return templateCode;
        }

    }
}
