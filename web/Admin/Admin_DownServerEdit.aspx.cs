/*
 * Adds or edits one server entry in ~/Config/ServerList.xml, where Item nodes sit under the first
 * child of the document element and carry selected, id, ServerName, ServerURL and ServerType
 * attributes. On the first request Page_Load fills the server type list and LoadItem copies the
 * entry named by the id query value into the form, or proposes an id when there is none.
 * Button1_Click reloads the file, rewrites or appends the entry from the form, saves the whole
 * document and sends the browser back to Admin_DownServerList.aspx.
 */
using System;
using System.Web.UI;
using System.Xml;
using ValtaLor.Business;
using ValtaLor.Config;
using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Provider.Text;

public partial class Admin_Admin_DownServerEdit : AdminExtend
{
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A non-empty id query value means an existing Item is edited; otherwise a new Item is
        // appended.
        if (RequestString("id") != "")
        {
            XmlDocument document = new XmlDocument();
            document.Load(Server.MapPath("~/Config/ServerList.xml"));
            XmlNode documentElement = document.DocumentElement;
            XmlNode item = null;
            XmlNodeList childNodes = documentElement.ChildNodes[0].ChildNodes;
            // The loop does not stop at the first match, so when several Items share an id the
            // last one is rewritten; an Item with no id attribute makes the attribute read throw.
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i].Attributes["id"].Value == RequestString("id"))
                {
                    item = childNodes[i];
                }
            }
            // RemoveAll drops every attribute and child of the matched Item, so all attributes
            // below are rebuilt from the form and selected goes back to 0 even if it was set
            // before; the id itself changes to whatever txt_ID holds.
            item.RemoveAll();
            XmlNode selectedAttr = document.CreateNode(XmlNodeType.Attribute, "selected", null);
            selectedAttr.Value = "0";
            item.Attributes.SetNamedItem(selectedAttr);
            XmlNode idAttr = document.CreateNode(XmlNodeType.Attribute, "id", null);
            idAttr.Value = this.txt_ID.Text;
            item.Attributes.SetNamedItem(idAttr);
            XmlNode nameAttr = document.CreateNode(XmlNodeType.Attribute, "ServerName", null);
            nameAttr.Value = this.txt_ServerName.Text;
            item.Attributes.SetNamedItem(nameAttr);
            XmlNode urlAttr = document.CreateNode(XmlNodeType.Attribute, "ServerURL", null);
            urlAttr.Value = this.txt_Address.Text;
            item.Attributes.SetNamedItem(urlAttr);
            XmlNode typeAttr = document.CreateNode(XmlNodeType.Attribute, "ServerType", null);
            typeAttr.Value = this.ddl_ServerType.SelectedValue;
            item.Attributes.SetNamedItem(typeAttr);
            // The whole document is written back over the same file.
            document.Save(Server.MapPath("~/Config/ServerList.xml"));
            RegScript("location.href='Admin_DownServerList.aspx';");
        }
        else
        {
            XmlDocument document = new XmlDocument();
            document.Load(Server.MapPath("~/Config/ServerList.xml"));
            XmlNode root = document.DocumentElement;
            // New entries also start with selected at 0, and the id comes straight from txt_ID
            // without being compared to existing Items.
            XmlNode item = document.CreateElement("Item");
            XmlNode selectedAttr = document.CreateNode(XmlNodeType.Attribute, "selected", null);
            selectedAttr.Value = "0";
            item.Attributes.SetNamedItem(selectedAttr);
            XmlNode idAttr = document.CreateNode(XmlNodeType.Attribute, "id", null);
            idAttr.Value = this.txt_ID.Text;
            item.Attributes.SetNamedItem(idAttr);
            XmlNode nameAttr = document.CreateNode(XmlNodeType.Attribute, "ServerName", null);
            nameAttr.Value = this.txt_ServerName.Text;
            item.Attributes.SetNamedItem(nameAttr);
            XmlNode urlAttr = document.CreateNode(XmlNodeType.Attribute, "ServerURL", null);
            urlAttr.Value = this.txt_Address.Text;
            item.Attributes.SetNamedItem(urlAttr);
            XmlNode typeAttr = document.CreateNode(XmlNodeType.Attribute, "ServerType", null);
            typeAttr.Value = this.ddl_ServerType.SelectedValue;
            item.Attributes.SetNamedItem(typeAttr);
            // The new Item goes after the last existing entry under the first child of the root.
            root.ChildNodes[0].AppendChild(item);
            document.Save(Server.MapPath("~/Config/ServerList.xml"));
            RegScript("location.href='Admin_DownServerList.aspx';");
        }
    }

    protected void LoadItem()
    {
        if (RequestString("id") != "")
        {
            XmlNode node = null;
            XmlDocument document = new XmlDocument();
            document.Load(Server.MapPath("~/Config/ServerList.xml"));
            XmlNode documentElement = document.DocumentElement;
            XmlNodeList childNodes = documentElement.ChildNodes;
            // Stored ids are trimmed before comparison, so an attribute value of ' 3 ' matches id
            // 3; as in Button1_Click, a later match replaces node.
            for (int i = 0; i < childNodes[0].ChildNodes.Count; i++)
            {
                if (childNodes[0].ChildNodes[i].Attributes["id"].Value.Trim() == RequestString("id"))
                {
                    node = childNodes[0].ChildNodes[i];
                    try
                    {
                        if (childNodes[0].ChildNodes[i].Attributes["id"] == null)
                        {
                            this.txt_ID.Text = PageExtend.GetMaxIDofServer().ToString();
                        }
                        else
                        {
                            this.txt_ID.Text = childNodes[0].ChildNodes[i].Attributes["id"].Value;
                        }
                    }
                    catch (Exception)
                    {
                        this.txt_ID.Text = PageExtend.GetMaxIDofServer().ToString();
                    }
                }
            }
            // These reads run after the loop on whichever node matched last; the ServerType value
            // has to be one of the items bound to ddl_ServerType.
            this.txt_ServerName.Text = node.Attributes["ServerName"].Value;
            this.txt_Address.Text = node.Attributes["ServerURL"].Value;
            this.ddl_ServerType.SelectedValue = node.Attributes["ServerType"].Value;
        }
        else
        {
            // With no id, node stays null, so the attribute read throws and the catch block fills
            // txt_ID with the result of PageExtend.GetMaxIDofServer; the other fields start empty.
            XmlNode node = null;
            XmlDocument document = new XmlDocument();
            document.Load(Server.MapPath("~/Config/ServerList.xml"));
            try
            {
                if (node.Attributes["id"].Value == null)
                {
                    this.txt_ID.Text = PageExtend.GetMaxIDofServer().ToString();
                }
            }
            catch (Exception)
            {
                this.txt_ID.Text = PageExtend.GetMaxIDofServer().ToString();
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // ddl_ServerType is bound before LoadItem because LoadItem selects the stored ServerType
        // in that list; on postback neither runs, so the user's typed values are kept.
        if (!IsPostBack)
        {
            BindDropDownList(this.ddl_ServerType, "SERVER_PROVIDER_TYPE");
            this.LoadItem();
        }
    }
}
