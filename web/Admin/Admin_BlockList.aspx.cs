/*
 * Pages through the non-static block definitions in Ws_blockSet, filtered by a keyword, and
 * deletes a block together with its cached XML file and cache entries. Deletion runs before
 * binding on the same request, so the list shown afterwards no longer contains the row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Provider.Text;
using ValtaLor.Provider.Tag;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Provider;
using ValtaLor.Web.UI;
using ValtaLor.Web.UI.Controls;
using ValtaLor.Business;

public partial class Admin_Admin_BlockList : AdminExtend
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // All three query values are required; a missing bkn skips deletion even with a valid id.
        if (RequestString("action") == "Del" && RequestInt("id") > 0&&RequestString("bkn")!="")
        {
            DeleteItem(RequestInt("id"),RequestString("bkn"));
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
       
        // The pager counts pages from 1, while GetCurrentPage takes a zero-based index.
        int pageIndex = AspNetPager1.CurrentPageIndex - 1;
        int pageSize = AspNetPager1.PageSize = 15;
        string keyword=Strings.SqlEncode(txt_blockname.Text);
      // An empty keyword yields like '%%', which matches every non-static block; the same clause
      // feeds both the count and the page query.
      string strWhere="(blockName like '%"+keyword+"%' or cssClass like '%"+keyword+"%') and isStatic=0";
        AspNetPager1.RecordCount = SqlExt.GetItemCount("Ws_blockSet", strWhere);
        string sql = "select id,blockName,tableName,columnNames,cssClass,sortItem,m_where,itemCount,cacheTimeOut from Ws_blockSet where " + strWhere + " order by id desc ";
        rp_Blocklist.DataSource = SqlExt.GetCurrentPage(pageIndex, pageSize, sql, "Ws_blockSet");
        rp_Blocklist.DataBind();
    }
  protected void DeleteItem(int id,string blockName)
    {
        Ws_blockSetView.Ws_blockSet_Delete(id);
        blockName = System.IO.Path.GetFileName(blockName); //只删除Config目录中的文件
        if (System.IO.File.Exists(Server.MapPath("~/Config/Cache_" + blockName + ".xml")))
        {
            System.IO.File.Delete(Server.MapPath("~/Config/Cache_" + blockName + ".xml"));
            ValtaLor.Provider.Cache.Clear("Cache_" + blockName);
            ValtaLor.Provider.Cache.Clear("Cache_Total_" + blockName);
        }
        else
        {
            // Both branches clear the same two keys, so the cache entries go whether or not the
            // file existed.
            ValtaLor.Provider.Cache.Clear("Cache_" + blockName);
            ValtaLor.Provider.Cache.Clear("Cache_Total_" + blockName);
        } 
    }
}
