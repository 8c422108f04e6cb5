/*
 * Handles password recovery. The recovery form control is added on every request, but only a post
 * whose create791 value equals the submit label is processed. When GetPasswordMode is "0", a user
 * who answers the stored question correctly may choose a new password. In any other mode a random
 * six-digit password is generated and mailed to the stored address. Both paths check that the
 * username exists before loading the user, and they report each result through an alert and
 * redirect.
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
using System.Net;
using System.Security.Cryptography;
using Js = ValtaLor.Provider.Text.Js;
using Strings = ValtaLor.Provider.Text.Strings;
using Security = ValtaLor.Provider.Security;

public partial class User_GetPwd : ValtaLor.Business.FrontPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Controls.Add(this.LoadControl("~/UserControl/ControlGetPwd.ascx"));
        if (RequestString("create791") == "提交")
        {
            if (ValuedSystemParamters.GetPasswordMode == "0")
            {
                if (Ws_UserView.Ws_User_Exists(RequestString("username")))
                {
                    Ws_User user = Ws_UserView.Ws_User_Select(RequestString("username"));
                    // Both input values pass through SqlEncode before comparison, so the stored
                    // question and answer must be in that encoded form. The mailing branch below
                    // compares the raw input instead.
                    if (user.question == Strings.SqlEncode(RequestString("que")) & user.answer == Strings.SqlEncode(RequestString("answer")))
                    {
                        // If the two entries differ, the stored password is left untouched and the
                        // user is sent back to the form.
                        if (RequestString("nowpwd") == RequestString("confirm_password"))
                        {
                            user.password = Security.Encrypt.Md5(RequestString("nowpwd"));
                            Ws_UserView.Ws_User_Update(user);
                            Js.AlertAndChangUrl("密码设置成功", "/");
                        }
                        else
                            Js.AlertAndChangUrl("两次输入的密码不一致！", "GetPwd.aspx");
                    }
                    else
                        Js.AlertAndChangUrl("问题或者答案错误！", "GetPwd.aspx");
                }
                else
                    Js.AlertAndChangUrl("该用户名不存在！", "GetPwd.aspx");
            }
            else
            {
                if (Ws_UserView.Ws_User_Exists(RequestString("username1")))
                {
                    Ws_User user = Ws_UserView.Ws_User_Select(RequestString("username1"));
                    string newPassword = "";
                    if (user.question == RequestString("que") & user.answer == RequestString("answer"))
                    {
                        using (RNGCryptoServiceProvider r = new RNGCryptoServiceProvider())
                        {
                            byte[] buffer = new byte[4];
                            // Each of the six rounds draws four random bytes, reads them as an
                            // unsigned 32-bit number and keeps its last decimal digit; for
                            // example, 3000000017 % 10 = 7. The result is a six-character string
                            // of digits that may begin with 0.
                            for (int i = 0; i < 6; i++)
                            {
                                r.GetBytes(buffer);
                                newPassword += BitConverter.ToUInt32(buffer, 0) % 10;
                            }
                        }
                        // Only the hash is stored on the in-memory user, and nothing is persisted
                        // until the mail has been sent.
                        user.password = Security.Encrypt.Md5(newPassword);
                        MailMessage mail = new MailMessage();
                        mail.From = new MailAddress(ValuedUserConfig.MailUserName);
                        mail.Subject = ValuedUserConfig.MailTitle;
                        mail.IsBodyHtml = true;//设置内容是否支持html
                        mail.BodyEncoding = Encoding.UTF8;
                        mail.Body = "你的新密码为：" + newPassword;
                        SmtpClient smtp = new SmtpClient();//新建SmtpClient实例
                        smtp.Host = ValuedUserConfig.MailUrl;
                        // The configured sender address also serves as the SMTP login name.
                        smtp.Credentials = new NetworkCredential(ValuedUserConfig.MailUserName, ValuedUserConfig.MailPassWord);
                        try
                        {
                            // The recipient is added inside the try, so an unusable stored email
                            // address is handled like a send failure. The early return then leaves
                            // the old password in place.
                            mail.To.Add(new MailAddress(user.email));
                            smtp.Send(mail);
                        }
                        catch (Exception)
                        {
                            Js.AlertAndChangUrl("邮件发送失败，密码没有修改，请稍后再试！", "GetPwd.aspx");
                            return;
                        }
                        Ws_UserView.Ws_User_Update(user); //邮件发出后才保存新密码
                        Js.AlertAndChangUrl("新密码已经发送到邮箱", "/");
                    }
                    else
                        Js.AlertAndChangUrl("问题或者答案错误！", "GetPwd.aspx");
                }
                else
                    Js.AlertAndChangUrl("该用户名不存在！", "GetPwd.aspx");

            }
        }
    }
}
