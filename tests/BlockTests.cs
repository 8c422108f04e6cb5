/*
 * Creates page blocks through the admin pages and checks their Ws_blockSet rows, their
 * Config/Cache_NAME.xml files and the tags shown in the block lists. A dynamic block stores a
 * table, chosen columns, a sort and a count. A static block stores the chosen software ids in
 * sortItem and the rendered list in cssClass. Public output is checked by adding the block tag to
 * a template through WithTemplate. Each test deletes its block inside that check, so the empty
 * output is seen before the template is restored.
 */
using System.Text.RegularExpressions;

namespace ValtaLor.Tests;

/// <summary>
/// Page blocks: dynamic blocks queried from a table, static blocks of chosen software.
/// </summary>
public class BlockTests
{
    /// <summary>
    /// The check box of the column list that stands for that column.
    /// </summary>
    private static string ColumnBox(string html, string column)
    {
        // Column check boxes are named Ckl_cname$N or Ckl_Cname$N, with the column as value. The
        // form field name is returned, or an empty string if no box matches.
        return Regex.Match(html, "name=\"(Ckl_[Cc]name\\$\\d+)\" value=\"" + column + "\"").Groups[1].Value;
    }


    /// <summary>
    /// Runs check with a template (Admin_TemplateEdit: the home page 5, TIndex.html, or the software page 0, TSoft.html) showing extra, then puts the template back.
    /// </summary>
    private static void WithTemplate(Site site, string template, string file, string extra, Action check)
    {
        // The original is read from disk before any change, so the exact text can be written back.
        string original = File.ReadAllText(Path.Combine(Site.Root, "Template", file));
        Action<string> save = code =>
        {
            // Picking a template is an autopostback on ddl_Template that loads its code into
            // txt_Code. Only then does btn_Save write the posted code to that template.
            site.Get("/Admin/Admin_TemplateEdit.aspx");
            site.Submit("/Admin/Admin_TemplateEdit.aspx", null, new() { ["__EVENTTARGET"] = "ddl_Template", ["ddl_Template"] = template });
            site.Submit("/Admin/Admin_TemplateEdit.aspx", "btn_Save", new() { ["txt_Code"] = code });
        };
        // String.Replace inserts extra before every </body> in the template.
        save(original.Replace("</body>", extra + "</body>"));
        try
        {
            check();
        }
        finally
        {
            // Runs in finally, so the template is restored even when an assert in check fails.
            save(original);
        }
    }

    [Fact]
    public void DynamicBlock()
    {
        var site = Site.Admin();
        Site.NewSoftware("模块软件一", 900001);
        site.Get("/Admin/CreatBlockSet.aspx");
        // Choosing the table is a postback that fills the column list with Chinese captions such
        // as 软件名称.
        string html = site.Submit("/Admin/CreatBlockSet.aspx", null, new() { ["__EVENTTARGET"] = "ddl_tbname", ["ddl_tbname"] = "Ws_Software" });
        Assert.Contains("软件名称", html);
        // Previewing with no column ticked is refused.
        Assert.Contains("请先选择字段", site.Submit("/Admin/CreatBlockSet.aspx", "btn_Preview", new()));
        // The preview shows each chosen column as a {$caption} tag.
        html = site.Submit("/Admin/CreatBlockSet.aspx", "btn_Preview", new() { [ColumnBox(site.Html, "softname")] = "softname" });
        Assert.Contains("{$软件名称}", html);
        // The block sorts by downcount and shows one item. Saving it also writes
        // Config/Cache_DynBlock.xml.
        Assert.Contains("保存成功", site.Submit("/Admin/CreatBlockSet.aspx", "btn_Save", new() { ["txt_blockName"] = "DynBlock", ["ddl_sort"] = "downcount", ["txt_count"] = "1", ["txt_TimeOut"] = "0" }));
        int id = (int)Site.Scalar("select id from Ws_blockSet where blockName='DynBlock'");
        Assert.True(File.Exists(Path.Combine(Site.Root, "Config/Cache_DynBlock.xml")));
        // The list shows the tag {$Block.NAME#} that templates use.
        Assert.Contains("{$Block.DynBlock#}", site.Get("/Admin/Admin_BlockList.aspx"));

        site.Get("/Admin/Block_Edit.aspx?id=" + id);
        Assert.Contains("保存成功", site.Submit("/Admin/Block_Edit.aspx?id=" + id, "btn_Save", new() { ["txt_count"] = "5" }));
        Assert.Equal(5, Site.Scalar("select itemCount from Ws_blockSet where id=" + id));

        site.Get("/Admin/Admin_TemplateEdit.aspx");
        // Template 5 is the home page template, which already contains {$NewSoftPage}.
        Assert.Contains("{$NewSoftPage}", site.Submit("/Admin/Admin_TemplateEdit.aspx", null, new() { ["__EVENTTARGET"] = "ddl_Template", ["ddl_Template"] = "5" }));
        WithTemplate(site, "5", "TIndex.html", "<div id=\"dyn\">{$Block.DynBlock#}</div>", () =>
        {
            // The test expects the software made above, with 900001 as its second argument, to be
            // the one item of the block.
            Assert.Contains("<li>模块软件一</li>", new Site().GetUntil("/", "<div id=\"dyn\">"));
            // The block is deleted while the template still holds its tag, so the home page must
            // render the tag as empty.
            site.Get("/Admin/Admin_BlockList.aspx?action=Del&id=" + id + "&bkn=DynBlock");
            Assert.Contains("<div id=\"dyn\"></div>", new Site().GetUntil("/", "<div id=\"dyn\"></div>"));
        });
        // Deleting the block also removes its cache file and its row.
        Assert.False(File.Exists(Path.Combine(Site.Root, "Config/Cache_DynBlock.xml")));
        Assert.Equal(0L, (long)Site.Scalar("select count(*) from Ws_blockSet where id=" + id));
    }

    [Fact]
    public void StaticBlock()
    {
        var site = Site.Admin();
        int soft = Site.NewSoftware("静态块软件");
        // A file size is set so the rendered item can be checked for both chosen columns.
        Site.Scalar("update Ws_Software set fileSize='2 MB' where id=" + soft);
        site.Get("/Admin/CreatStaticBlock.aspx");
        Assert.Contains("静态块软件", site.Submit("/Admin/CreatStaticBlock.aspx", "btn_search", new() { ["txt_keywords"] = "静态块" }));
        // The software found by the keyword search is added to the block through ListBox1, by id.
        site.Submit("/Admin/CreatStaticBlock.aspx", "btn_add", new() { ["ListBox1"] = soft.ToString() });
        // Saving before choosing columns and previewing is refused.
        Assert.Contains("您没有选择字段或者没有预览", site.Submit("/Admin/CreatStaticBlock.aspx", "btn_Save", new()));
        site.Submit("/Admin/CreatStaticBlock.aspx", "btn_Preview", new() { [ColumnBox(site.Html, "softname")] = "softname", [ColumnBox(site.Html, "filesize")] = "filesize" });
        Assert.Contains("保存成功", site.Submit("/Admin/CreatStaticBlock.aspx", "btn_Save", new() { ["txt_blockName"] = "StaBlock" }));
        int id = (int)Site.Scalar("select id from Ws_blockSet where blockName='StaBlock'");
        // sortItem holds the chosen software id as text.
        Assert.Equal(soft.ToString(), Site.Scalar("select sortItem::text from Ws_blockSet where id=" + id));
        // cssClass holds the rendered list, where the name and file size run together inside one
        // li.
        Assert.Contains("<li>静态块软件2 MB</li>", (string)Site.Scalar("select cssClass::text from Ws_blockSet where id=" + id));
        Assert.Contains("{$Static.StaBlock#}", site.Get("/Admin/Admin_StaticBlock_List.aspx"));

        Assert.Contains("静态块软件", site.Get("/Admin/Admin_StaticBlock_Edit.aspx?id=" + id));
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_StaticBlock_Edit.aspx?id=" + id, "btn_Save", new()));
        // The software page template (0) uses the tag with a trailing *. The block must render
        // there for that software's page.
        WithTemplate(site, "0", "TSoft.html", "<div id=\"sta\">{$Static.StaBlock#*}</div>", () =>
            Assert.Contains("<li>静态块软件2 MB</li>", new Site().GetUntil("/Soft/Soft.aspx?id=" + soft, "<div id=\"sta\">")));
        WithTemplate(site, "5", "TIndex.html", "<div id=\"sta\">{$Static.StaBlock#}</div>", () =>
        {
            Assert.Contains("<li>静态块软件2 MB</li>", new Site().GetUntil("/", "<div id=\"sta\">"));
            site.Get("/Admin/Admin_StaticBlock_List.aspx?action=Del&id=" + id + "&bkn=StaBlock");
            Assert.Contains("<div id=\"sta\"></div>", new Site().GetUntil("/", "<div id=\"sta\"></div>"));
        });
        // Deleting the static block leaves no Config/Cache_StaBlock.xml.
        Assert.False(File.Exists(Path.Combine(Site.Root, "Config/Cache_StaBlock.xml")));
    }
}
