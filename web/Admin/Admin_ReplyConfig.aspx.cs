/*
 * Edits the reply and remark settings held in a ReplyConfig object. The form is filled from
 * ValuedReplyConfig on the first request, and saving builds a fresh model from the controls and
 * hands it to Serializationreplyconfig.
 */
using System;
using ValtaLor.Down;
using ValtaLor.Business;
using ValtaLor.Web;
using ValtaLor.Provider.Tag;
using ValtaLor.Provider.Text;
using ValtaLor.Provider.Chinese;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Provider;

public partial class Admin_Admin_ReplyConfig : AdminExtend
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filled only on the first request, so posted edits are not overwritten before the save
        // handler reads them.
        if (!IsPostBack)
        {
            ReplyConfig model = ValuedReplyConfig;

            rdolt_openRemark.SelectedValue = model.OpenRemark;
            rdolt_allowGuestRemark.SelectedValue = model.AllowGuestRemark;
            rdolt_autoAuditRemark.SelectedValue = model.AutoAuditRemark;
            rdolt_autoCacheRemark.SelectedValue = model.AutoCacheRemark;
            txt_publishRemarkSpacing.Text = model.PublishRemarkSpacing;
            txt_remarkCharLimit.Text = model.RemarkCharLimit;
            txt_remarkPointsLimit.Text = model.RemarkPointsLimit;

        }

    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // A new model is built rather than reusing the loaded one, so every setting comes from the
        // form, and the text-box values are copied as entered without parsing.
        ReplyConfig model =new ReplyConfig();

            model.AllowGuestRemark=rdolt_allowGuestRemark.SelectedValue;
            model.AutoAuditRemark=rdolt_autoAuditRemark.SelectedValue;
            model.AutoCacheRemark=rdolt_autoCacheRemark.SelectedValue;
            model.OpenRemark=rdolt_openRemark.Text;
            model.PublishRemarkSpacing=txt_publishRemarkSpacing.Text;
            model.RemarkCharLimit=txt_remarkCharLimit.Text;
            model.RemarkPointsLimit=txt_remarkPointsLimit.Text;
            Serializationreplyconfig(model);
            Js.Alert("保存成功！");
    }


}
