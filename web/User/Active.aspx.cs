/*
 * Activates an account from a link that carries username and egex values. The account is loaded
 * and an MD5 of its loginName, password and chinaName is recomputed and compared with egex. On a
 * match, userStatus is set to 2 and saved. Every outcome ends in an alert that sends the browser
 * to the site root.
 */
using System;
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
using Js = ValtaLor.Provider.Text.Js;
using Security = ValtaLor.Provider.Security;

public partial class User_Active : ValtaLor.Business.FrontPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (RequestString("egex") != "" && RequestString("username") != "")
        {
            Ws_User act = Ws_UserView.Ws_User_Select(RequestString("username"));
            string activationCode = RequestString("egex");
            string username = RequestString("username");
            Ws_User user = Ws_UserView.Ws_User_Select(username);
            // A link only stays valid while loginName, password and chinaName are unchanged,
            // because changing any of them changes the recomputed hash.
            if (activationCode == Security.Encrypt.Md5(act.loginName + act.password + act.chinaName))
            {
                user.userStatus = 2;
                Ws_UserView.Ws_User_Update(user);
                Js.AlertAndChangUrl("账号激活成功，点击返回首页", "/");
            }
            else
                Js.AlertAndChangUrl("账号激活失败，点击返回首页", "/");
        }
        else
            Js.AlertAndChangUrl("出错了！点击返回首页", "/");
    }
}
