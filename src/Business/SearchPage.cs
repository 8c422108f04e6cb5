/*
 * Page base for searches. CreateSoftList builds an equality filter on the given column with the
 * keyword quoted, then fetches matching software rows.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using ValtaLor.DAL;

using ValtaLor.Provider;
using ValtaLor.Down;
using ValtaLor.Provider.FileStorages;
namespace ValtaLor.Business
{
    /// <summary>
    /// SearchPage 的摘要说明
    /// </summary>
    public class SearchPage : PageExtend
    {


        private void CreateSoftList(string searchType, string keyWords)
        {

            // searchType goes in unchanged as the column name, single quotes in the keyword are
            // doubled, and a null keyword becomes empty.
            string sqlWhere = searchType + "= '" + (keyWords ?? "").Replace("'", "''") + "'";
            DataTable dt = Ws_SoftwareView.Ws_Software_Find(sqlWhere);


        }
    }
}
