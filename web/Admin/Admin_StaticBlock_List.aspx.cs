/*
 * Lists static blocks from Ws_blockSet in pages of 15, filtered by a keyword matched against the
 * block name or CSS class, and deletes a block when the request carries a delete action. Page_Load
 * runs any delete before binding, so the list shown on first load already leaves out the removed
 * row. The search button rebinds with the current keyword.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ValtaLor.Down;
using ValtaLor.Model;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;
using ValtaLor.DAL;
using ValtaLor.Business;
using Wuqi.Webdiyer;

public partial class Admin_Admin_StaticBlock_List : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request that carries action=Del, a positive id and a non-empty bkn,
        // postbacks included.
        if (RequestString("action") == "Del" && RequestInt("id") > 0 && RequestString("bkn") != "")
        {
            DeleteItem(RequestInt("id"), RequestString("bkn"));
        }


        if (!Page.IsPostBack)
        {
            BindData();
        }


    }



    protected void btn_Search_Click(object sender, EventArgs e)
    {
        BindData();
    }


    protected void BindData()
    {
        // The pager counts from 1 while the query helper gets a zero-based index, so pager page 3
        // becomes 2.
        int pageIndex = AspNetPager1.CurrentPageIndex - 1;
        int pageSize = 15;
        AspNetPager1.PageSize = pageSize;

        string Search_Keyword = txt_blockname.Text;
        Search_Keyword = Strings.SqlEncode(Search_Keyword);
        // An empty keyword yields like '%%', which keeps every row whose name or class is
        // non-null.
        string strSql = "select id,blockName,tableName,columnNames,cssClass,sortItem,m_where,itemCount,cacheTimeOut from Ws_blockSet where (blockName like '%" + Search_Keyword + "%' or cssClass like '%" + Search_Keyword + "%') and isStatic=1  order by id desc ";


        System.Data.DataTable dt = SqlExt.GetCurrentPage(pageIndex, pageSize, strSql, "Ws_blockSet");
        rp_Blocklist.DataSource = dt;
        rp_Blocklist.DataBind();
    }



    #region---------删除数据库中数据Ws_blockSet和静态缓存文件-------------
    protected void DeleteItem(int id, string blockName)
    {

        ValtaLor.DAL.Ws_blockSetView.Ws_blockSet_Delete(id);
        string cacheFile = Path.GetFullPath(Server.MapPath("~/Config/Cache_" + blockName + ".xml"));
        string configFolder = Path.GetFullPath(Server.MapPath("~/Config")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        // The file is deleted only when the mapped path resolves directly inside ~/Config. A block
        // name that resolves elsewhere leaves the file in place, yet both cache keys are cleared
        // in either branch.
        bool inConfigFolder = string.Equals(Path.GetDirectoryName(cacheFile), configFolder, StringComparison.OrdinalIgnoreCase);
        if (inConfigFolder && File.Exists(cacheFile))
        {
            File.Delete(cacheFile);
            ValtaLor.Provider.Cache.Clear("Cache_" + blockName);
            ValtaLor.Provider.Cache.Clear("Cache_Total_" + blockName);
        }
        else
        {
            ValtaLor.Provider.Cache.Clear("Cache_" + blockName);
            ValtaLor.Provider.Cache.Clear("Cache_Total_" + blockName);
        }

    }
    #endregion
}
