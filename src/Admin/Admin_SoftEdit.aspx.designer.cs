public partial class Admin_Admin_SoftEdit {

    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_SoftName;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_AdderLoginName;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_DownCount;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_AddTime;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_NeedPointCount;

    protected global::System.Web.UI.WebControls.DropDownList DropsoftClass;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_ReplyCount;

    protected global::System.Web.UI.WebControls.DropDownList drop_RightType;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_recommendCount;

    protected global::System.Web.UI.WebControls.DropDownList drop_isAudit;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_downYearCount;

    protected global::System.Web.UI.WebControls.DropDownList drop_SoftLanguage;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_downMonthCount;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_OfficialWebsite;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_downWeekCount;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_softUrl;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_downDayCount;

    protected global::System.Web.UI.WebControls.FileUpload fil_SoftImage;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator FileUpLoadValidator;

    protected global::System.Web.UI.WebControls.FileUpload SoftUpload;

    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

    protected global::System.Web.UI.WebControls.CheckBoxList CheckrunTimeEnvironment;

    protected global::System.Web.UI.WebControls.CheckBoxList Checksofturl;

    protected global::ValtaLor.Web.UI.Controls.TextBox txt_Remark;

    protected global::System.Web.UI.WebControls.Button btn_Save;

    protected global::ValtaLor.Web.UI.Controls.Button btn_return;

    protected global::System.Web.UI.HtmlControls.HtmlForm uploadForm;
}
