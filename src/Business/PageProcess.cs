/*
 * User control that lists software rows fifteen to a page through a Repeater and an AspNetPager.
 * BindData builds a filter from the first non-empty request value among keyWords, firstChar and
 * class, gives the pager a record count under that filter, and loads the current page. It runs on
 * the first load and again on every page change. RequestString reads form values before
 * query-string values and passes them through Strings.SqlEncode.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ValtaLor.Down;
using Wuqi.Webdiyer;

using ValtaLor.Provider.Text;


namespace ValtaLor.Business
{
    /// <summary>
    /// PageProcess 的摘要说明
    /// </summary>
    public class PageProcess : System.Web.UI.UserControl
    {
        protected Repeater Repeater1 = new Repeater();
        protected AspNetPager AspNetPager1 = new AspNetPager();

        protected void BindData()
        {

            // The default matches every row. The branches are exclusive, so keyWords beats
            // firstChar, which beats class.
            string sqlWhere = "1=1 ";
            if (RequestString("keyWords") != "")
            {
                sqlWhere = " softName like '%" + RequestString("keyWords") + "%' ";
            }
            else if (RequestString("firstChar") != "")
            {
                sqlWhere ="firstChar='" + RequestString("firstChar")+"'";

            }
            else if (RequestString("class") != "")
            {
                int classId;
                // A class value that is not an integer keeps the 1=1 filter, so every row is
                // listed.
                if (int.TryParse(RequestString("class"), out classId))
                {
                    sqlWhere = "softClass=" + classId;
                }
            }
            // The count uses the same filter as the page query so the pager's page total agrees
            // with the rows shown.
            this.AspNetPager1.RecordCount = SqlExt.GetItemCount("Ws_SoftWare", sqlWhere);


            // CurrentPageIndex starts at 1 while GetCurrentPage is given a zero-based number, so
            // pager page 3 is passed as 2.
            int currentNo = this.AspNetPager1.CurrentPageIndex - 1;
            int pageSize = this.AspNetPager1.PageSize = 15;//设置每页显示的记录
            string sqlCommand = "select s.id,s.downCount,s.replyCount,s.softName,s.addTime,s.softLanguage,s.rightType,s.remark,s.staticPageURL from Ws_Software s where  " + sqlWhere;//构造SQL指令

            Repeater1.DataSource = SqlExt.GetCurrentPage(currentNo, pageSize, sqlCommand, "Ws_SoftWare");//得到当前页数据
            Repeater1.DataBind();

 
        }
        /// <summary>
        /// When a key is in both the form and the query string, the form value wins. An absent key
        /// gives an empty string, which BindData treats as no filter.
        /// </summary>
        public String RequestString(object key)
        {
            if (Request.Form[key.ToString()] != null)
            {

                return Strings.SqlEncode(Request.Form[key.ToString()]);
            }
            else if (Request.QueryString[key.ToString()] != null)
            {
                return Strings.SqlEncode(Request.QueryString[key.ToString()]);
            }
            else
            {
                return "";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData();

            }
        } 


        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData();
        }
    }
}
