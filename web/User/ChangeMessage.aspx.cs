/*
 * Runs the profile-edit form for the signed-in user. The ControlChangeMessage user control is
 * added first, and the posted fields are read only when opuser.id is positive and create791 holds
 * the submit label. The email, username, nowpwd and answer fields are checked in that order. The
 * first empty one shows an alert and reloads this page. When all four are filled, the stored user
 * record is updated and the browser is sent to the site root.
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

public partial class ChangeMessage : ValtaLor.Business.FrontPage
{
    public string username, que, answer, email;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The control is added before the login check, so it is on the page even for a visitor who
        // is then redirected.
        this.Controls.Add(this.LoadControl("~/UserControl/ControlChangeMessage.ascx"));

        if (opuser.id > 0)
        {
            Ws_User user = Ws_UserView.Ws_User_Select(opuser.id);
            // Without this exact field value, such as on a first GET, the page only shows the form
            // and changes nothing.
            if (RequestString("create791") == "提交")
            {
                if (RequestString("email") != "")
                {
                    if (RequestString("username") != "")
                    {
                        if (RequestString("nowpwd") != "")
                        {
                            if (RequestString("answer") != "")
                            {
                                // The posted values are copied onto the record loaded above, with
                                // nowpwd supplying the question value, and then the whole record
                                // is passed to the update.
                                user.chinaName = RequestString("username");
                                user.question = RequestString("nowpwd");
                                user.answer = RequestString("answer");
                                user.email = RequestString("email");
                                Ws_UserView.Ws_User_Update(user);
                                Js.AlertAndChangUrl("修改成功！", "/");
                                return;
                            }
                            else
                            {
                                Js.AlertAndChangUrl("答案不能为空", "ChangeMessage.aspx");
                                return;
                            }
                        }
                        else
                        {
                            Js.AlertAndChangUrl("密码提示问题不能为空", "ChangeMessage.aspx");
                            return;
                        }
                    }
                    else
                    {
                        Js.AlertAndChangUrl("中文名不能为空", "ChangeMessage.aspx");
                        return;
                    }
                }
                else
                {
                    Js.AlertAndChangUrl("Email不能为空", "ChangeMessage.aspx");
                    return;

                }
            }
        }
        else
            Js.AlertAndChangUrl("对不起，您没有登录", "/");
    }
}
