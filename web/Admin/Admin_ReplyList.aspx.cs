/*
 * Lists reply records joined with their software names, in pages of 15, newest id first. An
 * administrator can search, delete and set the audit state of replies. On first load, Page_Load
 * picks one of three paths: a positive sid lists replies for that software, action=Del with a
 * positive id deletes one reply and rebinds, and otherwise the general search list is shown. The
 * checkbox handlers read ids from the Item form field and rebind through bind afterwards.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValtaLor.Provider.Text;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Web.UI.Controls;

public partial class Admin_Admin_ReplyList : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (this.RequestInt("sid") > 0)
            {
                SoftReplyBind(this.RequestInt("sid"));
            }
            else if(RequestString("action")=="Del" && RequestInt("id") > 0)
            {
                DelReply(RequestInt("id"));
            }
            else
            {
                bind();
            }
        }
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void bind()
    {
        string Byvalue = searchby.SelectedValue;//搜索条件的值
        string softname = ValtaLor.Provider.Text.Strings.SqlEncode(this.txt_SoftName.Text);//搜索文本进行转义
        // The default query matches the search text against the software name. SqlEncode is
        // applied to the text before it goes into the LIKE pattern.
        string sql = "select r.id,s.softName,r.userLoginName,r.addTime,r.hasAud from Ws_Reply r,Ws_Software s where r.softID=s.id and s.softName like '%" + softname + "%' order by id desc"; //上面两个都判断成功的查询语句 and关系
        // For userLoginName and hasAud, the selected column name itself is placed into the query
        // after the r. alias.
        if (Byvalue == "userLoginName" || Byvalue == "hasAud")//查询发布者 审核 条件满足的时候 并且通过Byvalue对应的值
        {
            sql = "select r.id,s.softName,r.userLoginName,r.addTime,r.hasAud from Ws_Reply r,Ws_Software s where r.softID=s.id and r." + Byvalue + " like '%" + softname + "%' order by id desc"; //对应sql语句
        }
        else if (Byvalue == "rating" && this.txt_SoftName.Text.IsNumber())//条件满足的时候的 并且通过Byvalue对应的值 搜索文本是数字的进行查询
        {
            sql = "select r.id,s.softName,r.userLoginName,r.addTime,r.hasAud from Ws_Reply r,Ws_Software s where r.softID=s.id and r." + Byvalue + ">" + this.txt_SoftName.Text + " order by id desc";//对应sql语句
        }
        int pageindex = this.AspNetPager1.CurrentPageIndex - 1;
        int pagesize = this.AspNetPager1.PageSize = 15;
        // Wrapping the query as the derived table (sql) t lets the same statement give the pager's
        // total row count.
        this.AspNetPager1.RecordCount = ValtaLor.Down.SqlExt.GetItemCount("(" + sql + ") t", ""); //分页控件绑定的属性
        this.repreplyist.DataSource = ValtaLor.Down.SqlExt.GetCurrentPage(pageindex, pagesize, sql, "Ws_Reply");//分页控件绑定的数据
        this.repreplyist.DataBind();
    }
    /// <summary>
    /// 删除回复的内容
    /// </summary>
    protected void DelReply(int did)
    {
        Ws_ReplyView.Ws_Reply_Delete(did);
        bind();
    }
    protected void SoftReplyBind(int sid)
    {
        int pageindex = this.AspNetPager1.CurrentPageIndex - 1;
        int pagesize = this.AspNetPager1.PageSize = 15;
        // The software name comes from a sub-select on sid, so each row carries it without a join.
        string sql = "select id,(select softName from Ws_Software where id=" + sid + ")softName,userLoginName,addTime,hasAud from Ws_Reply where softID=" + sid + " order by id desc";
        this.AspNetPager1.RecordCount = ValtaLor.Down.SqlExt.GetItemCount("(" + sql + ") t", ""); //分页控件绑定的属性
        this.repreplyist.DataSource = ValtaLor.Down.SqlExt.GetCurrentPage(pageindex, pagesize, sql, "Ws_Reply");//分页控件绑定的数据
        this.repreplyist.DataBind();
    }
    /// <summary>
    /// 搜索事件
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
    /// 删除事件
    /// </summary>
    protected void btn_Dels_Click(object sender, EventArgs e)
    {
        if (Request.Form["Item"] != null)
        {
            string iid = Request.Form["Item"];
            // Item arrives as the checked ids joined by commas, e.g. 3,7 deletes replies 3 and 7.
            // int.Parse throws on any non-numeric part.
            string[] ids = iid.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                int replyId = int.Parse(ids[i]);
                ValtaLor.DAL.Ws_ReplyView.Ws_Reply_Delete(replyId);
            }
            Js.Alert("删除成功！");
            bind();
        }
    }
    /// <summary>
    /// 分页控件事件
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Paging always rebinds through bind, so later pages use the general search list even
        // after a sid listing.
        bind();
    }
    /// <summary>
    ///  审核事件
    /// </summary>
    protected void btn_Audit_Click(object sender, EventArgs e)
    {
        if (Request.Form["Item"] != null)
        {
            string iid = Request.Form["Item"];
            string[] ids = iid.Split(',');
            string strSql;
            for (int i = 0; i < ids.Length; i++)
            {
                int replyId = int.Parse(ids[i]);
                // hasAud 1 marks a reply as audited.
                strSql = "update Ws_Reply set hasAud=1" + " where id=" + replyId;
                Ws_ReplyView.Bysql(strSql);
            }
            Js.Alert("审核成功！");
            bind();
        }
    }
    /// <summary>
    ///  取消审核事件
    /// </summary>
    protected void btn_Cancelaudit_Click(object sender, EventArgs e)
    {
        if (Request.Form["Item"] != null)
        {
            string iid = Request.Form["Item"];
            string[] ids = iid.Split(',');
            string strSql;
            for (int i = 0; i < ids.Length; i++)
            {
                int replyId = int.Parse(ids[i]);
                // Cancelling sets hasAud to 2 rather than back to 0.
                strSql = "update Ws_Reply set hasAud=2" + " where id=" + replyId;
                Ws_ReplyView.Bysql(strSql);
            }
            Js.Alert("取消审核成功！");
            bind();
        }
    }

}
