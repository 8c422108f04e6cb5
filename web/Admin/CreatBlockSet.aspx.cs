/*
 * Defines a dynamic content block over a chosen table. The user picks a table, ticks columns in
 * Ckl_Cname and presses Preview, which writes a template into txt_css and the column list into
 * lab_ziduan. Save then checks the template, stores a Ws_blockSet with isStatic 0, serializes it
 * to ~/Config/Cache_ plus the block name plus .xml, and updates the block's cache entries. Save
 * relies on Preview having run first, because lab_ziduan is only filled there.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Provider.Text;

public partial class Admin_CreatBlockSet : AdminExtend
{
    protected void btn_Preview_Click(object sender, EventArgs e)
    {
        string columnNames = "";
        int count = this.Ckl_Cname.Items.Count;
        for (int i = 0; i < count; i++)
        {
            if (this.Ckl_Cname.Items[i].Selected)
            {
                columnNames = columnNames + this.Ckl_Cname.Items[i].Value + ",";
            }
        }
        if (columnNames != "")
        {
            // Drops the trailing comma, so ticking softName and addTime gives softName,addTime.
            columnNames = columnNames.Substring(0, columnNames.Length - 1);
            this.lab_ziduan.Text = columnNames;
            StringBuilder builder = new StringBuilder();
            string[] columnArray = columnNames.Split(',');
            builder.Append("<div class=\"\">\n<h2></h2>\n<ul id=\"\" class=\"\">\n");
            builder.Append("{$for}\n");
            int length = columnArray.Length;
            builder.Append("<li>");
            for (int j = 0; j < length; j++)
            {
                // Each ticked column becomes a {$...} placeholder made from what
                // StaticPage.GetValue returns for that column and the selected table; all
                // placeholders share one li element that the {$for} and {$endfor} pair repeats.
                builder.Append("{$" + new StaticPage().GetValue(columnArray[j], this.ddl_tbname.SelectedValue) + "}");
            }
            builder.Append("</li>\n");
            builder.Append("[网页扩展名]\n");
            builder.Append("{$endfor}\n");
            builder.Append("</ul>\n");
            builder.Append("</div>\n");
            this.txt_css.Text = builder.ToString();
        }
        else
        {
            Js.Alert("请先选择字段！");
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (this.lab_ziduan.Text == "")
        {
            Js.Alert("您没有选择字段或者没有预览！");
        }
        else if (this.txt_blockName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            Js.Alert("块名称包含非法字符！");
        }
        else if (this.txt_css.Text.IndexOf("{$for}") >= 0 && this.txt_css.Text.IndexOf("{$endfor}") > 0 && this.txt_css.Text.IndexOf("[网页扩展名]") > 0)
        {
            Ws_blockSet blockSet = new Ws_blockSet();
            blockSet.isStatic = 0;
            blockSet.blockName = TrimStr(this.txt_blockName.Text);
            blockSet.columnNames = this.lab_ziduan.Text;
            blockSet.cssClass = this.txt_css.Text;
            // Item count or timeout text that is not a number makes Convert.ToInt32 throw here,
            // before anything is inserted or written.
            blockSet.itemCount = Convert.ToInt32(this.txt_count.Text);
            // Stored as the sort column and the direction joined by a comma.
            blockSet.sortItem = this.ddl_sort.SelectedValue + "," + this.ddl_desc.SelectedValue;
            blockSet.m_where = this.txt_where.Text;
            blockSet.tableName = this.ddl_tbname.SelectedValue;
            blockSet.cacheTimeOut = Convert.ToInt32(this.txt_TimeOut.Text);
            Ws_blockSetView.Ws_blockSet_Insert(blockSet);
            XmlSerializer serializer = new XmlSerializer(typeof(Ws_blockSet));
            Stream stream = new FileStream(HttpContext.Current.Server.MapPath("~/Config/Cache_" + this.txt_blockName.Text + ".xml"), FileMode.Create, FileAccess.Write);
            serializer.Serialize(stream, blockSet);
            stream.Close();
            stream.Dispose();
            // The block object is cached under Cache_ plus the name together with the XML file
            // path, and the Css_Total_ entry for the same name, which the static block page fills
            // with rendered HTML, is cleared.
            ValtaLor.Provider.Cache.SetCache("Cache_" + this.txt_blockName.Text, blockSet, "~/Config/Cache_" + this.txt_blockName.Text + ".xml");
            ValtaLor.Provider.Cache.Clear("Css_Total_" + this.txt_blockName.Text);
            Js.AlertAndChangUrl("保存成功！", "Admin_BlockList.aspx");
        }
        else
        {
            Js.Alert("预览输入框中缺少{$for}或者{$endfor}标签或者[网页扩展名]标签");
        }
    }

    protected void ddl_tbname_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the table rebinds both the column checklist and the sort column list so they
        // match the newly selected table.
        this.Ckl_Cname.DataSource = ColumnInfoView.GetAllcolumnBytname(this.ddl_tbname.SelectedValue);
        this.Ckl_Cname.DataTextField = "description";
        this.Ckl_Cname.DataValueField = "cname";
        this.Ckl_Cname.DataBind();
        ColumnInfoView.BindColumnName(this.ddl_sort, this.ddl_tbname.SelectedValue);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            TableInfoView.BindTableName(this.ddl_tbname);
            this.Ckl_Cname.DataSource = ColumnInfoView.GetAllcolumnBytname(this.ddl_tbname.SelectedValue);
            ColumnInfoView.BindColumnName(this.ddl_sort, this.ddl_tbname.SelectedValue);
            this.Ckl_Cname.DataTextField = "description";
            this.Ckl_Cname.DataValueField = "cname";
            this.Ckl_Cname.DataBind();
        }
    }
}
