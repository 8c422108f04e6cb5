public partial class Admin_Admin_UserEdit {

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_LoginName;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Password;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_ConfirmPAssword;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Email;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_ChinaName;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_QQNumber;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_MSN;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_PhoneNum;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_MobilePhone;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_HomePage;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Address;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Intro;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Groupe;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Money;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Point;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Question;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Answer;

    protected global::System.Web.UI.WebControls.DropDownList ddl_userStatus;

    protected global::ValtaLor.Web.UI.Controls.Button btn_Save;

    protected global::ValtaLor.Web.UI.Controls.Button btn_return;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
