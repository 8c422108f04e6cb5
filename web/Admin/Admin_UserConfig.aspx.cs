/*
 * Loads the user registration, site message and outgoing mail settings into the form on the first
 * request, and saves them back when the save button is clicked. Page_Load reads every field from
 * ValuedUserConfig into the matching text box or radio list. btn_Save_Click copies the same fields
 * into a new UserConfig and passes it to Serializationuserconfig. It does this only when the mail
 * body contains the [url] token.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Business;
using ValtaLor.Model;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;

public partial class Admin_Admin_UserConfig : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The form is filled only on the first request, so a postback does not overwrite the
        // admin's edits before btn_Save_Click reads them.
        if (!IsPostBack)
        {
            UserConfig uc = ValuedUserConfig;
            rdolt_allowUserReg.SelectedValue = uc.AllowUserReg;
            txt_closeUserRegMessage.Text = uc.CloseUserRegMessage;
            txt_registerProtocol.Text = uc.RegisterProtocol;
            rdolt_userRegisterValidation.SelectedValue = uc.UserRegisterValidation;
            txt_mailTitle.Text = uc.MailTitle;
            txt_mailContent.Text = uc.MailContent;
            txt_messageUser.Text = uc.MessageUser;
            rdolt_isRegisterSendMessage.SelectedValue = uc.IsRegisterSendMessage;
            txt_registerMessageContent.Text = uc.RegisterMessageContent;
            txt_userNameMinLength.Text = uc.UserNameMinLength;
            txt_userNameMaxLength.Text = uc.UserNameMaxLength;
            txt_registerKeyWordsFilter.Text = uc.RegisterKeyWordsFilter;
            txt_iPRegisterTimeSpacing.Text = uc.IPRegisterTimeSpacing;
            rdolt_openMessage.SelectedValue = uc.OpenMessage;
            txt_messageMaxCount.Text = uc.MessageMaxCount;
            txt_mailpassword.Text = uc.MailPassWord;
            txt_Mailurl.Text = uc.MailUrl;
            txt_mailusername.Text = uc.MailUserName;
            txt_mailadd.Text = uc.MailSender;
            rdolt_MailValidation.SelectedValue = uc.MailValidation;
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // IndexOf(string) is case-sensitive, so a body that holds only "[URL]" is rejected and
        // nothing is saved.
        if (txt_mailContent.Text.IndexOf("[url]") >= 0)
        {
            // A fresh object is built from every control rather than from the stored copy, so each
            // saved value is exactly what the form posted, blank fields included.
            UserConfig uc = new UserConfig();
            uc.AllowUserReg = rdolt_allowUserReg.SelectedValue;
            uc.CloseUserRegMessage = txt_closeUserRegMessage.Text;
            uc.IPRegisterTimeSpacing = txt_iPRegisterTimeSpacing.Text;
            uc.IsRegisterSendMessage = rdolt_isRegisterSendMessage.SelectedValue;
            uc.MailContent = txt_mailContent.Text;
            uc.MailTitle = txt_mailTitle.Text;
            uc.MessageMaxCount = txt_messageMaxCount.Text;
            uc.MessageUser = txt_messageUser.Text;
            uc.OpenMessage = rdolt_openMessage.SelectedValue;
            uc.RegisterKeyWordsFilter = txt_registerKeyWordsFilter.Text;
            uc.RegisterMessageContent = txt_registerMessageContent.Text;
            uc.RegisterProtocol = txt_registerProtocol.Text;
            uc.UserNameMaxLength = txt_userNameMaxLength.Text;
            uc.UserNameMinLength = txt_userNameMinLength.Text;
            uc.UserRegisterValidation = rdolt_userRegisterValidation.SelectedValue;
            uc.MailSender = txt_mailadd.Text;
            uc.MailUrl = txt_Mailurl.Text;
            uc.MailUserName = txt_mailusername.Text;
            uc.MailPassWord = txt_mailpassword.Text;
            uc.MailValidation = rdolt_MailValidation.SelectedValue;
                
           

            // The confirmation alert is only reached after Serializationuserconfig returns.
            Serializationuserconfig(uc);
            Js.Alert("保存成功！");
        }
        else
        {
            // Redirecting to the same page makes the next request a fresh GET, so the form is
            // refilled from the stored settings and the rejected edits are discarded.
            Js.AlertAndChangUrl("邮件正文中必须包含[url]", "Admin_UserConfig.aspx");
        }
    }

   
}
