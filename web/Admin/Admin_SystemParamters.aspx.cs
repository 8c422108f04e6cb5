/*
 * Edits the site-wide SystemParamters settings. The first load copies the stored values into the
 * form, and saving builds a fresh object from every control and serializes it. When the
 * pseudo-static extension is unchanged, saving stops there and shows a confirmation. When it
 * changes, saving also rewrites ~/Config/rewrite.xml with rules for the new extension and
 * regenerates ~/UserControl/ControlSoftList.ascx from ~/Template/TSoftList.html through
 * ReplacePar. The extension radio list is forced to aspx and locked whenever pseudo-static pages
 * are switched off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using ValtaLor.Model;
using ValtaLor.Business;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;
using System.IO;
using System.Text;

public partial class Admin_Admin_SystemParamters : AdminExtend
{



    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on first load keeps the values the user posted from being overwritten
        // before btn_Save_Click reads them.
        if (!IsPostBack)
        {
            // Read once into a local so every field below comes from a single read of the
            // settings.
            SystemParamters para = ValuedSystemParamters;

            txt_sitename.Text = para.SiteName;
            txt_siteurl.Text = para.SiteURL;
            txt_Email.Text = para.ContactEmail;
            // Each stored string must equal the value of one of the items in its radio list, since
            // ListControl rejects a SelectedValue it has no item for.
            rdolt_opensite.SelectedValue = para.SiteIsOpen;
            txt_closesite.Text = para.SiteCloseMessage;
            txt_keywords.Text = para.TitleKeyWords;
            txt_metakeywords.Text = para.MetaKeyWords;
            txt_metaDescription.Text = para.MetaDescription;
            txt_copyright.Text = para.CopyRightInfo;
            rdolt_getpassword.SelectedValue = para.GetPasswordMode;
            rdolt_registerOpenValidationCode.SelectedValue = para.RegisterOpenValidationCode;
            rdolt_logInOpenValidationCode.SelectedValue = para.LogInOpenValidationCode;
            rdolt_RepmarkOpenValidationCode.SelectedValue = para.RepmarkOpenValidationCode;
            rdolt_getPassWordOpenValidationCode.SelectedValue = para.GetPassWordOpenValidationCode;
            txt_CookieValidationKey.Text = para.CookieValidationKey;
            txt_cookie.Text = para.CookieDomainField;
            txt_refuseIP.Text = para.RefuseIP;
            rdolt_openVisualStaticPage.SelectedValue = para.OpenVisualStaticPage;
            rdolt_visualStaticPageExtName.SelectedValue = para.VisualStaticPageExtName;
            txt_PublishContentFilter.Text = para.PublishContentFilter;
            txt_uploadFolder.Text = para.UploadFolder;
            rdolt_isCreateStaticPage.SelectedValue = para.IsCreateStaticPage;
            txt_staticPageExtName.Text = para.StaticPageExtName;
            txt_staticPageFolder.Text = para.StaticPageFolder;
            txt_staticStorageForm.Text = para.StaticStorageForm;
            rdolt_autoAuditSoftware.SelectedValue = para.AutoAuditSoftware;
            txt_HotTags.Text = para.HotTags;
        }
    } 
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string hotTags = txt_HotTags.Text;
        // Counts comma-separated entries. "a,b,c" gives 3 and passes, and "a,b,c,d" gives 4 and is
        // refused. A trailing comma counts as an extra empty entry, so "a,b,c," is refused too. An
        // empty box splits into one empty entry and passes.
        if (hotTags.Split(',').Length > 3)
        {
            Js.Alert("热门关键字的个数不能超过3个！");
            // Returning here leaves the stored settings and all generated files untouched.
            return;
        }
        // Compares the stored extension with the newly selected one. Only a change leads to
        // regenerating the rewrite rules and the list control, which can bake the extension in
        // through ReplacePar.
        if (ValuedSystemParamters.VisualStaticPageExtName == rdolt_visualStaticPageExtName.SelectedValue)
        {
            #region----设置xxSystemParamter无疑义-------
            // A new object rather than the loaded one, so any property not assigned below keeps
            // its default; LogoURL is always blanked.
            SystemParamters para = new SystemParamters();

            para.AutoAuditSoftware = rdolt_autoAuditSoftware.SelectedValue;
            para.ContactEmail = txt_Email.Text;
            para.CookieDomainField = txt_cookie.Text;
            para.CookieValidationKey = txt_CookieValidationKey.Text;
            para.CopyRightInfo = txt_copyright.Text;
            para.GetPasswordMode = rdolt_getpassword.SelectedValue;
            para.GetPassWordOpenValidationCode = rdolt_getPassWordOpenValidationCode.SelectedValue;
            para.IsCreateStaticPage = rdolt_isCreateStaticPage.SelectedValue;
            para.LogInOpenValidationCode = rdolt_logInOpenValidationCode.SelectedValue;
            para.LogoURL = "";
            para.MetaDescription = txt_metaDescription.Text;
            para.MetaKeyWords = txt_metakeywords.Text;
            para.OpenVisualStaticPage = rdolt_openVisualStaticPage.SelectedValue;
            para.PublishContentFilter = txt_PublishContentFilter.Text;
            para.RefuseIP = txt_refuseIP.Text;
            para.RegisterOpenValidationCode = rdolt_registerOpenValidationCode.SelectedValue;
            para.RepmarkOpenValidationCode = rdolt_RepmarkOpenValidationCode.SelectedValue;
            para.SiteCloseMessage = txt_closesite.Text;
            para.SiteIsOpen = rdolt_opensite.SelectedValue;
            para.SiteName = txt_sitename.Text;
            para.SiteURL = txt_siteurl.Text;
            para.StaticPageExtName = txt_staticPageExtName.Text;
            para.StaticPageFolder = txt_staticPageFolder.Text;
            para.StaticStorageForm = txt_staticStorageForm.Text;
            para.TitleKeyWords = txt_keywords.Text;
            para.UploadFolder = txt_uploadFolder.Text;
            para.VisualStaticPageExtName = rdolt_visualStaticPageExtName.SelectedValue;
            para.HotTags = txt_HotTags.Text;
            // Serializing before the alert means the message appears only after the save call
            // returned without throwing.
            SerializationSystemParamters(para);
            Js.Alert("保存成功！");
            #endregion
        }
        else
        {
            #region----设置xxSystemParamter------
            // Builds the same object as the other branch. It must be complete before ReplacePar,
            // which reads its values.
            SystemParamters para = new SystemParamters();

            para.AutoAuditSoftware = rdolt_autoAuditSoftware.SelectedValue;
            para.ContactEmail = txt_Email.Text;
            para.CookieDomainField = txt_cookie.Text;
            para.CookieValidationKey = txt_CookieValidationKey.Text;
            para.CopyRightInfo = txt_copyright.Text;
            para.GetPasswordMode = rdolt_getpassword.SelectedValue;
            para.GetPassWordOpenValidationCode = rdolt_getPassWordOpenValidationCode.SelectedValue;
            para.IsCreateStaticPage = rdolt_isCreateStaticPage.SelectedValue;
            para.LogInOpenValidationCode = rdolt_logInOpenValidationCode.SelectedValue;
            para.LogoURL = "";
            para.MetaDescription = txt_metaDescription.Text;
            para.MetaKeyWords = txt_metakeywords.Text;
            para.OpenVisualStaticPage = rdolt_openVisualStaticPage.SelectedValue;
            para.PublishContentFilter = txt_PublishContentFilter.Text;
            para.RefuseIP = txt_refuseIP.Text;
            para.RegisterOpenValidationCode = rdolt_registerOpenValidationCode.SelectedValue;
            para.RepmarkOpenValidationCode = rdolt_RepmarkOpenValidationCode.SelectedValue;
            para.SiteCloseMessage = txt_closesite.Text;
            para.SiteIsOpen = rdolt_opensite.SelectedValue;
            para.SiteName = txt_sitename.Text;
            para.SiteURL = txt_siteurl.Text;
            para.StaticPageExtName = txt_staticPageExtName.Text;
            para.StaticPageFolder = txt_staticPageFolder.Text;
            para.StaticStorageForm = txt_staticStorageForm.Text;
            para.TitleKeyWords = txt_keywords.Text;
            para.UploadFolder = txt_uploadFolder.Text;
            para.VisualStaticPageExtName = rdolt_visualStaticPageExtName.SelectedValue;
            para.HotTags = txt_HotTags.Text;

            // Settings are stored first, then the rewrite rules and the list control are built
            // from the same values.
            SerializationSystemParamters(para);
            #endregion
            #region ------url重写-------
            // ReWriteURL reads the radio list directly, which holds the same value as
            // para.VisualStaticPageExtName.
            ReWriteURL();
            #endregion
            #region-----生成ControlSoftList.ascx
            //SoftList.ascx处理
            StringBuilder sbINcs = new StringBuilder();
            // The list control is rebuilt from the template file on each extension change, so
            // edits made directly to ControlSoftList.ascx are replaced.
            string templateCodeINcs = ValtaLor.Provider.IO.File.Read(Server.MapPath("~/Template/TSoftList.html"));
            // Leading '?' characters are stripped before substitution. This indexes the first
            // character, so the template file must not be empty.
            if (templateCodeINcs[0] == '?')
            {
                templateCodeINcs = templateCodeINcs.Remove(0, 1);
                templateCodeINcs = templateCodeINcs.TrimStart('?');
            }
            // ReplacePar is given the just-built para, so fixed placeholders receive the values
            // being saved rather than the previously stored ones.
            templateCodeINcs = ReplacePar(templateCodeINcs, para);
            sbINcs.Append(templateCodeINcs + " \r\n");
            // Written as UTF-8; the extra TrimStart drops any '?' that substitution left at the
            // very start of the output.
            ValtaLor.Provider.IO.File.Write(Server.MapPath("~/UserControl/ControlSoftList.ascx"), sbINcs.ToString().TrimStart('?'), ValtaLor.Provider.IO.File.EnCode.UTF8, true);
            #endregion
        }
    }
    #region-------替换URL重写规则-------

    /// <summary>
    /// Builds the rewrite rule document with a {$extName} token in every pattern, then swaps in the
    /// selected extension and overwrites ~/Config/rewrite.xml. With extension html, the first rule
    /// matches /Soft12.html and maps it to /Soft/Soft.aspx?id=12.
    /// </summary>
    protected void ReWriteURL()
    {
        StringBuilder sbURL = new StringBuilder();
        sbURL.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?> \r\n");
        sbURL.Append("<rewriteRules> \r\n");
        // Backslashes are doubled for the C# literal, so the written pattern reads
        // /Soft(\d+)\.{$extName}.
        sbURL.Append("  <rewrite url=\"/Soft(\\d+)\\.{$extName}\" to=\"/Soft/Soft.aspx?id=$1\"/> \r\n");
        // Ampersands in target query strings are written as &amp; to keep the XML document well
        // formed.
        sbURL.Append("  <rewrite url=\"/([a-zA-Z]+)/page_(\\d+).{$extName}$\" to=\"/Soft/SoftList.aspx?firstChar=$1&amp;page=$2\" processing=\"stop\" /> \r\n");
        sbURL.Append("  <rewrite url=\"/([a-zA-Z]+)/index.{$extName}$\" to=\"/Soft/SoftList.aspx?firstChar=$1\" processing=\"stop\" />\r\n");
        sbURL.Append("  <rewrite url=\"/NewSoft.{$extName}$\" to=\"/Soft/NewSoft.aspx\" processing=\"stop\" /> \r\n");
        sbURL.Append("  <rewrite url=\"/TopSoft.{$extName}$\" to=\"/Soft/TopSoft.aspx\" processing=\"stop\" /> \r\n");
        sbURL.Append("  <rewrite url=\"/Sort.{$extName}$\" to=\"/Soft/Sort.aspx\" processing=\"stop\" /> \r\n");
        // \w+ also matches all-digit and all-letter segments, so these class and first-letter
        // rules appear earlier than the keyword rules further down.
        sbURL.Append("  <rewrite url=\"/(\\d+)/page_(\\d+).{$extName}\" to=\"/Soft/SoftList.aspx?class=$1&amp;page=$2\" processing=\"stop\" /> \r\n");
        sbURL.Append("  <rewrite url=\"/(\\d+)/index.{$extName}\" to=\"/Soft/SoftList.aspx?class=$1\" processing=\"stop\" />\r\n");
        sbURL.Append("  <rewrite url=\"/User/Register.{$extName}$\" to=\"/User/Register.aspx\" processing=\"stop\" /> \r\n");
        // \w also admits underscores, so a segment like abc_1 matches only the keyword rules among
        // those listed: /abc_1/index.html maps to SoftList.aspx?keyWords=abc_1.
        sbURL.Append("  <rewrite url=\"/(\\w+)/page_(\\d+).{$extName}\" to=\"/Soft/SoftList.aspx?keyWords=$1&amp;page=$2\" processing=\"stop\" />\r\n");
        sbURL.Append("  <rewrite url=\"/(\\w+)/index.{$extName}\" to=\"/Soft/SoftList.aspx?keyWords=$1\" processing=\"stop\" />\r\n");
        sbURL.Append("  <rewrite url=\"/User/ChangePwd.{$extName}$\" to=\"/User/ChangePwd.aspx\" processing=\"stop\" /> \r\n");
        sbURL.Append("  <rewrite url=\"/SoftList.{$extName}\" to=\"/Soft/SoftList.aspx\" processing=\"stop\" /> ");
        sbURL.Append("  <rewrite url=\"/User/GetPwd.{$extName}$\" to=\"/User/GetPwd.aspx\" processing=\"stop\" /> \r\n");
        sbURL.Append("  <rewrite url=\"/Error.{$extName}$\" to=\"/Error.aspx\" processing=\"stop\" /> \r\n");
        sbURL.Append("  <rewrite url=\"/User/ChangeMessage.{$extName}$\" to=\"/User/ChangeMessage.aspx\" processing=\"stop\" /> \r\n");
        sbURL.Append("</rewriteRules> \r\n");
        string newUrlReplaceRule = sbURL.ToString();
        // Every {$extName} is replaced, so selecting htm turns /Sort.{$extName}$ into /Sort.htm$.
        newUrlReplaceRule = newUrlReplaceRule.Replace("{$extName}", rdolt_visualStaticPageExtName.SelectedValue);
        // Uses the two-argument Write, unlike the template writers, which pass UTF-8 explicitly.
        ValtaLor.Provider.IO.File.Write(Server.MapPath("~/Config/rewrite.xml"), newUrlReplaceRule);

    }
    #endregion

    /// <summary>
    /// Runs when the pseudo-static switch changes. Value 0 pins the extension to aspx and locks the
    /// list; any other value unlocks it without changing the selection.
    /// </summary>
    protected void rdolt_openVisualStaticPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rdolt_openVisualStaticPage.SelectedValue == "0")
        {
            rdolt_visualStaticPageExtName.SelectedValue = "aspx";
            rdolt_visualStaticPageExtName.Enabled = false;
        }
        else
        {
            rdolt_visualStaticPageExtName.Enabled = true;
        }
    }
    #region----替换-------
    /// <summary>
    /// Expands template placeholders through a fixed sequence of case-sensitive replacements.
    /// {$System.*} tokens are replaced with the literal values of the passed settings at generation
    /// time. The remaining tokens become &lt;%= %&gt; expressions that run each time the generated
    /// control renders. A null setting removes its placeholder, since string.Replace treats a null
    /// replacement as empty.
    /// </summary>
    private static string ReplacePar(string templateCode, ValtaLor.Model.SystemParamters ValuedSystemParamters)
    {
        templateCode = templateCode.Replace("{$System.SiteName}", ValuedSystemParamters.SiteName);
        // Replace is case-sensitive, so both spellings of the site-name token are listed.
        templateCode = templateCode.Replace("{$System.siteName}", ValuedSystemParamters.SiteName);
        templateCode = templateCode.Replace("{$System.siteURL}", ValuedSystemParamters.SiteURL);
        templateCode = templateCode.Replace("{$System.contactEmail}", ValuedSystemParamters.ContactEmail);
        templateCode = templateCode.Replace("{$System.siteIsOpen}", ValuedSystemParamters.SiteIsOpen);
        templateCode = templateCode.Replace("{$System.siteCloseMessage}", ValuedSystemParamters.SiteCloseMessage);
        templateCode = templateCode.Replace("{$System.titleKeyWords}", ValuedSystemParamters.TitleKeyWords);
        templateCode = templateCode.Replace("{$System.metaKeyWords}", ValuedSystemParamters.MetaKeyWords);
        templateCode = templateCode.Replace("{$System.metaDescription}", ValuedSystemParamters.MetaDescription);
        templateCode = templateCode.Replace("{$System.copyRightInfo}", ValuedSystemParamters.CopyRightInfo);
        templateCode = templateCode.Replace("{$System.getPasswordMode}", ValuedSystemParamters.GetPasswordMode);
        templateCode = templateCode.Replace("{$System.registerOpenValidationCode}", ValuedSystemParamters.RegisterOpenValidationCode);
        templateCode = templateCode.Replace("{$System.logInOpenValidationCode}", ValuedSystemParamters.LogInOpenValidationCode);
        templateCode = templateCode.Replace("{$System.repmarkOpenValidationCode}", ValuedSystemParamters.RepmarkOpenValidationCode);
        templateCode = templateCode.Replace("{$System.getPassWordOpenValidationCode}", ValuedSystemParamters.GetPassWordOpenValidationCode);
        templateCode = templateCode.Replace("{$System.cookieDomainField}", ValuedSystemParamters.CookieDomainField);
        templateCode = templateCode.Replace("{$System.refuseIP}", ValuedSystemParamters.RefuseIP);
        templateCode = templateCode.Replace("{$System.openVisualStaticPage}", ValuedSystemParamters.OpenVisualStaticPage);
        // The capitalised VisualStaticPageExtName token is fixed to the saved value. The
        // lower-case spelling below and {$VSextName} are read from the settings each time the
        // control renders.
        templateCode = templateCode.Replace("{$System.VisualStaticPageExtName}", ValuedSystemParamters.VisualStaticPageExtName);
        templateCode = templateCode.Replace("{$System.visualStaticPageExtName}", "<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>");
        templateCode = templateCode.Replace("{$VSextName}", "<%= new ValtaLor.Business.PageExtend().ValuedSystemParamters.VisualStaticPageExtName %>");
        templateCode = templateCode.Replace("{$System.publishContentFilter}", ValuedSystemParamters.PublishContentFilter);
        templateCode = templateCode.Replace("{$System.uploadFolder}", ValuedSystemParamters.UploadFolder);
        templateCode = templateCode.Replace("{$System.HotTags}", ValuedSystemParamters.HotTags);
        // Short aliases that map onto the same values as the longer tokens above.
        templateCode = templateCode.Replace("{$System.title}", ValuedSystemParamters.SiteName);
        templateCode = templateCode.Replace("{$System.keywords}", ValuedSystemParamters.MetaKeyWords);
        templateCode = templateCode.Replace("{$System.description}", ValuedSystemParamters.MetaDescription);
        templateCode = templateCode.Replace("{$System.CopyRight}", ValuedSystemParamters.CopyRightInfo);
        #region----替换模板变量----------
        templateCode = templateCode.Replace("{$topclass}", "<%=new ValtaLor.Business.StaticPage().getTopclass()%>");
        // Block, static and ad tokens are opened here and closed by #} or #*}. For example,
        // {$Block.top#} becomes <%= new ValtaLor.Business.StaticPage().ReadCache("top") %>.
        templateCode = templateCode.Replace("{$Block.", "<%= new ValtaLor.Business.StaticPage().ReadCache(\"");
        // Replacing #} before #*} cannot disturb the latter, since #*} never contains the pair #}.
        templateCode = templateCode.Replace("#}", "\") %>");
        templateCode = templateCode.Replace("{$Static.", "<%= new ValtaLor.Business.StaticPage().ReadsCache(\"");
        templateCode = templateCode.Replace("{$Ad.", "<%= new ValtaLor.Business.StaticPage().GetAdCode(\"");
        templateCode = templateCode.Replace("{$HotTags}", "<%= new ValtaLor.Business.StaticPage().getHotTags() %>");
        templateCode = templateCode.Replace("{$URL}", "<%= ValtaLor.Business.StaticPage.GetLinkList() %>");
        // #*} closes a call with a second argument taken from the request's id query value.
        // {$Static.x#*} becomes ReadsCache("x",new
        // ValtaLor.Business.PageExtend().GetClassIDBySoftID(Request.QueryString["id"])).
        templateCode = templateCode.Replace("#*}", "\",new ValtaLor.Business.PageExtend().GetClassIDBySoftID(Request.QueryString[\"id\"])) %>");
        // This expression and the reply list read Request.QueryString["id"] when the control
        // renders, so they rely on the hosting request carrying an id.
        templateCode = templateCode.Replace("{$SoftPage}", "<%= new ValtaLor.Business.StaticPage().CreateSoftInfo(Convert.ToInt32(Request.QueryString[\"id\"].ToString())) %>");
        templateCode = templateCode.Replace("{$Sort}", "<%= new ValtaLor.Business.StaticPage().softClass() %>");
        templateCode = templateCode.Replace("{$TopSoft}", "<%= new ValtaLor.Business.StaticPage().TopSoftList() %>");
        templateCode = templateCode.Replace("{$NewSoftPage}", "<%= new ValtaLor.Business.StaticPage().newsoftList() %>");
        templateCode = templateCode.Replace("{$Page.ReplyList}", "<%= new ValtaLor.Business.StaticPage().ReplyList(Convert.ToInt32(Request.QueryString[\"id\"])) %>");
        #endregion



        return templateCode;
    }
    #endregion
}
