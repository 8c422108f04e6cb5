/*
 * Creates or edits a software class. On first load the parent dropdown gets a root entry with
 * value 0 plus each class whose parentClassID is 0, so a class can only sit at the top level or
 * under a top-level class. An editsa or editsb action with a positive id fills the form from that
 * class. Saving uses the id query value to choose between updating that row and inserting a new
 * one, sends the built SQL through Ws_SoftwareClass_FindBySql, then alerts and returns to the
 * class list.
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
using ValtaLor.Model;
using ValtaLor.Web.UI.Controls;
using ValtaLor.Provider.Text;
using ValtaLor.Business;
public partial class Admin_Admin_SoftClassEdit : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            //绑定软件分类
            SoftClassBind();
            //编辑，获取编辑状态
            if (this.RequestString("action") == "editsa" && this.RequestInt("id") > 0)
            {
                Editssoftclassa(this.RequestInt("id"));
                // Returning here keeps the editsb check from also running for the same request.
                return;
            }
            //编辑，获取编辑状态
            if (this.RequestString("action") == "editsb" && this.RequestInt("id") > 0)
            {
                Editssoftclassb(this.RequestInt("id"));
                return;
            }
        }
    }
    #region 方法
    /// <summary>
    /// 绑定软件类
    /// </summary>
    protected void SoftClassBind()
    {
        DataTable dt = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=0");
        int i = dt.Rows.Count;
        DropSoftclass.Items.Add(new ListItem("软件分类根目录", "0"));
        for (int k = 0; k < i; ++k)
        {
            DropSoftclass.Items.Add(new ListItem("┣" + dt.Rows[k]["className"].ToString(), dt.Rows[k]["id"].ToString()));
        }
        // Defaults the last-count time to now; both edit methods overwrite it with the stored
        // value.
        this.txt_Lasttiem.Text = System.DateTime.Now.ToString();
    }
    /// <summary>
    /// 点击提交按钮
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Any positive id updates that row, even without an edit action; otherwise a row is
        // inserted under the selected parent, where 0 is the root.
        if (RequestInt("id") > 0)
        {
            //修改数据
            string sql = "update Ws_SoftwareClass set className='" + Strings.SqlEncode(this.txt_Classname.Text) + "', parentClassID=" + (DropSoftclass.SelectedItem.Value) + ", lastCountTime='" + Convert.ToDateTime(this.txt_Lasttiem.Text) + "', remark='" + Strings.SqlEncode(this.txt_Remark.Text) + "' where id=" + this.RequestInt("id") + "";
            Ws_SoftwareClassView.Ws_SoftwareClass_FindBySql(sql);
            Js.AlertAndChangUrl("编辑成功！", "Admin_SoftClassList.aspx");
        }
        else
        {
            //新建分类    
            string sql = "insert into Ws_SoftwareClass" + "(className,parentClassID,lastCountTime,remark) values" + "('" + Strings.SqlEncode(this.txt_Classname.Text) + "'," + (DropSoftclass.SelectedItem.Value) + ",'" + Convert.ToDateTime(this.txt_Lasttiem.Text) + "','" + Strings.SqlEncode(this.txt_Remark.Text) + "')";
            Ws_SoftwareClassView.Ws_SoftwareClass_FindBySql(sql);
            Js.AlertAndChangUrl("添加成功！", "Admin_SoftClassList.aspx");
        }
    }
    /// <summary>
    /// 编辑分类
    /// </summary>
    protected void Editssoftclassa(int eid)
    {
        Ws_SoftwareClass softClass = Ws_SoftwareClassView.Ws_SoftwareClass_Select(eid);
        // editsa never sets a selection, so the disabled dropdown keeps showing its first item,
        // the root entry.
        this.DropSoftclass.Enabled = false;
        this.txt_Classname.Text = softClass.className;
        this.txt_Lasttiem.Text = softClass.lastCountTime.ToString();
        this.txt_Remark.Text = softClass.remark;
    }
    /// <summary>
    /// 编辑分类
    /// </summary>
    protected void Editssoftclassb(int eid)
    {
        Ws_SoftwareClass softClass = Ws_SoftwareClassView.Ws_SoftwareClass_Select(eid);
        // Takes the parent id from the row with this id and then reads that parent's name; each
        // lookup reads Rows[0], so both the class and its parent must exist.
        int parentID = Convert.ToInt32(Ws_SoftwareClassView.Ws_SoftWareClass_Find("id=" + eid + "").Rows[0]["parentClassID"].ToString());
        string parentname = Ws_SoftwareClassView.Ws_SoftWareClass_Find("id=" + parentID + "").Rows[0]["className"].ToString();
        // Without the root entry, editsb can only place the class under a top-level class; the
        // current parent is then selected.
        this.DropSoftclass.Items.Remove(DropSoftclass.Items.FindByValue("0"));
        this.DropSoftclass.SelectedValue = softClass.parentClassID.ToString();
        this.txt_Classname.Text = softClass.className;
        this.txt_Lasttiem.Text = softClass.lastCountTime.ToString();
        this.txt_Remark.Text = softClass.remark;
    }
    #endregion
}
