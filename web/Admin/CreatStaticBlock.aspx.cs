/*
 * Builds a static block from hand-picked software records. The user searches Ws_Software by name
 * into ListBox1, moves records into ListBox2 with the four move buttons, ticks columns and
 * previews a template as on the dynamic block page. Save renders the template once for each record
 * in ListBox2, stores the template, the rendered HTML and the id list as a Ws_blockSet with
 * isStatic 1, writes it to the block's XML file under ~/Config and caches the HTML under
 * Css_Total_ plus the block name.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using ValtaLor.Business;
using ValtaLor.Data.Provider;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Model;
using ValtaLor.Provider.Text;

public partial class Admin_CreatStaticBlock : AdminExtend
{
    /// <summary>
    /// One helper per page instance, used only by the name search.
    /// </summary>
    private SqlHelper sqlhelper = new SqlHelper(SqlExt.ConnStr);

    protected void btn_add_Click(object sender, EventArgs e)
    {
        if (this.ListBox1.Items.Count > 0)
        {
            // Removing an item shifts the following items down by one, so i is stepped back to
            // examine the item that moved into slot i; with A and B both selected, A is moved at
            // index 0, B slides to 0 and is moved on the next pass.
            for (int i = 0; i < this.ListBox1.Items.Count; i++)
            {
                if (this.ListBox1.Items[i].Selected)
                {
                    this.ListBox2.Items.Add(this.ListBox1.Items[i]);
                    this.ListBox1.Items.Remove(this.ListBox1.Items[i]);
                    i--;
                }
            }
        }
    }

    protected void btn_addall_Click(object sender, EventArgs e)
    {
        if (this.ListBox1.Items.Count > 0)
        {
            for (int i = 0; i < this.ListBox1.Items.Count; i++)
            {
                // Every item is copied first and ListBox1 is cleared afterwards, so no index
                // shifts happen during the loop.
                this.ListBox2.Items.Add(this.ListBox1.Items[i]);
            }
            this.ListBox1.Items.Clear();
        }
    }

    protected void btn_canel_Click(object sender, EventArgs e)
    {
        if (this.ListBox2.Items.Count > 0)
        {
            // Uses the same step-back on i as btn_add_Click, moving selected items back into
            // ListBox1.
            for (int i = 0; i < this.ListBox2.Items.Count; i++)
            {
                if (this.ListBox2.Items[i].Selected)
                {
                    this.ListBox1.Items.Add(this.ListBox2.Items[i]);
                    this.ListBox2.Items.Remove(this.ListBox2.Items[i]);
                    i--;
                }
            }
        }
    }

    protected void btn_canelall_Click(object sender, EventArgs e)
    {
        // Clearing drops the chosen items rather than returning them to ListBox1; a new search
        // refills that list.
        if (this.ListBox2.Items.Count > 0)
        {
            this.ListBox2.Items.Clear();
        }
    }

    protected void btn_Preview_Click(object sender, EventArgs e)
    {
        string columnNames = "";
        int count = this.Ckl_cname.Items.Count;
        for (int i = 0; i < count; i++)
        {
            if (this.Ckl_cname.Items[i].Selected)
            {
                columnNames = columnNames + this.Ckl_cname.Items[i].Value + ",";
            }
        }
        if (columnNames != "")
        {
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
                // The preview is fixed to the Ws_Software table, unlike the dynamic block page.
                builder.Append("{$" + new StaticPage().GetValue(columnArray[j], "Ws_Software") + "}");
            }
            builder.Append("</li>\n");
            builder.Append("[网页扩展名]\n");
            builder.Append("{$endfor}\n");
            builder.Append("</ul>");
            builder.Append("</div>");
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
        else if (this.ListBox2.Items.Count <= 0)
        {
            Js.Alert("数据不能为空！");
        }
        else if (this.txt_blockName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            Js.Alert("块名称包含非法字符！");
        }
        else if (this.txt_css.Text.IndexOf("{$for}") >= 0 && this.txt_css.Text.IndexOf("{$endfor}") > 0 && this.txt_css.Text.IndexOf("[网页扩展名]") > 0)
        {
            // Column order must match the numeric row indexes assigned in the loop below;
            // placeholders later reach these columns through whatever StaticPage.translete returns
            // for each name.
            DataTable table = new DataTable();
            table.Columns.Add("id");
            table.Columns.Add("softName");
            table.Columns.Add("softClass");
            table.Columns.Add("softClassName");
            table.Columns.Add("addTime");
            table.Columns.Add("adderID");
            table.Columns.Add("adderLoginName");
            table.Columns.Add("softLanguage");
            table.Columns.Add("fileType");
            table.Columns.Add("rightType");
            table.Columns.Add("runTimeEnvironment");
            table.Columns.Add("needPointCount");
            table.Columns.Add("remark");
            table.Columns.Add("staticPageURL");
            table.Columns.Add("firstChar");
            table.Columns.Add("softImage");
            table.Columns.Add("officialWebsite");
            table.Columns.Add("downCount");
            table.Columns.Add("replyCount");
            table.Columns.Add("fileSize");
            table.Columns.Add("isAudit");
            table.Columns.Add("softwareURL");
            table.Columns.Add("softwareURLids");
            for (int i = 0; i < this.ListBox2.Items.Count; i++)
            {
                int id = Convert.ToInt32(this.ListBox2.Items[i].Value);
                // Each record is read again by id, so the rows hold database values as of the
                // save, not as of the search.
                Ws_Software software = Ws_SoftwareView.Ws_Software_Select(id);
                DataRow row = table.NewRow();
                row[0] = id.ToString();
                row[1] = software.softName;
                row[2] = software.softClass;
                row[3] = software.softClassName;
                row[4] = software.addTime;
                row[5] = software.adderID;
                row[6] = software.adderLoginName;
                row[7] = software.softLanguage;
                row[8] = software.fileType;
                row[9] = software.rightType;
                row[10] = software.runTimeEnvironment;
                row[11] = software.needPointCount;
                row[12] = software.remark;
                row[13] = software.staticPageURL;
                row[14] = software.firstChar;
                row[15] = software.softImage;
                row[16] = software.officialWebsite;
                row[17] = software.downCount;
                row[18] = software.replyCount;
                row[19] = software.fileSize;
                row[20] = software.isAudit;
                row[21] = software.softwareURL;
                row[22] = software.softwareURLids;
                table.Rows.Add(row);
            }
            // loopTemplate is the text that Strings.CollectIntercept finds between the {$for} and
            // {$endfor} markers, and strList holds the placeholder names StaticPage.GetStrList
            // returns for it.
            string loopTemplate = Strings.CollectIntercept(this.txt_css.Text, "{$for}", "{$endfor}");
            IList strList = new StaticPage().GetStrList(loopTemplate);
            int count = strList.Count;
            StringBuilder builder = new StringBuilder();
            // Text before the last {$for} is copied once as the head, and the tail further down is
            // everything after the last {$endfor}, where 9 is that marker's length; for
            // A{$for}X{$endfor}B the head is A and the tail is B.
            string headStr = this.txt_css.Text.Substring(0, this.txt_css.Text.LastIndexOf("{$for}"));
            builder.Append(headStr);
            StringBuilder idBuilder = new StringBuilder();
            int rowCount = table.Rows.Count;
            string itemHtml = "";
            for (int j = 0; j < rowCount; j++)
            {
                // Each record adds its id and a comma to the id list, and each {$name} placeholder
                // in a fresh copy of the loop template is replaced by that record's column value;
                // rendered items are separated by newlines.
                idBuilder.Append(table.Rows[j][0] + ",");
                itemHtml = loopTemplate;
                for (int k = 0; k < count; k++)
                {
                    itemHtml = itemHtml.Replace("{$" + strList[k].ToString() + "}", table.Rows[j][new StaticPage().translete(strList[k].ToString(), "Ws_Software")].ToString());
                }
                builder.Append(itemHtml + "\n");
            }
            string sortItem = idBuilder.ToString();
            // Removes the final comma, so records 5 and 12 give 5,12, which is stored as sortItem.
            sortItem = sortItem.Substring(0, sortItem.Length - 1);
            string tailStr = this.txt_css.Text.Substring(this.txt_css.Text.LastIndexOf("{$endfor}") + 9, this.txt_css.Text.Length - this.txt_css.Text.LastIndexOf("{$endfor}") - 9);
            builder.Append(tailStr);
            Ws_blockSet blockSet = new Ws_blockSet();
            blockSet.isStatic = 1;
            // For static blocks m_where keeps the raw template and cssClass the finished HTML, so
            // these fields carry different content than on the dynamic block page.
            blockSet.m_where = this.txt_css.Text;
            blockSet.cssClass = builder.ToString();
            blockSet.blockName = this.txt_blockName.Text;
            blockSet.tableName = "Ws_Software";
            blockSet.columnNames = this.lab_ziduan.Text;
            blockSet.sortItem = sortItem;
            Ws_blockSetView.Ws_blockSet_Insert(blockSet);
            XmlSerializer serializer = new XmlSerializer(typeof(Ws_blockSet));
            Stream stream = new FileStream(HttpContext.Current.Server.MapPath("~/Config/Cache_" + this.txt_blockName.Text + ".xml"), FileMode.Create, FileAccess.Write);
            serializer.Serialize(stream, blockSet);
            stream.Close();
            stream.Dispose();
            // The rendered HTML itself is cached under Css_Total_ plus the block name, with the
            // same XML file path passed along.
            ValtaLor.Provider.Cache.SetCache("Css_Total_" + this.txt_blockName.Text, builder.ToString(), "~/Config/Cache_" + this.txt_blockName.Text + ".xml");
            Js.AlertAndChangUrl("保存成功！", "Admin_StaticBlock_List.aspx");
        }
        else
        {
            Js.Alert("预览输入框中缺少{$for}或者{$endfor}标签");
        }
    }

    protected void btn_search_Click(object sender, EventArgs e)
    {
        // Single quotes in the keyword are doubled so it stays inside the SQL string literal, and
        // the LIKE pattern matches it anywhere in softName. Rebinding replaces ListBox1's items,
        // so records already moved to ListBox2 can show up in both lists.
        this.ListBox1.DataSource = this.sqlhelper.ExecuteDataSet(CommandType.Text, "select softName,id from Ws_Software where softName like'%" + this.txt_keywords.Text.Replace("'", "''") + "%'");
        this.ListBox1.DataTextField = "softName";
        this.ListBox1.DataValueField = "id";
        this.ListBox1.DataBind();
        this.btn_search.Text = "继续搜索";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Columns always come from Ws_Software, the only table this page renders.
            this.Ckl_cname.DataSource = ColumnInfoView.GetAllcolumnBytname("Ws_Software");
            this.Ckl_cname.DataTextField = "description";
            this.Ckl_cname.DataValueField = "cname";
            this.Ckl_cname.DataBind();
        }
    }
}
