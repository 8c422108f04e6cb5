/*
 * Lists software records in pages of 15, newest id first, with search, audit and delete actions.
 * bind builds one SQL query from the search box and the searchby choice, and feeds it to both the
 * pager count and the page fetch. Delsoft removes the download-count row, the package and image
 * files, the replies and finally the software row. Single deletes come from the action=Del query
 * and batch deletes from the checked Item ids.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Provider.Text;
using ValtaLor.Web.UI.Controls;

public partial class Admin_Admin_SoftList : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (RequestString("action") == "Del" && RequestInt("id") > 0)
            {
                Delsoft(RequestInt("id"));
            }
            bind();
        }
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void bind()
    {
        int pageindex = this.AspNetPager1.CurrentPageIndex - 1;
        int pagesize = this.AspNetPager1.PageSize = 15;
        string softname=this.txt_SoftName.Text.Trim();//搜索文本可能存在SQL的非法文本 需要进行转义
        // The encoded text is also what IsNumber checks further down.
        softname = ValtaLor.Provider.Text.Strings.SqlEncode(softname);
        string Byvalue = searchby.SelectedValue;//搜索条件的值
        // The default query matches the text against either the software name or the class name.
        string sql = "select id, softName,softClassName,downCount,replyCount,isAudit from Ws_Software where softName like '%" + softname + "%' or softClassName like  '%" + softname + "%' order by id desc"; //上面两个都判断成功的查询语句 or关系
        // For these three choices, the column name itself is placed into the LIKE condition.
        if (Byvalue == "softName" || Byvalue == "adderLoginName" || Byvalue == "isAudit")//查询软件名称 发布人名称 是否审核 根据表对应的的值 输入搜索文本进行查询
        {
            sql = "select id, softName,softClassName,downCount,replyCount,isAudit from Ws_Software where " + Byvalue + " like '%" + softname + "%' order by id desc"; //对应sql语句
        }
        else if (Byvalue == "downCount" || Byvalue == "replyCount")//查询下载量 回复数量
        {
            // Numeric searches list rows above the value, e.g. downCount with 100 gives downCount
            // > 100. Non-numeric text keeps the default query.
            if (softname.IsNumber())//对下载量 回复量搜索文本是数字的进行查询
            {
                sql = "select id, softName,softClassName,downCount,replyCount,isAudit from Ws_Software where " + Byvalue + " > " + softname + " order by id desc";//对应sql语句
            }
        }
        // Wrapping the query as the derived table (sql) t lets the same statement give the pager's
        // total row count.
        this.AspNetPager1.RecordCount = ValtaLor.Down.SqlExt.GetItemCount("(" + sql + ") t", "");//分页控件绑定的属性
        this.repsoftlist.DataSource = ValtaLor.Down.SqlExt.GetCurrentPage(pageindex, pagesize, sql, "Ws_Software");//repeater绑定的数据
        this.repsoftlist.DataBind();
    }
    /// <summary>
    /// 删除软件
    /// </summary>
    /// <param name="did"></param>
    protected void Delsoft(int did)
    {
        System.Data.DataTable dtbSoftcount = Ws_SoftwareCountView.Ws_SoftwareCount_Find("select id from Ws_SoftwareCount where SoftWareID=" + did + ""); //根据选择删除试用数量
        System.Data.DataTable dt = Ws_SoftwareView.Ws_Software_Find("select softwareURL,softImage from Ws_Software where id=" + did + ""); //根据软件ID得到软件包 图片路径的表
        System.Data.DataTable dtbRp = Ws_ReplyView.Find(" softID=" + did + "");  //得到此软件ID对应的留言内容
        // Only the first matching count row is deleted.
        if (dtbSoftcount.Rows.Count > 0)//根据选择删除试用数量
        {
            Ws_SoftwareCountView.Ws_SoftwareCount_Delete(Convert.ToInt32(dtbSoftcount.Rows[0]["id"].ToString()));
        }
        // The software row must exist: with no rows, dt.Rows[0] throws here, after the count row
        // is already gone and before anything else is removed.
        if (dt.Rows[0]["softwareURL"].ToString().Length > 0)//删除指定的软件包
        {
            // Stored paths are virtual and are mapped to disk with Server.MapPath; an empty path
            // skips the delete.
            ValtaLor.Provider.IO.File.Delete(Server.MapPath(dt.Rows[0]["softwareURL"].ToString()));
        }
        if (dt.Rows[0]["softImage"].ToString().Length > 0)//删除指定的软件图片
        {
            ValtaLor.Provider.IO.File.Delete(Server.MapPath(dt.Rows[0]["softImage"].ToString()));
        }
        if (dtbRp.Rows.Count > 0)//根据软件ID删除对应的回复内容
        {
            int count = dtbRp.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                Ws_ReplyView.Ws_Reply_Delete(Convert.ToInt32(dtbRp.Rows[i]["id"].ToString()));
            }
        }
        // The software row goes last, after its files and replies. The statement runs through
        // Ws_Software_Find, which the audit handlers also use for their updates.
        string strSql = "Delete From Ws_Software Where id=" + did + ""; //初始化一个Sql语句
        Ws_SoftwareView.Ws_Software_Find(strSql); 
    }
    /// <summary>
    /// 搜索按钮
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        if (this.txt_SoftName.Text.Trim().Length > 0)
        {
            bind();
        }
        else
        {
            Js.Alert("搜索文本不能为空！");
        }
    }
    /// <summary>
    /// 前台提交表单
    /// </summary>
    protected void btn_Audit_Click(object sender, EventArgs e)
    {
        if (Request.Form["Item"] != null)//需要checkbox的值
        {
            string iid = Request.Form["Item"];
            string[] ids = iid.Split(',');
            string strSql;
            for (int i = 0; i < ids.Length; i++)
            {
                int softId = int.Parse(ids[i]);
                // isAudit 1 marks the software as audited.
                strSql = "update Ws_Software set isAudit=1" + " where id=" + softId;//设置为已审核状态
                Ws_SoftwareView.Ws_Software_Find(strSql);//执行Sql语句
            }
            Js.Alert("审核成功！");
            bind();
        }
    }

    /// <summary>
    /// 取消审核事件
    /// </summary>

    protected void btn_Cancelaudit_Click(object sender, EventArgs e)
    {
        if (Request.Form["Item"] != null)//需要checkbox的值
        {
            string iid = Request.Form["Item"];
            string[] ids = iid.Split(',');
            string strSql;
            for (int i = 0; i < ids.Length; i++)
            {
                int softId = int.Parse(ids[i]);
                // Cancelling sets isAudit to 2 rather than back to 0.
                strSql = "update Ws_Software set isAudit=2" + " where id=" + softId;//设置为待审核状态
                Ws_SoftwareView.Ws_Software_Find(strSql);//执行Sql语句
            }
            Js.Alert("取消审核成功！");
            bind();
        }
    }
    /// <summary>
    /// 删除事件
    /// </summary>
    protected void btn_Dels_Click(object sender, EventArgs e)
    {
        if (Request.Form["Item"] != null)
        {
            string iid = Request.Form["Item"];
            string[] ids = iid.Split(',');
            // Each id goes through the full Delsoft sequence; int.Parse throws on any non-numeric
            // part of Item.
            for (int i = 0; i < ids.Length; i++)
            {
                int softId = int.Parse(ids[i]);
                Delsoft(softId);
            }
            bind();
            Js.Alert("删除成功！");
        }
    }
    /// <summary>
    /// 分页控件事件
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)//分页
    {
        // Paging rebinds with the current search box and searchby values, so the filter carries
        // across pages.
        bind();
    }
}
