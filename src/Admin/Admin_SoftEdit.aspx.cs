/*
 * Creates or edits a software record together with its companion download-statistics record. On
 * the first request, bind fills the class list and option lists, then Editssoft loads an existing
 * record when the query has action "edits" and a positive id. Every request makes sure the upload
 * folder exists and attaches the upload progress bar to the save button. btn_Save_Click picks its
 * branch from the id alone. Editing reloads both records, overwrites them from the form and
 * updates them. Adding inserts the software first and uses the returned id to insert the count
 * row. Both branches can store an image under /softimg and a package file in the upload folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.DAL;
using ValtaLor.Provider.Text;
using ValtaLor.Model;
using ValtaLor.Down;
using ValtaLor.Provider.IO;
using Bestcomy.Web.Controls.Upload;
using ValtaLor.Business;

public partial class Admin_Admin_SoftEdit : AdminExtend
{
    /// <summary>
    /// Binding runs only on the first request, so a postback keeps the values the admin chose
    /// instead of rebuilding the lists.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)//IsPostBack
        {

            // bind must run before Editssoft, because Editssoft selects items in the lists that
            // bind fills.
            bind();
            // The form is loaded only when both conditions hold. The save handler looks only at
            // the id, so an id without this action still saves as an edit over an unfilled form.
            if (RequestString("action") == "edits" && RequestInt("id") > 0)
                Editssoft(RequestInt("id"));

        }

        // Get a reference to AspnetUpload to create the temp folder
        // and to register the progress bar callback.
        // Indicate where to put the physical file.
        string SavePath = Server.MapPath(ValuedSystemParamters.UploadFolder);

        // Make sure it exists.
        if (!System.IO.Directory.Exists(SavePath))
        {
            System.IO.Directory.CreateDirectory(SavePath);
        }
        // This sits outside the IsPostBack block, so the progress bar is registered with the save
        // button on every request, postbacks included.
        AspnetUpload u = new AspnetUpload();
        u.UploadFolder = SavePath;
        u.RegisterModelessProgressBar(btn_Save);
    }
    protected void bind()
    {
        // Builds a two-level list: top-level classes (parentClassID=0), each followed by its own
        // children, with one extra query per parent. For example, parent "Tools" id 3 with child
        // "Editors" id 7 gives the items "Tools"/3 and then "┣Editors"/7. Deeper levels are not
        // listed.
        DataTable dt = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=0");
        for (int i = 0, count = dt.Rows.Count; i < count; i++)
        {
            DropsoftClass.Items.Add(new ListItem(dt.Rows[i]["className"].ToString(), dt.Rows[i]["id"].ToString()));
            DataTable dtc = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=" + dt.Rows[i]["id"].ToString() + "");
            for (int j = 0, countc = dtc.Rows.Count; j < countc; j++)
            {
                // The "┣" marker exists only for display. The save handler strips it again before
                // it stores softClassName.
                DropsoftClass.Items.Add(new ListItem("┣" + dtc.Rows[j]["className"].ToString(), dtc.Rows[j]["id"].ToString()));

            }
        }

        BindDropDownList(drop_RightType, "LIC_TYPE");
        BindDropDownList(drop_SoftLanguage, "SOFT_LANGUAGE");
        // Editssoft binds this list again, passing the stored runTimeEnvironment in place of
        // "1,2,3,4".
        BindCheckBoxList(CheckrunTimeEnvironment, "RUN_TIME_ENVIRONMENT", "1,2,3,4");
        BindDropDownList(drop_isAudit, "YESORNO");
        // Editssoft binds this list again, passing the stored softwareURLids in place of "-1".
        BindCheckBoxListByServerList(Checksofturl, "-1");

        // These are defaults for a new record, and Editssoft overwrites them when editing. The
        // save handler parses this text back with Convert.ToDateTime, so the text must parse under
        // the current culture.
        txt_AddTime.Text = System.DateTime.Now.ToString();
        txt_AdderLoginName.Text = Admin.loginName;
    }
    protected void Editssoft(int sid)
    {
        Ws_Software model = Ws_SoftwareView.Ws_Software_Select(sid);
        txt_SoftName.Text = model.softName;
        DropsoftClass.SelectedValue = model.softClass.ToString();
        txt_AddTime.Text = model.addTime.ToString();
        txt_AdderLoginName.Text = model.adderLoginName;
        // Language and license type are matched by display text, not by value, because the save
        // handler stores SelectedItem.Text.
        drop_SoftLanguage.SelectedIndex = drop_SoftLanguage.Items.IndexOf(drop_SoftLanguage.Items.FindByText(model.softLanguage));
        // Sets the selected item's text to the stored string, so saving without a change writes
        // back the same text.
        drop_SoftLanguage.SelectedItem.Text = model.softLanguage;
        drop_RightType.SelectedIndex = drop_RightType.Items.IndexOf(drop_RightType.Items.FindByText(model.rightType));
        drop_RightType.SelectedItem.Text = model.rightType;
        BindCheckBoxList(CheckrunTimeEnvironment, "RUN_TIME_ENVIRONMENT", model.runTimeEnvironment);

        txt_NeedPointCount.Text = model.needPointCount.ToString();
        txt_Remark.Text = model.remark;
        // Holds the current package path. When a new package is uploaded, the file-name part of
        // this text is used to delete the old file.
        txt_softUrl.Text = model.softwareURL;
        txt_OfficialWebsite.Text = model.officialWebsite;
        // downCount comes from the software record, but the save handler writes this same box into
        // both the software record and the count row.
        txt_DownCount.Text = model.downCount.ToString();
        txt_ReplyCount.Text = model.replyCount.ToString();
        // Audit state is matched by value, unlike the two dropdowns above.
        drop_isAudit.SelectedValue = model.isAudit.ToString();
        BindCheckBoxListByServerList(Checksofturl, model.softwareURLids);
        // The count row is looked up by software id and fills the period counters and the
        // recommend count.
        Ws_SoftwareCount sCmodel = Ws_SoftwareCountView.Ws_SoftwareCount_Selectbysid(sid);
        txt_downYearCount.Text = sCmodel.downYearCount.ToString();
        txt_downWeekCount.Text = sCmodel.downWeekCount.ToString();
        txt_downMonthCount.Text = sCmodel.downMonthCount.ToString();
        txt_downDayCount.Text = sCmodel.downDayCount.ToString();
        txt_recommendCount.Text = sCmodel.recommendCount.ToString();

    }
    /// <summary>
    /// Reads every field from the form, so the text boxes must parse as numbers and a date. On the
    /// first Convert failure, the handler stops before anything below it runs.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        int sid;
        if (RequestInt("id") > 0)//修改
        {
            // The stored software record is loaded first, so fields that the form does not show,
            // such as softImage, are kept unless they are replaced below.
            Ws_Software model = Ws_SoftwareView.Ws_Software_Select(RequestInt("id"));
            Ws_SoftwareCount smodel = Ws_SoftwareCountView.Ws_SoftwareCount_Selectbysid(RequestInt("id"));
            smodel.downCount = System.Convert.ToInt32(txt_DownCount.Text);
            smodel.downDayCount = System.Convert.ToInt32(txt_downDayCount.Text);
            smodel.downMonthCount = System.Convert.ToInt32(txt_downMonthCount.Text);
            smodel.downWeekCount = System.Convert.ToInt32(txt_downWeekCount.Text);
            smodel.downYearCount = System.Convert.ToInt32(txt_downYearCount.Text);
            smodel.lastCountTime = System.DateTime.Now;
            smodel.recommendCount = System.Convert.ToInt32(txt_recommendCount.Text);
            // The name is copied into the count row so both records carry the same softName.
            smodel.softName = txt_SoftName.Text;
            // The count row is written before the upload checks below, so an upload rejected by
            // the extension check returns after this update is already stored.
            Ws_SoftwareCountView.Ws_SoftwareCount_Update(smodel);



            model.id = RequestInt("id");
            model.softName = txt_SoftName.Text;

            model.softClass = System.Convert.ToInt32(DropsoftClass.SelectedItem.Value);
            string softclass = DropsoftClass.SelectedItem.Text;
            if (softclass.IndexOf("┣") >= 0)
            {
                // Keeps the text after the marker. For "┣Editors": IndexOf is 0, the length is 8,
                // so Substring(1, 7) gives "Editors". Top-level names have no marker and pass
                // through unchanged.
                softclass = softclass.Substring(softclass.IndexOf("┣") + "┣".Length, softclass.Length - softclass.IndexOf("┣") - "┣".Length);
            }
            model.softClassName = softclass;
            model.addTime = System.Convert.ToDateTime(txt_AddTime.Text);
            model.adderLoginName = txt_AdderLoginName.Text;
            model.softLanguage = drop_SoftLanguage.SelectedItem.Text;
            model.rightType = drop_RightType.SelectedItem.Text;
            model.runTimeEnvironment = GetCkeckBoxListValue(CheckrunTimeEnvironment);
            model.needPointCount = System.Convert.ToInt32(txt_NeedPointCount.Text);
            model.remark = txt_Remark.Text;
            // firstChar is derived from the entered name, not typed by the admin.
            model.firstChar = ValtaLor.Down.StringExt.GetFirstChar(txt_SoftName.Text);
            model.officialWebsite = txt_OfficialWebsite.Text;
            model.downCount = System.Convert.ToInt32(txt_DownCount.Text);
            model.replyCount = System.Convert.ToInt32(txt_ReplyCount.Text);
            model.isAudit = System.Convert.ToInt32(drop_isAudit.SelectedValue);
            model.softwareURLids = GetCkeckBoxListValue(Checksofturl);

            // A null result means no image was posted, and the stored softImage stays as it is.
            UploadFile uf = AspnetUpload.GetUploadFile(fil_SoftImage.ID);
            if (uf != null)//图片
            {
                string fileExtension = System.IO.Path.GetExtension(uf.FileName);
                // If the file name is flagged as a server script, the handler alerts and returns
                // before the software record is updated.
                if (StringExt.IsServerScript(uf.FileName))
                {
                    Js.Alert("上传文件的扩展名错误！");
                    return;
                }
                if (!System.IO.Directory.Exists(Server.MapPath("~/softimg")))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath("~/softimg"));
                }
                // The stored image path is site-relative, such as "/softimg/x.png", so MapPath can
                // resolve it and the old file is removed before the new one is saved.
                if (model.softImage.Length > 0) { File.Delete(Server.MapPath(model.softImage)); }
                // A GUID name with the original extension gives each upload its own file name,
                // whatever the uploaded name was.
                string softImagePath = "/softimg/" + StringExt.GetGuid() + fileExtension;
                uf.SaveAs(Server.MapPath(softImagePath));
                model.softImage = softImagePath;
            }
            //上传文件 

            UploadFile uf1 = AspnetUpload.GetUploadFile(SoftUpload.ID);
            if (uf1 != null)
            {

                string fileExtension1 = System.IO.Path.GetExtension(uf1.FileName);
                if (StringExt.IsServerScript(uf1.FileName))
                {
                    Js.Alert("上传文件的扩展名错误！");
                    return;
                }
                // The package is named after the software, not after the uploaded file. For
                // example, name "Foo" and upload "setup.zip" give UploadFolder + "/Foo.zip".
                // GetFileName drops any directory part that the name contains.
                string softUrl = ValuedSystemParamters.UploadFolder + "/" + System.IO.Path.GetFileName(model.softName + fileExtension1);
                if (txt_softUrl.Text.Trim().Length > 0)
                {                    
                    File.Delete(Server.MapPath(ValuedSystemParamters.UploadFolder + "/" + System.IO.Path.GetFileName(txt_softUrl.Text.Trim())));
                }
                uf1.SaveAs(Server.MapPath(softUrl));
                // Stores the extension without its dot, so ".zip" becomes "zip".
                model.fileType = fileExtension1.TrimStart('.');
                // Trim('~') removes any '~' at either end of the path before it is stored as the
                // download URL.
                model.softwareURL = softUrl.Trim('~');
                model.fileSize = ValtaLor.Down.StringExt.GetFileSize(uf1.ContentLength);
            }


            // The software record is updated last, after any files have been replaced on disk.
            Ws_SoftwareView.Ws_Software_Update(model);
            Js.AlertAndChangUrl("编辑成功！", "Admin_SoftList.aspx");
        }
        else//添加
        {
            // In the add branch, fields that have no control or upload, such as softImage when no
            // image is posted, keep the new model's defaults.
            Ws_Software model = new Ws_Software();
            model.softName = txt_SoftName.Text;

            model.softClass = System.Convert.ToInt32(DropsoftClass.SelectedItem.Value);
            string softclass = DropsoftClass.SelectedItem.Text;
            if (softclass.IndexOf("┣") >= 0)
            {
                softclass = softclass.Substring(softclass.IndexOf("┣") + "┣".Length, softclass.Length - softclass.IndexOf("┣") - "┣".Length);
            }
            model.softClassName = softclass;
            model.addTime = System.Convert.ToDateTime(txt_AddTime.Text);
            model.adderLoginName = txt_AdderLoginName.Text;
            model.softLanguage = drop_SoftLanguage.SelectedItem.Text;
            model.rightType = drop_RightType.SelectedItem.Text;
            model.runTimeEnvironment = GetCkeckBoxListValue(CheckrunTimeEnvironment);
            model.needPointCount = System.Convert.ToInt32(txt_NeedPointCount.Text);
            model.remark = txt_Remark.Text;
            model.firstChar = ValtaLor.Down.StringExt.GetFirstChar(txt_SoftName.Text);

            // A new record has no earlier image, so nothing is deleted before the save.
            UploadFile uf = AspnetUpload.GetUploadFile(fil_SoftImage.ID);
            if (uf != null)//图片
            {
                string fileExtension = System.IO.Path.GetExtension(uf.FileName);
                if (StringExt.IsServerScript(uf.FileName))
                {
                    Js.Alert("上传文件的扩展名错误！");
                    return;
                }
                if (!System.IO.Directory.Exists(Server.MapPath("~/softimg")))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath("~/softimg"));
                }
                string softImagePath = "/softimg/" + StringExt.GetGuid() + fileExtension;
                uf.SaveAs(Server.MapPath(softImagePath));
                model.softImage = softImagePath;
            }

            model.officialWebsite = txt_OfficialWebsite.Text;
            model.downCount = System.Convert.ToInt32(txt_DownCount.Text);
            model.replyCount = System.Convert.ToInt32(txt_ReplyCount.Text);
            model.isAudit = System.Convert.ToInt32(drop_isAudit.SelectedValue);
            model.softwareURLids = GetCkeckBoxListValue(Checksofturl);
            //上传文件 

            UploadFile uf1 = AspnetUpload.GetUploadFile(SoftUpload.ID);
            if (uf1 != null)
            {
                string fileExtension1 = System.IO.Path.GetExtension(uf1.FileName);
                if (StringExt.IsServerScript(uf1.FileName))
                {
                    Js.Alert("上传文件的扩展名错误！");
                    return;
                }
                // The package is named the same way as in the edit branch, with no old file to
                // remove.
                string softUrl = ValuedSystemParamters.UploadFolder + "/" + System.IO.Path.GetFileName(model.softName + fileExtension1);
                uf1.SaveAs(Server.MapPath(softUrl));
                model.fileType = fileExtension1.TrimStart('.');
                model.softwareURL = softUrl.Trim('~');
                model.fileSize = ValtaLor.Down.StringExt.GetFileSize(uf1.ContentLength);

            }
            // The insert returns the new software id. The count row needs this id, so the insert
            // must come first.
            sid = Ws_SoftwareView.Ws_Software_Insert(model);
            //添加统计
            ValtaLor.Model.Ws_SoftwareCount smodel = new Ws_SoftwareCount();

            smodel.downCount = System.Convert.ToInt32(txt_DownCount.Text);
            smodel.downDayCount = System.Convert.ToInt32(txt_downDayCount.Text);
            smodel.downMonthCount = System.Convert.ToInt32(txt_downMonthCount.Text);
            smodel.downWeekCount = System.Convert.ToInt32(txt_downWeekCount.Text);
            smodel.downYearCount = System.Convert.ToInt32(txt_downYearCount.Text);
            smodel.lastCountTime = System.DateTime.Now;
            smodel.recommendCount = System.Convert.ToInt32(txt_recommendCount.Text);
            smodel.softName = txt_SoftName.Text;

            // Links the statistics row to the software just inserted.
            smodel.SoftWareID = sid;
            ValtaLor.DAL.Ws_SoftwareCountView.Ws_SoftwareCount_Insert(smodel);


            // The redirect happens only after both inserts have returned.
            Js.AlertAndChangUrl("添加成功！", "Admin_SoftList.aspx");
        }
    }
}
