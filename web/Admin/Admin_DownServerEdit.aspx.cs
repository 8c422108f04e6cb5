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
        if (base.RequestString("id") != "")
        {
            XmlDocument document = new XmlDocument();
            document.Load(base.Server.MapPath("~/Config/ServerList.xml"));
            XmlNode documentElement = document.DocumentElement;
            XmlNode node2 = null;
            XmlNodeList childNodes = documentElement.ChildNodes[0].ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i].Attributes["id"].Value.ToString() == base.RequestString("id"))
                {
                    node2 = childNodes[i];
                }
            }
            node2.RemoveAll();
            XmlNode node3 = document.CreateNode(XmlNodeType.Attribute, "selected", null);
            node3.Value = "0";
            node2.Attributes.SetNamedItem(node3);
            XmlNode node4 = document.CreateNode(XmlNodeType.Attribute, "id", null);
            node4.Value = this.txt_ID.Text;
            node2.Attributes.SetNamedItem(node4);
            XmlNode node5 = document.CreateNode(XmlNodeType.Attribute, "ServerName", null);
            node5.Value = this.txt_ServerName.Text;
            node2.Attributes.SetNamedItem(node5);
            XmlNode node6 = document.CreateNode(XmlNodeType.Attribute, "ServerURL", null);
            node6.Value = this.txt_Address.Text;
            node2.Attributes.SetNamedItem(node6);
            XmlNode node7 = document.CreateNode(XmlNodeType.Attribute, "ServerType", null);
            node7.Value = this.ddl_ServerType.SelectedValue;
            node2.Attributes.SetNamedItem(node7);
            document.Save(base.Server.MapPath("~/Config/ServerList.xml"));
            base.RegScript("location.href='Admin_DownServerList.aspx';");
        }
        else
        {
            XmlDocument document2 = new XmlDocument();
            document2.Load(base.Server.MapPath("~/Config/ServerList.xml"));
            XmlNode node8 = document2.DocumentElement;
            XmlNode node9 = document2.CreateElement("Item");
            XmlNode node10 = document2.CreateNode(XmlNodeType.Attribute, "selected", null);
            node10.Value = "0";
            node9.Attributes.SetNamedItem(node10);
            XmlNode node11 = document2.CreateNode(XmlNodeType.Attribute, "id", null);
            node11.Value = this.txt_ID.Text;
            node9.Attributes.SetNamedItem(node11);
            XmlNode node12 = document2.CreateNode(XmlNodeType.Attribute, "ServerName", null);
            node12.Value = this.txt_ServerName.Text;
            node9.Attributes.SetNamedItem(node12);
            XmlNode node13 = document2.CreateNode(XmlNodeType.Attribute, "ServerURL", null);
            node13.Value = this.txt_Address.Text;
            node9.Attributes.SetNamedItem(node13);
            XmlNode node14 = document2.CreateNode(XmlNodeType.Attribute, "ServerType", null);
            node14.Value = this.ddl_ServerType.SelectedValue;
            node9.Attributes.SetNamedItem(node14);
            node8.ChildNodes[0].AppendChild(node9);
            document2.Save(base.Server.MapPath("~/Config/ServerList.xml"));
            base.RegScript("location.href='Admin_DownServerList.aspx';");
        }
    }

    protected void LoadItem()
    {
        if (base.RequestString("id") != "")
        {
            XmlNode node = null;
            XmlDocument document = new XmlDocument();
            document.Load(base.Server.MapPath("~/Config/ServerList.xml"));
            XmlNode documentElement = document.DocumentElement;
            XmlNodeList childNodes = documentElement.ChildNodes;
            for (int i = 0; i < childNodes[0].ChildNodes.Count; i++)
            {
                if (childNodes[0].ChildNodes[i].Attributes["id"].Value.ToString().Trim() == base.RequestString("id"))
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
                            this.txt_ID.Text = childNodes[0].ChildNodes[i].Attributes["id"].Value.ToString();
                        }
                    }
                    catch (Exception)
                    {
                        this.txt_ID.Text = PageExtend.GetMaxIDofServer().ToString();
                    }
                }
            }
            this.txt_ServerName.Text = node.Attributes["ServerName"].Value.ToString();
            this.txt_Address.Text = node.Attributes["ServerURL"].Value.ToString();
            this.ddl_ServerType.SelectedValue = node.Attributes["ServerType"].Value.ToString();
        }
        else
        {
            XmlNode node2 = null;
            XmlDocument document2 = new XmlDocument();
            document2.Load(base.Server.MapPath("~/Config/ServerList.xml"));
            try
            {
                if (node2.Attributes["id"].Value == null)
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
        if (!base.IsPostBack)
        {
            base.BindDropDownList(this.ddl_ServerType, "SERVER_PROVIDER_TYPE");
            this.LoadItem();
        }
    }
}
