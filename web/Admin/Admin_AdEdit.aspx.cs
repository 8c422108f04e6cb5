/*
 * Edits or creates one advertisement record, chosen by the "id" query value: a positive id loads
 * and updates that record, and anything else inserts a new one.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Business;

public partial class Admin_Admin_AdEdit : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the boxes only on the first request keeps a postback from overwriting what the
        // user typed before saving.
        if (!IsPostBack)
        {
            LoadInfo();
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        Ws_Advertisement mod = new Ws_Advertisement();
        if (this.RequestInt("id") > 0)
        {
            // The stored record is fetched first so that fields not on this form keep their values
            // through the update.
            mod = Ws_AdvertisementView.Ws_Advertisement_Select(this.RequestInt("id"));
            mod.constName = this.txt_ConstName.Text;
            mod.adCode = this.txt_Code.Text;
            Ws_AdvertisementView.Ws_Advertisement_Update(mod);
        }
        else
        {
            mod.constName = this.txt_ConstName.Text;
            mod.adCode = this.txt_Code.Text;
            mod.adClass = 0;
            Ws_AdvertisementView.Ws_Advertisement_Insert(mod);
        }
        // After either path the browser shows a confirmation alert and then returns to the ad
        // list.
        this.RegScript("alert('保存成功！');location.href='Admin_AdList.aspx'");
    }
    protected void LoadInfo()
    {
        if (this.RequestInt("id") > 0)
        {
            Ws_Advertisement mod = Ws_AdvertisementView.Ws_Advertisement_Select(this.RequestInt("id"));
            this.txt_ConstName.Text = mod.constName;
            this.txt_Code.Text = mod.adCode;
        }
    }
}
