/*
 * Handles the user registration page: it loads the registration form control on every request and,
 * when that form is posted with the submit value, validates the posted fields against site
 * settings. If a check fails, the last failing check's message is shown in an alert and the
 * browser goes back to Register.aspx. Otherwise it stores a new user with the first user group,
 * logs them in and, depending on two validation settings, either emails an activation link or just
 * confirms. Finally it records the registration time in a cookie and can send a welcome message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Business;
using ValtaLor.Provider;
using System.Net.Mail;
using System.Text;
using Js = ValtaLor.Provider.Text.Js;
using Strings = ValtaLor.Provider.Text.Strings;
using Security = ValtaLor.Provider.Security;

public partial class Register : ValtaLor.Business.FrontPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (ValuedUserConfig.AllowUserReg == "0")
        {
            handError(ErrorType.allowUserReg);
        }
        // The form control is added on every request, so it still renders when registration is
        // switched off or a post fails.
        this.Controls.Add(this.LoadControl("~/UserControl/ControlUserRegister.ascx"));

        // Only a post whose create791 field equals "提交" triggers registration; other requests just
        // show the form.
        if (RequestString("create791") == "提交")
        {
            // Only the value "1" lets registration proceed; any other value falls through to the
            // closed-registration message at the end.
            if (ValuedUserConfig.AllowUserReg == "1")
            {
                // PageNote holds a single message, and each failing check overwrites it. An empty
                // Name combined with mismatched passwords reports only the mismatch.
                string PageNote = "";
                if (ValuedUserConfig.IPRegisterTimeSpacing != "0")
                {
                    // The interval since the last registration from this browser comes from the
                    // LastRegTime cookie. With a spacing of 60 and a registration 45 seconds ago,
                    // 45 < 60 blocks the attempt; a spacing of "0" disables this check.
                    TimeSpan ts = DateTime.Now.Subtract(Convert.ToDateTime(GetCookie("LastRegTime")));
                    if (ts.TotalSeconds < Convert.ToInt32(ValuedUserConfig.IPRegisterTimeSpacing))
                    {
                        PageNote = "注册过于频繁，请稍后再试！";
                    }
                }

                if (RequestString("Name") == "")
                    PageNote = "帐号不能为空！\\n";
                else
                {
                    if (ValuedUserConfig.RegisterKeyWordsFilter != "0")
                    {
                        // The filter is a comma-separated list, and empty entries from doubled
                        // commas are skipped. For "admin,,root", a Name of "rootuser" contains
                        // "root" and is rejected.
                        string[] keywordsFilter = ValuedUserConfig.RegisterKeyWordsFilter.Split(',');
                        for (int i = 0; i < keywordsFilter.Length; i++)
                        {
                            if (keywordsFilter[i] != "" && RequestString("Name").IndexOf(keywordsFilter[i]) >= 0)
                            {
                                PageNote = "字符" + keywordsFilter[i] + "被限制使用！\\n";
                            }
                        }
                    }
                }
                if (RequestString("Email") == "")
                    PageNote = "Email不能为空！\\n";
                if (RequestString("password") == "")
                    PageNote = "密码不能为空！\\n";
                // An over-long password redirects at once, before any message collected so far is
                // reported.
                if (RequestString("password").Length > 15)
                {
                    Js.AlertAndChangUrl("密码长度不能大于15", "Register.aspx");
                    return;

                }
                if (RequestString("confirm_password") == "")
                    PageNote = "确认密码能为空！\\n";
                if (RequestString("password") != RequestString("confirm_password"))
                    PageNote = "两次输入密码不一致！\\n";
                if (ValuedSystemParamters.RegisterOpenValidationCode == "1")
                {
                    // A missing session code counts as a wrong code, so the check fails even when
                    // the posted value is empty.
                    if (Session["SafeCode"] == null || RequestString("yanzheng") != Session["SafeCode"].ToString())
                        PageNote = "验证码错误！\\n";
                }
                // The minimum length is checked against the untrimmed Name, so surrounding spaces
                // count toward it.
                if (RequestString("Name").Length < Convert.ToInt32(ValuedUserConfig.UserNameMinLength))
                {
                    PageNote = "用户名长度不能小于" + ValuedUserConfig.UserNameMinLength + "！";
                }
                // Any collected message stops here, before anything is stored.
                if (PageNote.Length > 0)
                {
                    Js.AlertAndChangUrl(PageNote, "Register.aspx");
                    return;
                }

                Ws_User user = new Ws_User();
                // The duplicate check uses the trimmed name with single quotes doubled inside the
                // where clause.
                if (Ws_UserView.Exist(" loginName='" + RequestString("Name").Trim().Replace("'", "''") + "'"))
                {
                    Js.AlertAndChangUrl("这个帐号已经存在", "Register.aspx");
                    return;
                }
                user.loginName = Strings.SqlEncode(RequestString("Name").Trim());  //用户名
                // Only the MD5 hash of the password is stored, while UserLogin below receives the
                // plain posted password.
                user.password = Security.Encrypt.Md5(RequestString("password"));  //密码
                user.email = Strings.SqlEncode(RequestString("Email"));  //Email
                user.chinaName = Strings.SqlEncode(RequestString("chinaname"));  //真实姓名
                user.favCount = 0;  //收藏数量
                user.question = Strings.SqlEncode(RequestString("homepage"));  //密码提示问题
                user.answer = Strings.SqlEncode(RequestString("address"));  //答案
                user.pointCount = 0;  //积分
                // The first row returned becomes the group of every new user.
                DataTable dt = Ws_GroupView.Ws_Group_Find("select id,GroupName from Ws_Group limit 1");

                // The two settings give four branches. Status 2 is set only when neither setting
                // is "1"; the other three branches set status 1.
                if (ValuedUserConfig.UserRegisterValidation == "1")
                {
                    if (ValuedUserConfig.MailValidation == "1")
                    {
                        user.userStatus = 1;
                        //会员级别做限制只能设置一个
                        try
                        {
                            // With no group row, the exception is caught and groupID and groupName
                            // keep their defaults, so the insert still runs.
                            user.groupID = Convert.ToInt32(dt.Rows[0]["id"].ToString());
                            user.groupName = dt.Rows[0]["GroupName"].ToString();
                        }
                        catch
                        {

                        }

                        // Insert and login happen before the mail is built, so the account already
                        // exists if sending the mail throws.
                        Ws_UserView.Ws_User_Insert(user);
                        UserLogin(user.loginName, RequestString("password"));
                        // The activation code is the MD5 of the login name, the stored password
                        // hash and the real name joined together, so it changes if any of them
                        // changes.
                        string activationCode = Security.Encrypt.Md5(user.loginName + user.password + user.chinaName);
                        MailMessage mail = new MailMessage();
                        mail.From = new MailAddress(ValuedUserConfig.MailUserName);
                        mail.Subject = ValuedUserConfig.MailTitle;
                        mail.IsBodyHtml = true;//设置内容是否支持html
                        mail.BodyEncoding = Encoding.UTF8;
                        // The [url] placeholder in the configured mail content is replaced with an
                        // Active.aspx link carrying the login name and the activation code.
                        mail.Body = ValuedUserConfig.MailContent.Replace("[url]", ValuedSystemParamters.SiteURL + "/user/Active.aspx?username=" + user.loginName + "&egex=" + activationCode);
                        SmtpClient smtp = new SmtpClient();
                        // The SMTP host comes from MailUrl, and the mail account name serves as
                        // both the sender address and the login user.
                        smtp.Host = ValuedUserConfig.MailUrl;
                        //设定登陆参数
                        smtp.Credentials = new System.Net.NetworkCredential(ValuedUserConfig.MailUserName, ValuedUserConfig.MailPassWord);
                        mail.To.Add(new MailAddress(user.email));
                        smtp.Send(mail);
                        Js.AlertAndChangUrl("验证邮件已经发送到邮箱，点击确定返回到首页", "/");
                    }
                    else
                    {
                        try
                        {
                            user.groupID = Convert.ToInt32(dt.Rows[0]["id"].ToString());
                            user.groupName = dt.Rows[0]["GroupName"].ToString();
                        }
                        catch
                        {

                        }
                        user.userStatus = 1;
                        Ws_UserView.Ws_User_Insert(user);
                        UserLogin(user.loginName, RequestString("password"));
                        Js.AlertAndChangUrl("请耐心等待管理员审核，点击确定返回首页", "/");
                    }
                }
                else
                {
                    // This branch follows the same mail path as the one above, with status 1.
                    if (ValuedUserConfig.MailValidation == "1")
                    {
                        try
                        {
                            user.groupID = Convert.ToInt32(dt.Rows[0]["id"].ToString());
                            user.groupName = dt.Rows[0]["GroupName"].ToString();
                        }
                        catch
                        {

                        }
                        user.userStatus = 1;
                        Ws_UserView.Ws_User_Insert(user);
                        UserLogin(user.loginName, RequestString("password"));
                        string activationCode = Security.Encrypt.Md5(user.loginName + user.password + user.chinaName);
                        MailMessage mail = new MailMessage();
                        mail.From = new MailAddress(ValuedUserConfig.MailUserName);
                        mail.Subject = ValuedUserConfig.MailTitle;
                        mail.IsBodyHtml = true;//设置内容是否支持html
                        mail.BodyEncoding = Encoding.UTF8;
                        mail.Body = ValuedUserConfig.MailContent.Replace("[url]", ValuedSystemParamters.SiteURL + "/user/Active.aspx?username=" + user.loginName + "&egex=" + activationCode);
                        SmtpClient smtp = new SmtpClient();
                        smtp.Host = ValuedUserConfig.MailUrl;
                        //设定登陆参数
                        smtp.Credentials = new System.Net.NetworkCredential(ValuedUserConfig.MailUserName, ValuedUserConfig.MailPassWord);
                        mail.To.Add(new MailAddress(user.email));
                        smtp.Send(mail);
                        Js.AlertAndChangUrl("验证邮件已经发送到邮箱，点击确定返回到首页", "/");
                    }
                    else
                    {

                        try
                        {
                            user.groupID = Convert.ToInt32(dt.Rows[0]["id"].ToString());
                            user.groupName = dt.Rows[0]["GroupName"].ToString();
                        }
                        catch
                        {

                        }
                        user.userStatus = 2;
                        Ws_UserView.Ws_User_Insert(user);
                        UserLogin(user.loginName, RequestString("password"));
                        Js.AlertAndChangUrl("注册成功，点击确定返回到首页", "/");
                    }
                }
                // The timestamp is written after whichever branch ran and is read by the interval
                // check on the next registration.
                SetCookie("LastRegTime", DateTime.Now.ToString());

                if (ValuedUserConfig.IsRegisterSendMessage == "1")
                {
                    // The welcome message goes from the configured MessageUser to the trimmed
                    // login name.
                    this.Ws_Message_Insert("欢迎注册", ValuedUserConfig.RegisterMessageContent, ValuedUserConfig.MessageUser, RequestString("Name").Trim());
                }
            }
            else
            {
                // This is reached when AllowUserReg is anything other than "1" on a submit post.
                Js.AlertAndChangUrl(ValuedUserConfig.CloseUserRegMessage, "Register.aspx");
            }
        }
    }
}
