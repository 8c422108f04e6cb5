/*
 * Base page for the admin area. Every page deriving from it checks during initialization that both
 * the admin name and the hashed password are in the session. If either is missing, it writes a
 * script that alerts the user, sends the parent frame to the login page and ends the response.
 * AdminLogIn stores those two session values after a successful match, and GetAdmin reads them
 * back to look up the current admin record, so Admin returns a real row only after a login.
 */
using System;
using ValtaLor.Provider.Web.UI.Pages;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;
using ValtaLor.Provider.Security;
// 后台基类：判断用户是否已经登陆,添加后台系统业务逻辑
namespace ValtaLor.Business
{
    public class AdminExtend : PageExtend
    {
        protected override void OnError(EventArgs e)
        {
            
        }
        protected override void OnInit(EventArgs e)
        {
            #region 权限
            //1.判断是否已经登陆
            string sessAdmin = (string)Cookies.SessionsGet("Admin");
            string sessPassword = (string)Cookies.SessionsGet("AdminPassword");
            // Both values are required, and an empty string counts as missing, so a session
            // holding only one of them still leads to the login redirect.
            if (sessAdmin == null ||sessAdmin== string.Empty || sessPassword == null || sessPassword == string.Empty)
            {
                Response.Write("<script type=text/javascript>alert('您没有登陆或登陆状态已经过期，请重新登陆！');parent.location.href='/Admin/AdminLogin.aspx';</script>");
                // Response.End stops processing of this request, so script registration and base
                // initialization below go ahead only for logged-in admins.
                Response.End();
            }
            #endregion
            RegisterAdminPagesScripts();
            base.OnInit(e);
        }
        /// <summary>
        /// Adds the jQuery and backStyleSet includes for this page type. The
        /// IsClientScriptIncludeRegistered checks keep a second call from emitting duplicate tags,
        /// and the relative paths resolve one folder above the admin page.
        /// </summary>
        protected void RegisterAdminPagesScripts()
        {
            bool isRegister = ClientScript.IsClientScriptIncludeRegistered(this.Page.GetType(), "script_jquery");
            if (!isRegister)
            {
                ClientScript.RegisterClientScriptInclude(this.Page.GetType(), "script_jquery", "../Inc/jquery-1.3.2.min.js");
            }

            isRegister = ClientScript.IsClientScriptIncludeRegistered(this.Page.GetType(), "script_backStyleSet");
            if (!isRegister)
            {
                ClientScript.RegisterClientScriptInclude(this.Page.GetType(), "script_backStyleSet", "../Inc/backStyleSet.js");
            }
        }
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="adminName"></param>
        /// <param name="AdminPassword"></param>
        /// <returns></returns>
        public bool AdminLogIn(string adminName, string AdminPassword)
        {
            // The password is compared as its MD5 value, and that same hash goes into the session,
            // so GetAdmin can later match it against the stored password column.
            if (Ws_AdminView.Exist(adminName, Encrypt.Md5(AdminPassword)))
            {
                Cookies.SessionsSet("Admin", adminName);
                Cookies.SessionsSet("AdminPassword", Encrypt.Md5(AdminPassword));
                return true;
            }
            else
            {
                // A failed attempt is only logged, and nothing is written to the session.
                LogUserAgent(管理员登陆失败, "");
                return false;
            }
        }
        /// <summary>
        /// 当前管理员（未登陆时为空的管理员对象）
        /// </summary>
        public Ws_Admin Admin
        {
            // Every read calls GetAdmin and queries again, so keep the result in a local when it
            // is used several times.
            get
            {
                return GetAdmin();
            }
        }
        protected Ws_Admin GetAdmin()
        {
            string sessAdmin = (string)Cookies.SessionsGet("Admin");
            string sessPassword = (string)Cookies.SessionsGet("AdminPassword");
            // Single quotes are doubled before the values go into the filter, and a missing
            // session value becomes an empty string, so a visitor who is not logged in is looked
            // up with an empty login name and password.
            Ws_Admin admin = Ws_AdminView.Ws_Admin_Select(" loginName='" + (sessAdmin ?? "").Replace("'", "''") + "' and password='" + (sessPassword ?? "").Replace("'", "''") + "'");
            if (admin == null)
            {
                // With no match, a placeholder admin with id int.MinValue and empty strings is
                // returned instead of null. Callers can read fields without a null check but must
                // test id to know whether anyone is logged in.
                admin = new Ws_Admin();
                admin.id = int.MinValue;
                admin.chinaName = "";
                admin.email = "";
                admin.loginName = "";
                admin.password = "";
            }
            return admin;
        }

        /// <summary>
        /// 去除字符串两端的空格，并且进行安全字符过滤。
        /// </summary>
        /// <param name="str">要处理的字符串</param>
        /// <returns>处理后的字符串</returns>
        protected string TrimStr(string str)
        {
            // Strings.SqlEncode runs first, and its output is what HtmlEncode then processes.
            return Strings.HtmlEncode(Strings.SqlEncode(str));
        }

    }
}
