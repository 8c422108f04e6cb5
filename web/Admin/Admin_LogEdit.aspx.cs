/*
 * Shows one Ws_Log entry in text boxes when the query has action=edits and a positive id; any
 * other request leaves the fields empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValtaLor.DAL;

public partial class Admin_Admin_LogEdit : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (RequestString("action") == "edits" && RequestInt("id") > 0)
        {
            EditsLog(RequestInt("id"));
        }
    }
    /// <summary>
    /// 显示日志
    /// </summary>
    /// <param name="lid"></param>
    protected void EditsLog(int lid)
    {
        ValtaLor.Model.Ws_Log log = Ws_LogView.Ws_Log_Select(lid); //根据ID读取日志
        this.txt_adderLoginName.Text = log.adderLoginName; //日志添加者
        this.txt_addtime.Text = log.addtime.ToString(); //添加时间
        this.txt_IPAddress.Text = log.IPAddress; //IP
        // The numeric log class is shown as its label from the LOG_TYPE list.
        this.txt_logClass.Text = GetShowStringOfDropDownList(log.logClass.ToString(), "LOG_TYPE"); //日志类型
        this.txt_Remark.Text = log.remark; //备注
    }
}
