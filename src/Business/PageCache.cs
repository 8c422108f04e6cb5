/*
 * Caches the software class table and turns it into list items. SoftWareClass loads the rows with
 * parentClassID>=0 under the key softWareClass on first use. getSoftClass wraps each row as a
 * ListItem of className and id, and getClassName scans that list for an id.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using ValtaLor.Down;
using ValtaLor.Provider;
using ValtaLor.Provider.FileStorages;
using ValtaLor.DAL;
/// <summary>
/// PageCache 的摘要说明
/// </summary>
namespace ValtaLor.Business
{
    public class PageCache
    {
        ///// <summary>
        ///// SoftWare信息的缓存
        ///// </summary>

        public static  DataTable SoftWareClass()
        { 
            // Only the first call with no entry hits the database. Later calls read the cached
            // table, and nothing here replaces it.
            if (Cache.GetCache("softWareClass") == null)
            {
                DataTable dt = ValtaLor.DAL.Ws_SoftwareView.Ws_Software_Find(" parentClassID>=0");
                
                Cache.SetCache("softWareClass", dt);
            }
            return (DataTable)Cache.GetCache("softWareClass");
        }

        ///// <summary>
        ///// 得到软件类别的列表/Value为ID,Text为类名
        ///// </summary>
        ///// <returns></returns>
        public static IList getSoftClass()
        {
            // Builds a new list on every call, in table row order: text is className and value is
            // id.
            IList list = new ArrayList();
            DataTable dt = SoftWareClass();
	        for (int i = 0; i<dt.Rows.Count; i++)
	        {
                list.Add(new ListItem(dt.Rows[i]["className"].ToString(),dt.Rows[i]["id"].ToString()));

	        }
            return list;
        }

        /// <summary>
        /// Both ids are trimmed before comparing. If several items match, the last one wins, no
        /// match gives an empty string, and a null id throws at Trim.
        /// </summary>
        public static string getClassName(string id)
        {
            string str = "";
            foreach (ListItem item in getSoftClass())
	        {
                if (item.Value.Trim() == id.Trim())
                {
                    str = item.Text;
                }

	        }
            return str;
        }
    }
}
