/*
 * Lists and deletes the drop-down definitions kept in Config/DropDownList.xml. Page_Load runs any
 * requested delete before binding, so the first render already omits the removed entry, and each
 * method reloads the file from disk instead of sharing a document.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;
using ValtaLor.Provider.Tag;
using System.Xml;
using ValtaLor.Business;
using ValtaLor.Web.UI.Controls;

public partial class Admin_Admin_AdminDropDownList :AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Checked on every request, postbacks included, since the delete link is a plain GET back
        // to this page.
        if (RequestString("action") == "Del")
        {
            DelItem();
        }
        if (!IsPostBack)
        {
            BindTable();
        }


    }
    protected void BindTable()
    {

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Server.MapPath("~/Config/DropDownList.xml"));
        XmlNode xNode = xmlDoc.DocumentElement;
        XmlNodeList xList = xNode.ChildNodes;
        for (int i = 0; i < xList.Count; i++)
        {
            XmlNode x = xList[i];
            TableCell t1 = new TableCell();
            TableCell t2 = new TableCell();
            TableCell t3 = new TableCell();
            // Every child of the root needs constName and chinaName attributes, because the
            // indexer result is dereferenced without a check.
            t1.Text = x.Attributes["constName"].Value;
            t2.Text = x.Attributes["chinaName"].Value;
            // The delete link's onclick confirm cancels navigation when the user declines.
            t3.Text = "<a href=Admin_AdminDropDownListEdit.aspx?constName=" + x.Attributes["constName"].Value +
                ">编辑</a> <a href=?action=Del&constName=" + x.Attributes["constName"].Value
                +" onclick=\"return confirm('确定删除这个下拉选框吗？可能会出现您不可预知的错误！')\">删除</a> ";
            TableRow row = new TableRow();
            row.Cells.Add(t1);
            row.Cells.Add(t2);
            row.Cells.Add(t3);
            tb_DropDownList.Rows.Add(row);
        }
    }
    protected void DelItem()
    {
        string constName = RequestString("constName");
        // An empty constName skips both the load and the save.
        if (constName != "")
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(Server.MapPath("~/Config/DropDownList.xml"));
            XmlNode xNode = xmlDoc.DocumentElement;
            XmlNodeList xList = xNode.ChildNodes;
            for (int i = 0; i < xList.Count; i++)
            {
                XmlNode x = xList[i];
                if (x.Attributes["constName"].Value == constName)
                {
                    xNode.RemoveChild(x);
                    // ChildNodes is a live list, so a removal shifts the next node into slot i,
                    // and stepping back re-checks that slot; with A,B,B and constName B, both B
                    // entries are removed.
                    i--;
                }
                
            }
            xmlDoc.Save(Server.MapPath("~/Config/DropDownList.xml"));
        }
    }
}
