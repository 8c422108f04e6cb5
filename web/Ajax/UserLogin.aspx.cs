/*
 * Returns an HTML fragment for a page's login area, written straight to the response instead of a
 * normal page render. When both userName and passWord are supplied, it can first check the session
 * verification code, then calls UserLogin and picks a reply from opuser.userStatus. Without
 * credentials, it shows a welcome bar if opuser.id is positive and an empty login form otherwise.
 * Every reply is either the welcome bar (change-info, change-password and logout links) or the
 * login form, which may be followed by a script that pops up an alert. Which inputs and links the
 * form holds depends on LogInOpenValidationCode and AllowUserReg being the string "1".
 */
using System;
public partial class Ajax_UserLogin : ValtaLor.Business.PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string html = "";
        // Both credentials must be non-empty to attempt a sign-in; if either is missing, the
        // request is treated as a status query for the current session.
        if (RequestString("userName") != "" && RequestString("passWord") != "")
        {
            //验证码
            if (ValuedSystemParamters.LogInOpenValidationCode == "1")
            {
                // A missing session code counts as a mismatch, and the comparison is exact and
                // case-sensitive: with Session["SafeCode"] set to "ab12", a request of "ab12"
                // passes but "AB12" gets the form back with an alert.
                if (Session["SafeCode"] == null || Session["SafeCode"].ToString() != RequestString("SafeCode"))
                {
                    html += "<span style=\"line-height:20px;  vertical-align:middle;\">用户名：<input id=\"userName\" class=\"homeLogin\" name=\"input\" type=\"text\" style=\"width:70px;\" /> \r\n";
                    html += "  密 码：<input id=\"passWord\" class=\"homeLogin\" name=\"\" type=\"password\" style=\"width:50px;\" /> \r\n";
                    if (ValuedSystemParamters.LogInOpenValidationCode == "1")
                    {
                        html += " 验证码：<input id=\"safeCode\" class=\"homeLogin\" name=\"input\" style=\"width:40px;\" type=\"text\" /> \r\n";
                        // The millisecond timestamp in the query makes each rendered image URL
                        // distinct, so the browser fetches a new code image instead of reusing a
                        // cached one.
                        html = html + " <img src=\"/Ajax/SafeCode.aspx?" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "\" onclick=\"this.src='/Ajax/SafeCode.aspx'\" style=\"height:17px;\"> \r\n";
                    }
                    html += "<a href=\"javascript:void(0)\" class=\"topLogin\" onclick=\"login()\">登陆</a> | \r\n";
                    if (ValuedUserConfig.AllowUserReg == "1")
                    {
                        // The link suffix comes from VisualStaticPageExtName; with a value of aspx
                        // this yields /User/Register.aspx.
                        html = html + "<a href=\"/User/Register." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">注册</a> | \r\n";
                    }
                    html = html + " <a href=\"/User/GetPwd." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">忘记密码？</a></span> \r\n";

                    html += "<script type=\"text/javascript\">alert('对不起，您输入的验证码错误！');</script> \r\n";
                    // Clear drops anything already buffered so the client gets only this fragment,
                    // and End stops processing so no sign-in is attempted after a code mismatch.
                    Response.Clear();
                    Response.Write(html);
                    Response.End();
                    return;
                }
                // Removing the code after a match makes it single-use: resubmitting the same code
                // finds the session entry null and fails the check above.
                Session.Remove("SafeCode");
            }

            // opuser is only read for its status after UserLogin returns true, so the sign-in call
            // has to come first.
            if (UserLogin(RequestString("userName"), RequestString("passWord")))
            {
                // Only status 2 gets the signed-in welcome bar; every other status falls to the
                // form branch.
                if (opuser.userStatus == 2)
                {
                    // HtmlEncode keeps markup in the login name from being interpreted when the
                    // fragment is inserted into the page.
                    html += "<span>欢迎您，" + Server.HtmlEncode(opuser.loginName) + " | <a  class=\"topLogin\" href=\"/User/ChangeMessage." + ValuedSystemParamters.VisualStaticPageExtName + "\" >修改信息</a> | <a href=\"/User/ChangePwd." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">修改密码</a> |<a href=\"javascript:void(0)\" class=\"topLogin\" onclick=\"logout()\">退出</a></span>";
                }
                else
                {
                    html += "<span style=\"line-height:20px;  vertical-align:middle;\">用户名：<input id=\"userName\" class=\"homeLogin\" name=\"input\" type=\"text\" style=\"width:70px;\" /> \r\n";
                    html += "  密 码：<input id=\"passWord\" class=\"homeLogin\" name=\"\" type=\"password\" style=\"width:50px;\" /> \r\n";
                    if (ValuedSystemParamters.LogInOpenValidationCode == "1")
                    {
                        html += " 验证码：<input id=\"safeCode\" class=\"homeLogin\" name=\"input\" style=\"width:40px;\" type=\"text\" /> \r\n";
                        html = html + " <img src=\"/Ajax/SafeCode.aspx?" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "\" onclick=\"this.src='/Ajax/SafeCode.aspx'\" style=\"height:17px;\"> \r\n";
                    }
                    html += "<a href=\"javascript:void(0)\" class=\"topLogin\" onclick=\"login()\">登陆</a> | \r\n";
                    if (ValuedUserConfig.AllowUserReg == "1")
                    {
                        html = html + "<a href=\"/User/Register." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">注册</a> | \r\n";
                    }
                    html = html + " <a href=\"/User/GetPwd." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">忘记密码？</a></span> \r\n";
                    // Statuses 1, 3 and 4 each add a different alert; any other status apart from
                    // 2 returns the form with no message.
                    if (opuser.userStatus == 1)
                    {
                        html += "<script type=\"text/javascript\">alert('对不起，您的帐号正在审核中，请稍候登陆！');</script> \r\n";
                    }
                    else if (opuser.userStatus == 3)
                    {
                        html += "<script type=\"text/javascript\">alert('对不起，您的帐号未通过审核，如有疑问，请与管理员联系！');</script> \r\n";
                    }
                    else if (opuser.userStatus == 4)
                    {
                        html += "<script type=\"text/javascript\">alert('对不起，您的帐号已经停用，如有疑问，请与管理员联系！');</script> \r\n";
                    }
                    // UserLogout runs for every status other than 2, after the successful
                    // UserLogin call above and before the reply is written.
                    this.UserLogout();
                    Response.Clear();
                    Response.Write(html);
                    Response.End();
                    return;
                }
            }
            else
            {
                // A false result from UserLogin returns the form with a wrong account-or-password
                // alert; unlike the branches above, it does not end the response early but falls
                // through to the shared write at the end.
                html += "<span style=\"line-height:20px;  vertical-align:middle;\">用户名：<input id=\"userName\" class=\"homeLogin\" name=\"input\" type=\"text\" style=\"width:70px;\" /> \r\n";
                html += "  密 码：<input id=\"passWord\" class=\"homeLogin\" name=\"\" type=\"password\" style=\"width:50px;\" /> \r\n";
                if (ValuedSystemParamters.LogInOpenValidationCode == "1")
                {
                    html += " 验证码：<input id=\"safeCode\" class=\"homeLogin\" name=\"input\" style=\"width:40px;\" type=\"text\" /> \r\n";
                    html = html + " <img src=\"/Ajax/SafeCode.aspx?" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "\" onclick=\"this.src='/Ajax/SafeCode.aspx'\" style=\"height:17px;\"> \r\n";
                }
                html += "<a href=\"javascript:void(0)\" class=\"topLogin\" onclick=\"login()\">登陆</a> | \r\n";
                if (ValuedUserConfig.AllowUserReg == "1")
                {
                    html = html + "<a href=\"/User/Register." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">注册</a> | \r\n";
                }
                html = html + " <a href=\"/User/GetPwd." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">忘记密码？</a></span> \r\n";

                html += "<script type=\"text/javascript\">alert('对不起，您输入的帐号或密码错误！');</script> \r\n";
            }
        }
        else if (opuser.id > 0)
        {

            // Reached without credentials: a positive opuser.id shows the welcome bar for a
            // session that is already signed in.
            html += "<span>欢迎您，" + Server.HtmlEncode(opuser.loginName) + " | <a  class=\"topLogin\" href=\"/User/ChangeMessage." + ValuedSystemParamters.VisualStaticPageExtName + "\" >修改信息</a> | <a href=\"/User/ChangePwd." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">修改密码</a> |<a href=\"javascript:void(0)\" class=\"topLogin\" onclick=\"logout()\">退出</a></span>";
        }
        else
        {
            // With no credentials and no signed-in user, the empty form is returned without any
            // alert.
            html += "<span style=\"line-height:20px;  vertical-align:middle;\">用户名：<input id=\"userName\" class=\"homeLogin\" name=\"input\" type=\"text\" style=\"width:50px;\" />";
            html += "  密 码：<input id=\"passWord\" class=\"homeLogin\" name=\"\" type=\"password\" style=\"width:50px;\" />";
            if (ValuedSystemParamters.LogInOpenValidationCode == "1")
            {
                html += " 验证码：<input id=\"safeCode\" class=\"homeLogin\" name=\"input\" style=\"width:40px;\" type=\"text\" /> \r\n";
                html = html + " <img src=\"/Ajax/SafeCode.aspx?" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "\" onclick=\"this.src='/Ajax/SafeCode.aspx'\" style=\"height:17px;\"> \r\n";
            }
            html += "<a href=\"#\" class=\"topLogin\" onclick=\"login()\">登陆</a> | \r\n";
            if (ValuedUserConfig.AllowUserReg == "1")
            {
                html = html + "<a href=\"/User/Register." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">注册</a> | \r\n";
            }
            html = html + " <a href=\"/User/GetPwd." + ValuedSystemParamters.VisualStaticPageExtName + "\" class=\"topLogin\">忘记密码？</a></span>";

        }

        // The welcome, wrong-password and idle branches all reach this shared write, which clears
        // the buffer and ends the response like the early exits.
        Response.Clear();
        Response.Write(html);
        Response.End();
    }
}
