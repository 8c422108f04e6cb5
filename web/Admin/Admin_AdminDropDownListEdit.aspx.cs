/*
 * Lets an admin edit one drop-down definition in Config/DropDownList.xml, or add a new one, and
 * writes the result back to the same file. The constName query value chooses the mode: when it is
 * present, the matching child of the root element is loaded into the text boxes on first view and
 * rebuilt on save; when it is absent, save appends a new DropDownList element. Item rows come back
 * as three comma-separated form fields that are matched by position. After either save, a script
 * sends the browser back to Admin_AdminDropDownList.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using ValtaLor.DAL;
using ValtaLor.Business;

public partial class Admin_Admin_AdminDropDownListEdit : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fill the form only on the first request, so a postback keeps the values the user typed.
        if (!IsPostBack)
        {
            LoadItem();
        }
    }
    protected void LoadItem()
    {
        if (this.RequestString("constName") != "")
        {
            XmlNode node = null;
            XmlDocument doc = new XmlDocument();
            // With no resolver, any external DTD or entity references in the config file are not
            // fetched while loading.
            doc.XmlResolver = null;
            doc.Load(Server.MapPath("~/Config/DropDownList.xml"));
            XmlNode xRoot = doc.DocumentElement;
            XmlNodeList xList = xRoot.ChildNodes;
            for (int i = 0; i < xList.Count; i++)
            {
                XmlNode x = xList[i];
                // The loop does not break, so if several children share a constName the last one
                // wins. Every child of the root is expected to carry a constName attribute.
                if (x.Attributes["constName"].Value.Trim() == this.RequestString("constName"))
                {
                    node = x;
                }
            }
            // These three text boxes are later written back verbatim as the node's attributes by
            // btn_Save_Click.
            this.txt_ConstName.Text = node.Attributes["constName"].Value;
            this.txt_ChinaName.Text = node.Attributes["chinaName"].Value;
            this.txt_Remark.Text = node.Attributes["remark"].Value;
            XmlNodeList nodeList = node.ChildNodes;
            // Emits the item names as a client-side array, e.g. items Red and Blue give var
            // name=new Array("Red","Blue"); with no items, TrimEnd finds no comma and the result
            // is var name=new Array();.
            string name = "var name=new Array(";
            for (int j = 0; j < nodeList.Count; j++)
            {
                name += "\"" + HttpUtility.JavaScriptStringEncode(nodeList[j].Attributes["Name"].Value) + "\",";
            }
            name = name.TrimEnd(',');
            name += ");";
            this.RegScript(name);
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (this.RequestString("constName") != "")
        {
            XmlNode node = null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Server.MapPath("~/Config/DropDownList.xml"));
            XmlNode xRoot = doc.DocumentElement;
            XmlNodeList xList = xRoot.ChildNodes;
            for (int i = 0; i < xList.Count; i++)
            {
                XmlNode x = xList[i];
                if (x.Attributes["constName"].Value.Trim() == this.RequestString("constName"))
                {
                    node = x;
                }
            }
            // RemoveAll drops both the attributes and the Item children, so the rebuilt node holds
            // only what the form posts.
            node.RemoveAll();

            XmlAttribute constname = doc.CreateAttribute("constName");
            constname.Value = this.txt_ConstName.Text;
            node.Attributes.SetNamedItem(constname);

            XmlAttribute chinaname = doc.CreateAttribute("chinaName");
            chinaname.Value = this.txt_ChinaName.Text;
            node.Attributes.SetNamedItem(chinaname);

            XmlAttribute remark = doc.CreateAttribute("remark");
            remark.Value = this.txt_Remark.Text;
            node.Attributes.SetNamedItem(remark);
            // Position i in each of the three lists describes one item: names "A,B", values "1,2"
            // and indexes "0,1" give Name=A Value=1 indexID=0, then Name=B Value=2 indexID=1. A
            // comma inside a name would split it into two entries.
            string[] item_name = this.RequestString("txt_Item_name").Split(',');
            string[] item_value = this.RequestString("txt_Item_Value").Split(',');
            string[] item_index = this.RequestString("txt_Item_Index").Split(',');

            for (int i = 0; i < item_name.Length; i++)
            {
                // Rows whose name is blank are dropped along with their value and index.
                if (item_name[i].Trim().Length > 0)
                {
                    XmlElement item = doc.CreateElement("Item");
                    item.SetAttribute("Name", item_name[i].Trim());
                    item.SetAttribute("Value", item_value[i].Trim());
                    item.SetAttribute("indexID", item_index[i].Trim());
                    node.AppendChild(item);
                }
            }
            doc.Save(Server.MapPath("~/Config/DropDownList.xml"));
            this.RegScript("location.href='Admin_AdminDropDownList.aspx'");
        }
        else
        {


            // No constName means a new definition, which is appended after all existing
            // DropDownList elements.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Server.MapPath("~/Config/DropDownList.xml"));
            XmlNode xRoot = doc.DocumentElement;


            XmlElement node = doc.CreateElement("DropDownList");

            XmlAttribute constname = doc.CreateAttribute("constName");
            constname.Value = this.txt_ConstName.Text;
            node.Attributes.SetNamedItem(constname);

            XmlAttribute chinaname = doc.CreateAttribute("chinaName");
            chinaname.Value = this.txt_ChinaName.Text;
            node.Attributes.SetNamedItem(chinaname);

            XmlAttribute remark = doc.CreateAttribute("remark");
            remark.Value = this.txt_Remark.Text;
            node.Attributes.SetNamedItem(remark);
            string[] item_name = this.RequestString("txt_Item_name").Split(',');
            string[] item_value = this.RequestString("txt_Item_Value").Split(',');
            string[] item_index = this.RequestString("txt_Item_Index").Split(',');

            for (int i = 0; i < item_name.Length; i++)
            {
                if (item_name[i].Trim().Length > 0)
                {
                    XmlElement item = doc.CreateElement("Item");
                    item.SetAttribute("Name", item_name[i].Trim());
                    item.SetAttribute("Value", item_value[i].Trim());
                    item.SetAttribute("indexID", item_index[i].Trim());
                    node.AppendChild(item);
                }
            }
            xRoot.AppendChild(node);

            doc.Save(Server.MapPath("~/Config/DropDownList.xml"));
            this.RegScript("location.href='Admin_AdminDropDownList.aspx'");
        }


    }
}
