/*
 * Shows and edits the download server list kept in Config/ServerList.xml. In that file, the first
 * child of the root element holds one node per server, with id, ServerName, ServerURL, ServerType
 * and selected attributes. BindTable turns each node into a table row with a radio button, a Del
 * link removes nodes by ServerName, and the save button marks the chosen server as selected 1 and
 * all others as 0. Each handler loads, changes and saves the file on its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

public partial class Admin_Admin_DownServerList : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (RequestString("action") == "Del")
        {
            DelItem();
        }
        if (!this.Page.IsPostBack)
        {
            BindTable();
        }
    }
    /// <summary>
    /// 绑定服务器下载表
    /// </summary>
    protected void BindTable()
    {
        XmlDocument doc = new XmlDocument(); //初始化一个xml文档
        doc.Load(Server.MapPath("~/Config/ServerList.xml"));  //载入服务器下载路径xml文件
        XmlNode root = doc.DocumentElement; //得到根节点
        XmlNodeList nodes = root.ChildNodes; //获取根节点下的子节点
        // Only the children of nodes[0] are read, so servers must sit under the root's first
        // child.
        for (int i = 0; i < nodes[0].ChildNodes.Count; i++)
        {
            XmlNode tempnode = nodes[0].ChildNodes[i]; //循环得到当前节点
            TableRow tr = new TableRow(); //初始化一个tablerow
            TableCell td1 = new TableCell(); //初始化一个tablecell
            TableCell td2 = new TableCell(); //初始化一个tablecell
            TableCell td3 = new TableCell(); //初始化一个tablecell
            TableCell td4 = new TableCell(); //初始化一个tablecell
            TableCell td5 = new TableCell(); //初始化一个tablecell
            TableCell td6 = new TableCell(); //初始化一个tablecell
            string selected = "";
            // A node with no selected attribute throws on access; the empty catch treats that as
            // not selected.
            try
            {
                if (tempnode.Attributes["selected"].Value == "1")
                {
                    selected = "checked";
                    
                }
            }
            catch (Exception)
            { }
            // All radios share the name mustCheck, so at most one id is posted, and Button1_Click
            // reads it back under that name.
            td1.Text = "<input type=\"radio\" name=\"mustCheck\" value=\"" + tempnode.Attributes["id"].Value + "\" " + selected + " />"; //当前tablecell的text值 当前tablecell控件对应的text 选择id值
            td2.Text = tempnode.Attributes["id"].Value;//当前tablecell的text值 当前node节点的属性ID
            td3.Text = tempnode.Attributes["ServerName"].Value;//当前tablecell的text值 当前node节点的属性ServerName
            td4.Text = tempnode.Attributes["ServerURL"].Value;//当前tablecell的text值 当前node节点的属性ServerURL
            // ServerType holds a code that is shown as its label from the SERVER_PROVIDER_TYPE
            // list.
            td5.Text = GetShowStringOfDropDownList(tempnode.Attributes["ServerType"].Value, "SERVER_PROVIDER_TYPE");//当前tablecell的text值 当前node节点的属性ServerType的对应值
            // The delete link identifies the server by ServerName rather than id, so every node
            // with that name is removed.
            td6.Text = "<a href=\"Admin_DownServerEdit.aspx?id=" + tempnode.Attributes["id"].Value + "\">修改</a> " +//url到编辑界面 当前节点的ID为参数
                "<a href=\"?action=Del&ServerName=" + tempnode.Attributes["ServerName"].Value + "\">删除</a>";// url到当前界面 action参数 删除所以传递参数 当前node节点的ServerName属性
            //各个Tablecell控件添加到tablerow中
            tr.Cells.Add(td1);
            tr.Cells.Add(td2);
            tr.Cells.Add(td3);
            tr.Cells.Add(td4);
            tr.Cells.Add(td5);
            tr.Cells.Add(td6);
            this.tb_ServerList.Rows.Add(tr); //各个不同的tablerow 得到的数据添加到服务器下载路径Table中
        }
    }
    /// <summary>
    /// 删除服务器下载路径中表 根据选择ServerName
    /// </summary>
    protected void DelItem()
    {
        if (RequestString("ServerName") != "")//必须的数据如果不为空
        {
            XmlDocument doc = new XmlDocument();//创建一个xml文档
            doc.Load(Server.MapPath("~/Config/ServerList.xml"));//载入ServerList的xml文件
            XmlNode root = doc.DocumentElement;//得到root根节点
            XmlNodeList nodes = root.ChildNodes;//根节点得到他的子节点
            for (int i = 0; i < nodes[0].ChildNodes.Count; i++)
            {
                if (nodes[0].ChildNodes[i].Attributes["ServerName"].Value == RequestString("ServerName"))//根据当前的node节点得到他的ServerName属性判断属于那条
                {
                    nodes[0].RemoveChild(nodes[0].ChildNodes[i]);//删除当前节点
                    // Removing a child shifts later siblings down one place, so i steps back to
                    // recheck the same index. With A,B,B and B matched, index 1 is removed twice
                    // in turn and both B nodes go.
                    i--;
                }
            }
            // The file is saved even when no node matched, leaving it unchanged.
            doc.Save(Server.MapPath("~/Config/ServerList.xml"));//执行完成保存
        }
    }
    /// <summary>
    /// 保存数据的时候执行
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string selectID = RequestString("mustCheck");//得到用户选择的服务器路径ID
        XmlDocument doc = new XmlDocument();//创建一个xml文档
        doc.Load(Server.MapPath("~/Config/ServerList.xml"));//载入文档路径为ServerList.xml
        XmlNode root = doc.DocumentElement;//得到xml根节点
        XmlNodeList nodes = root.ChildNodes[0].ChildNodes;//根据根节点得到他的子节点
        for (int i = 0; i < nodes.Count; i++) 
        {
            // If the posted id matches no node, every node ends with selected 0.
            if (nodes[i].Attributes["id"].Value == selectID) //循环节点找到选择的节点
            {
                // Unlike BindTable, this line needs every node to already have a selected
                // attribute.
                nodes[i].Attributes["selected"].Value = "1";//当前的节点ID转换成selected等于1
            }
            else
            {
                nodes[i].Attributes["selected"].Value = "0";//其他都为0
            }
        }
        doc.Save(Server.MapPath("~/Config/ServerList.xml"));//载入的文档进行保存
        BindTable();
        // The script reloads the list after the alert, so the rows bound just above are replaced
        // by a fresh load.
        RegScript("alert('保存成功！');location.href='Admin_DownServerList.aspx';");//执行客户端输出脚本
    }
}
