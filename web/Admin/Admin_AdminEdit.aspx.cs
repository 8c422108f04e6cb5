/*
 * Creates or edits an administrator account, with the id query value picking the mode. A positive
 * id loads the stored record into the form on first load and updates it on save; any other value
 * inserts a new account. Passwords are stored as the Md5 result of the typed text, and the role
 * comes from a drop-down filled from the ADMIN_CLASS list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValtaLor.DAL;
using ValtaLor.Provider.Security;
using ValtaLor.Web.UI.Controls;

public partial class Admin_Admin_AdminEdit : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            LoadInfo();
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // A positive id means edit; 0 or less means add.
        int adminid = RequestInt("id");//当前的管理者ID
        ValtaLor.Model.Ws_Admin admin = new ValtaLor.Model.Ws_Admin();
        if (adminid > 0)//如果大于0
        {
            admin = Ws_AdminView.Ws_Admin_Select(adminid);//修改管理员消息
            admin.loginName = this.txt_LoginName.Text;//登陆名
            // On edit, the password changes only when both boxes are filled and equal; otherwise
            // the stored value is kept.
            if (txt_PassWord.Text != "" && this.txt_ConfirmPassword.Text != "" && txt_ConfirmPassword.Text == txt_PassWord.Text)
            {
                admin.password = ValtaLor.Provider.Security.Encrypt.Md5(this.txt_PassWord.Text);//加密后的密码
            }
            admin.email = this.txt_Email.Text;//邮件地址
            admin.chinaName = this.txt_ChinaName.Text; //昵称
            admin.adminRight = this.ddl_Role.SelectedValue;  // 当前的权限对应的值
            Ws_AdminView.Ws_Admin_Update(admin); //执行更新
        }
        else
        {
            admin.loginName = this.txt_LoginName.Text;//登陆名
            // On add, a non-empty matching password pair is required. Otherwise the script alerts
            // and reloads the page without saving.
            if (txt_PassWord.Text != "" && this.txt_ConfirmPassword.Text != "" && txt_ConfirmPassword.Text == txt_PassWord.Text)
            {
                admin.password = ValtaLor.Provider.Security.Encrypt.Md5(this.txt_PassWord.Text); //密码
            }
            else
            {
                RegScript("$(function(){alert('密码不能为空并且两次密码必须相同！');location.href=location.href;});");
                return;

            }
            admin.email = this.txt_Email.Text;//邮件
            admin.chinaName = this.txt_ChinaName.Text; //显示名称
            admin.adminRight = this.ddl_Role.SelectedValue;//当前的权限对应的值
            // The login-name check runs just before the insert, so a duplicate name ends with an
            // alert and no row is written.
            if (Ws_AdminView.Exist(this.txt_LoginName.Text))
            {
                RegScript("$(function(){alert('对不起，这个管理员已经存在，请重新选择其他登陆帐号添加！');location.href=location.href;});");
                return;
            }
            Ws_AdminView.Ws_Admin_Insert(admin); //插入  
        }
        // Both paths reach this line only after a save, and it sends the browser back to the admin
        // list.
        RegScript("$(function(){alert('保存成功！');location.href='Admin_AdminList.aspx';});");
    }

    protected void LoadInfo()
    {
        int adminid = RequestInt("id");//隐藏连接的一个参数
        // The drop-down must be bound before SelectedValue is set below, so the stored role has an
        // item to select.
        BindDropDownList(ddl_Role, "ADMIN_CLASS"); //绑定Dropdownlist控件对应的值
        if (adminid > 0)//当ID大于0的时候
        {
            ValtaLor.Model.Ws_Admin admin = Ws_AdminView.Ws_Admin_Select(adminid); //选择ID以后可以进行管理员显示消息
            txt_LoginName.Text = admin.loginName;//登陆名
            txt_PassWord.Text = admin.password;//密码
            txt_ConfirmPassword.Text = admin.password;//确认密码
            txt_Email.Text = admin.email;//邮箱
            txt_ChinaName.Text = admin.chinaName;//昵称
            ddl_Role.SelectedValue = admin.adminRight; 
            // The login name is locked while editing, so the account's original name is shown
            // unchanged.
            txt_LoginName.Enabled = false;
        }
    }

}
