/*
 * Creates or edits a user account. On the first request, LoadUserInfo fills the form from the
 * stored user when the query has a positive id, fills the group box from the first group when the
 * user has none, and binds the status dropdown. btn_Save_Click picks its branch from the same id.
 * Editing reloads the user, overwrites its fields and replaces the stored MD5 password only when
 * both password boxes match and are not empty. Adding requires matching, non-empty passwords and
 * rejects a login name that already exists. Both branches turn the typed group name into its id
 * before saving.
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
using ValtaLor.Provider.Text;
using ValtaLor.Provider.Tools;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Business;

public partial class Admin_Admin_UserEdit : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The form is filled only on the first request, so posted edits are not overwritten.
        if (!Page.IsPostBack)
        {
            LoadUserInfo();
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        Ws_User model = new Ws_User();
        int userId = RequestInt("id");
        // Edit or add is decided only by a positive id in the request.
        if (userId > 0)//修改操作
        {
            model = Ws_UserView.Ws_User_Select(userId);
            model.loginName = txt_LoginName.Text;

            // If the boxes are empty or do not match, the stored password is left as it is rather
            // than rejected.
            if (txt_Password.Text == txt_ConfirmPAssword.Text && txt_ConfirmPAssword.Text.Length > 0)//密码有修改即修改
            {
                model.password = ValtaLor.Provider.Security.Encrypt.Md5(txt_Password.Text);
            }

            model.email = txt_Email.Text;
            model.chinaName = txt_ChinaName.Text;
            model.qqNum = txt_QQNumber.Text;
            model.msnNum = txt_MSN.Text;
            model.phone = txt_PhoneNum.Text;
            model.mobilePhone = txt_MobilePhone.Text;
            model.homePage = txt_HomePage.Text;
            model.address = txt_Address.Text;
            model.intro = txt_Intro.Text;
            model.groupName = txt_Groupe.Text;
            model.question = txt_Question.Text;
            model.answer = txt_Answer.Text;
            // The group is looked up only when a name is entered, with single quotes doubled
            // inside the SQL literal. An id below zero is treated as not found: the script alerts
            // and goes back, and the user is not saved.
            if (txt_Groupe.Text.Length > 0)
            {
                Ws_Group modelgroup = ValtaLor.DAL.Ws_GroupView.Select(" groupName='" + txt_Groupe.Text.Replace("'", "''") + "'");
                model.groupID = modelgroup.id;
                if (modelgroup.id < 0)
                {
                    RegScript(@"alert('对不起，这个群组并不存在！');history.go(-1)");
                    return;
                }
            }

            // Money is parsed as a double and points as an int, straight from the text boxes.
            model.moneyCount = System.Convert.ToDouble(txt_Money.Text);
            model.pointCount = System.Convert.ToInt32(txt_Point.Text);
            model.userStatus = System.Convert.ToInt32(ddl_userStatus.SelectedValue);
            ValtaLor.DAL.Ws_UserView.Ws_User_Update(model);
        }
        else//添加操作
        {
            model.loginName = txt_LoginName.Text;
            // This plain value is replaced by the hash further down, before any save can happen.
            model.password = txt_Password.Text;
            // The empty check comes before the match check, so two empty boxes get the
            // empty-password message.
            if ((txt_Password.Text == "") || (txt_ConfirmPAssword.Text == ""))
            {
                ValtaLor.Provider.Text.Js.Alert("密码或确认密码不能为空！");
                return;
            }
            if (txt_Password.Text != txt_ConfirmPAssword.Text)
            {
                ValtaLor.Provider.Text.Js.Alert("两次密码输入不一致！");
                return;
            }
            model.password = ValtaLor.Provider.Security.Encrypt.Md5(txt_ConfirmPAssword.Text);
            model.email = txt_Email.Text;
            model.chinaName = txt_ChinaName.Text;
            model.qqNum = txt_QQNumber.Text;
            model.msnNum = txt_MSN.Text;
            model.phone = txt_PhoneNum.Text;
            model.mobilePhone = txt_MobilePhone.Text;
            model.homePage = txt_HomePage.Text;
            model.address = txt_Address.Text;
            model.intro = txt_Intro.Text;
            model.groupName = txt_Groupe.Text;
            model.question = txt_Question.Text;
            model.answer = txt_Answer.Text;
            model.userStatus = System.Convert.ToInt32(ddl_userStatus.SelectedValue);
            if (txt_Groupe.Text.Length > 0)
            {
                Ws_Group modelgroup = ValtaLor.DAL.Ws_GroupView.Select(" groupName='" + txt_Groupe.Text.Replace("'", "''") + "'");
                model.groupID = modelgroup.id;
                if (modelgroup.id < 0)
                {
                    RegScript(@"alert('对不起，这个群组并不存在！');history.go(-1)");
                    return;
                }
            }

            model.moneyCount = System.Convert.ToDouble(txt_Money.Text);
            model.pointCount = System.Convert.ToInt32(txt_Point.Text);
            // The duplicate login check runs after the model is built and the group is resolved.
            // An existing name stops the insert.
            if (ValtaLor.DAL.Ws_UserView.Exist("LoginName='" + txt_LoginName.Text.Replace("'", "''") + "'"))
            {
                ValtaLor.Provider.Text.Js.Alert("您要添加的用户帐号已经存在！");
                return;
            }
            ValtaLor.DAL.Ws_UserView.Ws_User_Insert(model);
        }
        // Both branches reach this only when they did not return early, then alert and go to the
        // user list.
        RegScript(@"alert('保存成功！');location.href='Admin_UserList.aspx';");
        return;

    }

    protected void LoadUserInfo()
    {

        Ws_User model = new Ws_User();
        int userId = RequestInt("id");

        if (userId > 0)//修改操作
        {
            model = Ws_UserView.Ws_User_Select(userId);
            // The fields are filled only when the user is found.
            if (model != null)
            {
                // The login name is locked when editing, so the edit branch saves the same name
                // back.
                txt_LoginName.ReadOnly = true;
                txt_LoginName.Text = model.loginName;
                // Both password boxes receive the stored value. The save handler compares them to
                // decide whether to rehash.
                txt_Password.Text = model.password;
                txt_ConfirmPAssword.Text = model.password;
                txt_Email.Text = model.email;
                txt_ChinaName.Text = model.chinaName;
                txt_QQNumber.Text = model.qqNum;
                txt_MSN.Text = model.msnNum;
                txt_PhoneNum.Text = model.phone;
                txt_MobilePhone.Text = model.mobilePhone;
                txt_HomePage.Text = model.homePage;
                txt_Address.Text = model.address;
                txt_Intro.Text = model.intro;

                if (model.groupName != "")
                {
                    txt_Groupe.Text = model.groupName;
                }
                else
                {
                    // Takes the group with the lowest id as the default when the user has none. If
                    // no groups exist, the box stays empty.
                    string sql = "select groupName  from Ws_Group order by id limit 1";
                    ValtaLor.Data.Provider.SqlHelper sqlhelper = new ValtaLor.Data.Provider.SqlHelper(SqlExt.ConnStr);
                    System.Data.IDataReader reader = sqlhelper.ExecuteReader(System.Data.CommandType.Text, sql, ValtaLor.Data.Provider.SqlHelper.ConnClose.Yes);
                    if (reader.Read())
                    {
                        txt_Groupe.Text = reader[0].ToString();
                    }
                    else
                    {
                        txt_Groupe.Text = "";
                    }
                    // The reader is closed explicitly after its single row has been read.
                    reader.Close();
                }

                txt_Money.Text = model.moneyCount.ToString();
                txt_Point.Text = model.pointCount.ToString();

                txt_Question.Text = model.question;
                txt_Answer.Text = model.answer;

            }

        }
        else //添加操作
        {
            // These are changed only when adding. In edit mode the boxes keep their settings.
            txt_ConfirmPAssword.ValidNull = false;
            txt_Password.ValidNull = false;
        }
        // Status is bound in both modes. When adding, it uses the userStatus of a freshly built
        // Ws_User.
        BindDropDownList(ddl_userStatus, "USER_STATUS", model.userStatus.ToString());
    }
}
