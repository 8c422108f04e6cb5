/*
 * Admin page that builds a static HTML block from a hand-picked, ordered list of Ws_Software
 * records. On first load with an id it restores the block name, template, checked field list and
 * chosen records; the search and move buttons shuttle records between ListBox1 (search results)
 * and ListBox2 (chosen). Preview writes a template skeleton from the checked fields into txt_css
 * and records the field list in lab_ziduan, which Save requires. Save repeats the
 * {$for}...{$endfor} part of the template once per chosen record, stores template, rendered HTML
 * and id order through Ws_blockSet_Update, and writes an XML cache file plus a cache entry keyed
 * by block name.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using ValtaLor.Data.Provider;
using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Down;
using ValtaLor.Web.UI.Controls;
using ValtaLor.Provider.Text;

public partial class Admin_Admin_StaticBlock_Edit : AdminExtend
{
    /// <summary>
    /// Used only by the search button.
    /// </summary>
    SqlHelper sqlhelper = new SqlHelper(SqlExt.ConnStr);
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            int id = this.RequestInt("id");


            // The field checklist is bound only on this branch, i.e. when an existing block id is
            // given.
            if (id > 0)
            {
                Ws_blockSet mod = Ws_blockSetView.Ws_blockSet_Select(id);
                this.txt_blockName.Text = mod.blockName;
                this.txt_css.Text = mod.m_where;

                // columnNames is the comma list that Preview put in lab_ziduan; each matching
                // checkbox value is re-checked.
                string[] itemList = mod.columnNames.Split(',');
                this.lab_ziduan.Text = mod.columnNames;
                Ckl_cname.DataSource = ColumnInfoView.GetAllcolumnBytname("Ws_Software");
                Ckl_cname.DataTextField = "description";
                Ckl_cname.DataValueField = "cname";
                Ckl_cname.DataBind();
                // 加载
                for (int k = 0; k < Ckl_cname.Items.Count; k++)
                {
                    for (int l = 0; l < itemList.Length; l++)
                    {
                        if (itemList[l] == Ckl_cname.Items[k].Value)
                        {
                            Ckl_cname.Items[k].Selected = true;
                        }

                    }
                }


                // sortItem holds the chosen record ids in display order, e.g. "12,7,30"; they
                // refill ListBox2 in that order.
                string[] softIds = mod.sortItem.Split(',');
                if (softIds.Length > 0)
                {
                    for (int j = 0; j < softIds.Length; j++)
                    {
                        // A bad id or a failed lookup skips only that entry, so the rest of the
                        // list still loads.
                        try
                        {
                            if (softIds[j] != "")
                            {
                                int itemid = Convert.ToInt32(softIds[j]);
                                Ws_Software sf = Ws_SoftwareView.Ws_Software_Select(itemid);
                                ListItem item = new ListItem();
                                item.Text = sf.softName;
                                item.Value = sf.id.ToString();
                                ListBox2.Items.Add(item);

                            }
                        }
                        catch (Exception e2)
                        {
                        }
                    }

                }

            }
        }
    }
    protected void btn_Preview_Click(object sender, EventArgs e)
    {
        string list = "";
        int count = Ckl_cname.Items.Count;
        int m;
        for (m = 0; m < count; m++)
        {
            // Checked field values are joined with a trailing comma, e.g. softName,addTime, and
            // the final comma is cut off below.
            if (Ckl_cname.Items[m].Selected)
            {
                list = list + Ckl_cname.Items[m].Value + ",";
            }
        }
        if (list != "")
        {
            list = list.Substring(0, list.Length - 1);
            // Save checks this label, so Preview must run at least once before saving.
            this.lab_ziduan.Text = list;
            StringBuilder str = new StringBuilder();
            string[] itemstr = list.Split(',');
            str.Append("<div class=\"\">\n");
            str.Append("<h2></h2>\n");
            str.Append("<ul id=\"\" class=\"\">\n");
            // The skeleton contains the markers Save looks for: {$for}, {$endfor} and the [网页扩展名]
            // tag, with one {$...} placeholder per field between them.
            str.Append("{$for}\n");
            int count2 = itemstr.Length;
            str.Append("<li>");
            for (int j = 0; j < count2; j++)
            {

                str.Append("{$" + new StaticPage().GetValue(itemstr[j], "Ws_Software") + "}");

            }
            str.Append("</li>\n");
            str.Append("[网页扩展名]\n");
            str.Append("{$endfor}\n");
            str.Append("</ul>");
            str.Append("</div>");
            this.txt_css.Text = str.ToString();
        }
        else
        {
            Js.Alert("请先选择字段！");
        }

    }
    protected void btn_search_Click(object sender, EventArgs e)
    {

        // Single quotes in the keyword are doubled so they stay inside the SQL string literal; the
        // match is a substring LIKE on softName.
        this.ListBox1.DataSource = sqlhelper.ExecuteDataSet(CommandType.Text, "select softName,id from Ws_Software where softName like'%" + this.txt_keywords.Text.Replace("'", "''") + "%'");
        this.ListBox1.DataTextField = "softName";
        this.ListBox1.DataValueField = "id";
        this.ListBox1.DataBind();

        // The search button's caption changes after the first search.
        this.btn_search.Text = "继续搜索";
    }
    protected void btn_add_Click(object sender, EventArgs e)
    {
        if (ListBox1.Items.Count > 0)
        {
            for (int i = 0; i < ListBox1.Items.Count; i++)
            {
                if (ListBox1.Items[i].Selected)
                {
                    ListBox2.Items.Add(ListBox1.Items[i]);
                    // Removing shifts later items down one place, so i-- makes the next pass look
                    // at the same index again; e.g. with A, B selected at 0 and 1, removing A
                    // moves B to 0 and it is still checked.
                    ListBox1.Items.Remove(ListBox1.Items[i]);
                    i--;
                }
            }
        }
    }
    protected void btn_addall_Click(object sender, EventArgs e)
    {
        if (ListBox1.Items.Count > 0)
        {
            for (int i = 0; i < ListBox1.Items.Count; i++)
            {
                ListBox2.Items.Add(ListBox1.Items[i]);
            }
            // Items are copied first and the source list is cleared afterwards, so the loop bound
            // stays stable.
            ListBox1.Items.Clear();
        }
    }
    protected void btn_canel_Click(object sender, EventArgs e)
    {
        if (ListBox2.Items.Count > 0)
        {
            for (int i = 0; i < ListBox2.Items.Count; i++)
            {
                if (ListBox2.Items[i].Selected)
                {
                    ListBox1.Items.Add(ListBox2.Items[i]);
                    ListBox2.Items.Remove(ListBox2.Items[i]);
                    i--;
                }
            }
        }
    }
    protected void btn_canelall_Click(object sender, EventArgs e)
    {
        if (ListBox2.Items.Count > 0)
        {
            // Clearing ListBox2 does not put its items back into ListBox1.
            ListBox2.Items.Clear();
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (this.lab_ziduan.Text == "")
        {
            Js.Alert("你没有选择字段或者没有预览！");
            return;
        }
        if (ListBox2.Items.Count > 0)
        {
            // The template must contain {$for}, {$endfor} and [网页扩展名]; {$for} may be at position
            // 0, the other two may not.
            if (this.txt_css.Text.IndexOf("{$for}") >= 0 && this.txt_css.Text.IndexOf("{$endfor}") > 0 && this.txt_css.Text.IndexOf("[网页扩展名]") > 0)
            {
                int blockId = this.RequestInt("id");
                if (blockId > 0)
                {
                    // The block name becomes part of a file name, so the resolved path is checked
                    // to still lie inside ~/Config/ before anything is written.
                    string cachePath = HttpContext.Current.Server.MapPath("~/Config/Cache_" + this.txt_blockName.Text + ".xml");
                    if (!IsInsideFolder(cachePath, HttpContext.Current.Server.MapPath("~/Config/")))
                    {
                        Js.Alert("区块名称无效！");
                        return;
                    }
                    // Column order here matches the row[0]..row[22] assignments below, and column
                    // names are what the placeholders resolve to.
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
                    for (int i = 0; i < ListBox2.Items.Count; i++)
                    {

                        // ListBox2 order becomes both the rendered row order and the stored
                        // sortItem order.
                        int softId = Convert.ToInt32(ListBox2.Items[i].Value);

                        Ws_Software sf = Ws_SoftwareView.Ws_Software_Select(softId);
                        DataRow row = table.NewRow();
                        row[0] = softId;
                        row[1] = sf.softName;
                        row[2] = sf.softClass;
                        row[3] = sf.softClassName;
                        row[4] = sf.addTime;
                        row[5] = sf.adderID;
                        row[6] = sf.adderLoginName;
                        row[7] = sf.softLanguage;
                        row[8] = sf.fileType;
                        row[9] = sf.rightType;
                        row[10] = sf.runTimeEnvironment;
                        row[11] = sf.needPointCount;
                        row[12] = sf.remark;
                        row[13] = sf.staticPageURL;
                        row[14] = sf.firstChar;
                        row[15] = sf.softImage;
                        row[16] = sf.officialWebsite;
                        row[17] = sf.downCount;
                        row[18] = sf.replyCount;
                        row[19] = sf.fileSize;
                        row[20] = sf.isAudit;
                        row[21] = sf.softwareURL;
                        row[22] = sf.softwareURLids;
                        table.Rows.Add(row);
                    }


                    //匹配getstring截取出来的数组
                    string str = Strings.CollectIntercept(this.txt_css.Text, "{$for}", "{$endfor}");

                    // The segment between {$for} and {$endfor} serves as the per-record template;
                    // GetStrList yields the placeholder names found in it.
                    IList liststr = new StaticPage().GetStrList(str);
                    //将匹配的数组转换成数据长度
                    int count1 = liststr.Count;

                    StringBuilder result = new StringBuilder();
                    //保存{$for}标签左侧字符串
                    string overStr = this.txt_css.Text.Substring(0, this.txt_css.Text.LastIndexOf("{$for}"));
                    result.Append(overStr);

                    StringBuilder idBuilder = new StringBuilder();
                    int count = table.Rows.Count;
                    string strAppend = "";
                    for (int i = 0; i < count; i++)
                    {
                        idBuilder.Append(table.Rows[i][0] + ",");
                        strAppend = str;
                        for (int j = 0; j < count1; j++)
                        {

                            // Each {$name} placeholder is replaced with the value in the table
                            // column that StaticPage.translete maps it to, one rendered copy per
                            // record.
                            strAppend = strAppend.Replace("{$" + liststr[j].ToString() + "}", table.Rows[i][new StaticPage().translete(liststr[j].ToString(), "Ws_Software")].ToString());
                        }
                        result.Append(strAppend + "\n");
                    }
                    string sortItem = idBuilder.ToString();
                    // ListBox2 is non-empty here, so the id list ends in one comma that is
                    // dropped, e.g. "12,7," becomes "12,7".
                    sortItem = sortItem.Substring(0, sortItem.Length - 1);


                    // 9 is the length of "{$endfor}", so this keeps only the text after the last
                    // end marker.
                    string overStr1 = this.txt_css.Text.Substring(this.txt_css.Text.LastIndexOf("{$endfor}") + 9, this.txt_css.Text.Length - this.txt_css.Text.LastIndexOf("{$endfor}") - 9);
                    result.Append(overStr1);


                    Ws_blockSet setmod = new Ws_blockSet();
                    setmod.id = blockId;
                    // m_where keeps the raw template so it can be edited again, while cssClass
                    // holds the rendered HTML.
                    setmod.m_where = this.txt_css.Text;
                    setmod.cssClass = result.ToString();
                    setmod.blockName = this.txt_blockName.Text;
                    setmod.tableName = "Ws_Software";
                    setmod.columnNames = this.lab_ziduan.Text;
                    setmod.sortItem = sortItem;
                    setmod.isStatic = 1;
                    Ws_blockSetView.Ws_blockSet_Update(setmod);



                    XmlSerializer serializer = new XmlSerializer(typeof(Ws_blockSet));
                    // FileMode.Create overwrites any earlier cache file for this block name.
                    System.IO.Stream stream = new FileStream(cachePath, FileMode.Create, FileAccess.Write);
                    serializer.Serialize(stream, setmod);
                    stream.Close();
                    stream.Dispose();
                    // The rendered HTML is cached under Css_Total_ plus the block name, with the
                    // cache file's path passed alongside.
                    ValtaLor.Provider.Cache.SetCache("Css_Total_" + this.txt_blockName.Text, result.ToString(), "~/Config/Cache_" + this.txt_blockName.Text + ".xml");



                    Js.AlertAndChangUrl("保存成功！", "Admin_StaticBlock_List.aspx");
                }
                else
                {
                    Js.Alert("预览输入框中缺少{$for}或者{$endfor}标签或者[网页扩展名]标签");
                }
            }
            else
            {
                Js.Alert("数据不能为空！");
            }

        }
    }

    /// <summary>
    /// Resolves both paths to full form, so ".." segments in the block name are collapsed before
    /// comparing.
    /// </summary>
    private static bool IsInsideFolder(string path, string folder)
    {
        string root = Path.GetFullPath(folder);
        // The trailing separator stops a sibling such as Config2 from matching Config; the
        // comparison ignores case.
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
}
