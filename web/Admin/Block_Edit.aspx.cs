/*
 * Edits a stored content block: its source table, chosen columns, sort, filter, item count, cache
 * timeout and output template. On the first load with a positive id, the page binds the table and
 * column lists, copies the stored values into the fields and checks the columns named in the
 * comma-separated columnNames. Preview builds a template skeleton from the checked columns and
 * records their names in lab_ziduan, which Save requires to be non-empty. Save checks the template
 * markers, updates the record, serializes it to an XML file under ~/Config named after the block,
 * puts it in the cache with that path and clears a related cache entry.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml.Serialization;
using ValtaLor.Model;
using ValtaLor.DAL;
public partial class Admin_Block_Edit : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && RequestInt("id") > 0)
        {
            TableInfoView.BindTableName(ddl_tbname);
            // This binds the sort list for whichever table is selected by default, before the
            // stored table is chosen.
            ColumnInfoView.BindColumnName(ddl_sort, ddl_tbname.SelectedValue);
            if (RequestInt("id") > 0)
            {
                Ws_blockSet blockset = Ws_blockSetView.Ws_blockSet_Select(RequestInt("id"));
                this.txt_blockName.Text = blockset.blockName;
                this.ddl_tbname.SelectedValue = blockset.tableName;
                // sortItem is stored as "column,direction", so "id,desc" gives "id" and "desc"; a
                // value without a comma makes sortItem[1] throw.
                string[] sortItem = blockset.sortItem.Split(',');
                this.ddl_sort.SelectedValue = sortItem[0];
                this.ddl_desc.SelectedValue = sortItem[1];
                this.txt_where.Text = blockset.m_where;
                this.txt_TimeOut.Text = blockset.cacheTimeOut.ToString();
                this.txt_count.Text = blockset.itemCount.ToString();
                this.txt_css.Text = blockset.cssClass;
                ColumnInfoView.BindColumnName(ddl_sort, ddl_tbname.SelectedValue);
                string[] columnNames = blockset.columnNames.Split(',');
                // Filling the label here lets Save pass its non-empty check without a Preview,
                // because the label keeps its text across the postback.
                this.lab_ziduan.Text = blockset.columnNames;
                this.Ckl_Cname.DataSource = ColumnInfoView.GetAllcolumnBytname(ddl_tbname.SelectedValue);
                this.Ckl_Cname.DataTextField = "description";
                this.Ckl_Cname.DataValueField = "cname";
                this.Ckl_Cname.DataBind();
                // Marks each checklist item whose value equals any stored column name; stored
                // names that are absent from the table's column list match nothing.
                for (int i = 0; i < Ckl_Cname.Items.Count; i++)
                {
                    for (int j = 0; j < columnNames.Length; j++)
                    {
                        if (columnNames[j] == Ckl_Cname.Items[i].Value)
                        {
                            Ckl_Cname.Items[i].Selected = true;
                        }
                    }
                }
            }
        }
    }
    protected void btn_Preview_Click(object sender, EventArgs e)
    {
        string columnbytname = "";
        int count = Ckl_Cname.Items.Count;
        for (int i = 0; i < count; i++)
        {
            if (Ckl_Cname.Items[i].Selected)
            {
                columnbytname = columnbytname + Ckl_Cname.Items[i].Value + ",";
            }
        }
        if (columnbytname != "")
        {
            // Drops the trailing comma, so checking "title" and "addTime" turns "title,addTime,"
            // into "title,addTime".
            columnbytname = columnbytname.Substring(0, columnbytname.Length - 1);
            lab_ziduan.Text = columnbytname;
            StringBuilder strCss = new StringBuilder();
            string[] strName = columnbytname.Split(',');
            // The skeleton has a wrapper div, a heading and a ul. Between {$for} and {$endfor} it
            // places one li holding a {$...} placeholder per column, followed by the bracketed
            // marker line.
            strCss.Append("<div class=\"\">\n<h2></h2>\n<ul id=\"\" class=\"\">\n");
            strCss.Append("{$for}\n");
            int count1 = strName.Length;
            strCss.Append("<li>");
            for (int j = 0; j < count1; j++)
            {
                // The placeholder text comes from StaticPage.GetValue for the column name and the
                // selected table, not from the raw column name.
                strCss.Append("{$" + new ValtaLor.Business.StaticPage().GetValue(strName[j], ddl_tbname.SelectedValue) + "}");
            }
            strCss.Append("</li>\n");
            strCss.Append("[网页扩展名]\n");
            strCss.Append("{$endfor}\n");
            strCss.Append("</ul>\n");
            strCss.Append("</div>\n");
            this.txt_css.Text = strCss.ToString();
        }
        else
        {
            ValtaLor.Provider.Text.Js.Alert("请先选择字段！");
            return;
        }

    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (lab_ziduan.Text == "")
        {
            ValtaLor.Provider.Text.Js.Alert("您没有选择字段或者没有预览！");
            return;
        }
        else
        {
            // {$for} may start at index 0, but {$endfor} and the bracketed marker must appear
            // after position 0 for the save to proceed.
            if (txt_css.Text.IndexOf("{$for}") >= 0 && txt_css.Text.IndexOf("{$endfor}") > 0 && txt_css.Text.IndexOf("[网页扩展名]") > 0)
            {
                int id = RequestInt("id");
                // When id is 0 or less, nothing is saved and no message is shown.
                if (id > 0)
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Ws_blockSet));
                    Ws_blockSet model = new Ws_blockSet();
                    model.id = id;
                    // Every save resets isStatic to 0, whatever the stored value was.
                    model.isStatic = 0;
                    model.blockName = TrimStr(txt_blockName.Text);
                    model.columnNames = lab_ziduan.Text;
                    model.cssClass = txt_css.Text;
                    // Convert.ToInt32 throws a FormatException on empty or non-numeric count or
                    // timeout text.
                    model.itemCount = Convert.ToInt32(txt_count.Text);
                    model.sortItem = ddl_sort.SelectedValue + "," + ddl_desc.SelectedValue;
                    model.m_where = txt_where.Text;
                    model.tableName = ddl_tbname.SelectedValue;
                    model.cacheTimeOut = Convert.ToInt32(txt_TimeOut.Text);
                    Ws_blockSetView.Ws_blockSet_Update(model);
                    // FileMode.Create overwrites any existing file. The file name uses the
                    // untrimmed block name, while the model stores the TrimStr result.
                    Stream stm = new FileStream(Context.Server.MapPath("~/Config/Cache_" + this.txt_blockName.Text + ".xml"), FileMode.Create, FileAccess.Write);
                    ser.Serialize(stm, model);
                    stm.Close();
                    stm.Dispose();
                    // The cache key and the file path are built from the same block name text as
                    // the file written above, and the path is passed in with the model.
                    ValtaLor.Provider.Cache.SetCache("Cache_" + this.txt_blockName.Text, model, "~/Config/Cache_" + this.txt_blockName.Text + ".xml");
                    ValtaLor.Provider.Cache.Clear("Css_Total_" + this.txt_blockName.Text);
                    ValtaLor.Provider.Text.Js.AlertAndChangUrl("保存成功！", "Admin_BlockList.aspx");
                }
            }
            else
            {
                ValtaLor.Provider.Text.Js.Alert("预览输入框中缺少{$for}或者{$endfor}标签或者[网页扩展名]标签");
            }
        }
    }
    protected void ddl_tbname_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebinding the checklist for the newly selected table discards the earlier check marks,
        // and the sort list is rebound to the new table's columns.
        Ckl_Cname.DataSource = ColumnInfoView.GetAllcolumnBytname(ddl_tbname.SelectedValue);
        Ckl_Cname.DataTextField = "description";
        Ckl_Cname.DataValueField = "cname";
        Ckl_Cname.DataBind();
        ColumnInfoView.BindColumnName(ddl_sort, ddl_tbname.SelectedValue);
    }
}
