/*
 * Drives the back office's user, group, administrator, drop-down list and download server pages
 * with the session from Site.Admin(). It checks each result twice: in the returned HTML, and
 * directly in the database through Site.Scalar or in the Config XML files. Every test builds its
 * names from a short random suffix, so repeated runs don't collide with earlier rows. Most tests
 * delete what they made through the pages' action=Del links at the end. A page is fetched with Get
 * before the first Submit to it, and later postbacks on the same page follow one another.
 */
namespace ValtaLor.Tests;

/// <summary>
/// The back office's users, user groups, administrators, drop-down lists and download servers.
/// </summary>
public class AdminUserTests
{
    private static string Unique()
    {
        // The "N" format has no dashes, so the first eight hex digits can go straight into login
        // names and into the quoted SQL literals below.
        return Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    [Fact]
    public void Users()
    {
        var site = Site.Admin();
        string name = "u" + Unique();
        string group = "组" + name;
        // Both groups are made with Ws_Group_Insert in SQL rather than through the pages. The
        // second group's name carries a double quote, so the feed's escaping gets checked.
        Site.Scalar("select Ws_Group_Insert('" + group + "', 0)");
        Site.Scalar("select Ws_Group_Insert('" + group + "\"引号', 0)");
        // The auto-complete feed lists groups as {name:"..."} entries. The quoted group must come
        // back with its quote written as \" inside the value.
        string groups = site.Get("/Ajax/auto_complete_ajax.aspx");
        Assert.Contains("{name:\"" + group + "\"}", groups);
        Assert.Contains("{name:\"" + group + "\\\"引号\"}", groups);

        site.Get("/Admin/Admin_UserEdit.aspx");
        // The group is given by name in txt_Groupe. The next assert checks that the stored groupID
        // was resolved to that group's id, not just its name.
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_UserEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = name, ["txt_Password"] = "pw1", ["txt_ConfirmPAssword"] = "pw1", ["txt_Email"] = name + "@example.org", ["txt_Groupe"] = group, ["ddl_userStatus"] = "1" }));
        int id = (int)Site.Scalar("select id from Ws_User where loginName='" + name + "'");
        Assert.Equal(Site.Scalar("select id from Ws_Group where groupName='" + group + "'"), Site.Scalar("select groupID from Ws_User where id=" + id));

        site.Get("/Admin/Admin_UserList.aspx");
        // Searching the email column for the name plus "@" can only match this user's address.
        // Filtering on status 1 shows the user as 待审核 in the list.
        string found = site.Submit("/Admin/Admin_UserList.aspx", "btn_Search", new() { ["ddl_column"] = "email", ["txt_keyword"] = name + "@", ["ddl_UserStatus"] = "1" });
        Assert.Contains("<td>" + name + "</td>", found);
        Assert.Contains("<td>待审核</td>", found);

        site.Get("/Admin/Admin_UserList.aspx");
        // Btn_CheckSelect acts on the ids posted in Item and takes this user from status 1 to 2.
        // After that, a new Site without the admin session can log in through the Ajax login, and
        // the reply greets the user by name.
        Assert.Contains("处理成功", site.Submit("/Admin/Admin_UserList.aspx", "Btn_CheckSelect", new() { ["Item"] = id.ToString() }));
        Assert.Equal(2, Site.Scalar("select userStatus from Ws_User where id=" + id));
        Assert.Contains("欢迎您，" + name, new Site().Post("/Ajax/UserLogin.aspx", new() { ["userName"] = name, ["passWord"] = "pw1" }));
        site.Get("/Admin/Admin_UserList.aspx");
        // Stopping a status-2 user gives status 4. UserRefusals shows that a status-1 user goes to
        // 3 instead.
        site.Submit("/Admin/Admin_UserList.aspx", "Btn_StopSelect", new() { ["Item"] = id.ToString() });
        Assert.Equal(4, Site.Scalar("select userStatus from Ws_User where id=" + id));

        site.Get("/Admin/Admin_UserEdit.aspx?id=" + id);
        // Only the changed fields are posted for the existing user. The asserts show the name and
        // the new password are both stored.
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_UserEdit.aspx?id=" + id, "btn_Save", new() { ["txt_ChinaName"] = "用户测试", ["txt_Password"] = "pw2", ["txt_ConfirmPAssword"] = "pw2" }));
        // Passwords are stored as the upper-case hex MD5 of the plain text, so the check
        // recomputes that hash in SQL.
        Assert.Equal(1L, Site.Scalar("select count(*) from Ws_User where id=" + id + " and chinaName='用户测试' and password=upper(md5('pw2'))"));

        // Fifteen more users are added whose login names start with this name, making sixteen
        // matches. The test expects the original user off the first result page and on page 2 of
        // 2.
        Site.Scalar("insert into Ws_User(loginName, password, favCount, groupID, groupName, moneyCount, pointCount, userStatus) select '" + name + "_' || g, 'x', 0, 0, '', 0, 0, 1 from generate_series(1, 15) g");
        site.Get("/Admin/Admin_UserList.aspx");
        Assert.DoesNotContain("<td>" + name + "</td>", site.Submit("/Admin/Admin_UserList.aspx", "btn_Search", new() { ["ddl_column"] = "loginName", ["txt_keyword"] = name }));
        // Paging is a postback with no button. __EVENTTARGET names the pager and __EVENTARGUMENT
        // carries the page number, and the search from the previous post stays in force.
        string page2 = site.Submit("/Admin/Admin_UserList.aspx", null, new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        Assert.Contains("<td>" + name + "</td>", page2);
        Assert.Contains("第2/2页", page2);

        // Deletion is a plain GET with action=Del and the id, and it removes the row.
        site.Get("/Admin/Admin_UserList.aspx?action=Del&id=" + id);
        Assert.Equal(0L, Site.Scalar("select count(*) from Ws_User where id=" + id));
    }

    [Fact]
    public void UserRefusals()
    {
        var site = Site.Admin();
        string name = "u" + Unique();
        // Two users are inserted straight into the table, one with status 1 and one with status 2.
        // Their different statuses give different outcomes when stopped.
        Site.Scalar("insert into Ws_User(loginName, password, favCount, groupID, groupName, moneyCount, pointCount, userStatus) values ('" + name + "', 'x', 0, 0, '', 0, 0, 1), ('" + name + "b', 'x', 0, 0, '', 0, 0, 2)");
        int id = (int)Site.Scalar("select id from Ws_User where loginName='" + name + "'");
        int active = (int)Site.Scalar("select id from Ws_User where loginName='" + name + "b'");

        site.Get("/Admin/Admin_UserEdit.aspx");
        // Adding a login name that already exists is refused with an "account already exists"
        // message.
        Assert.Contains("您要添加的用户帐号已经存在", site.Submit("/Admin/Admin_UserEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = name, ["txt_Password"] = "p", ["txt_ConfirmPAssword"] = "p" }));
        site.Get("/Admin/Admin_UserEdit.aspx");
        // Passwords that don't match are refused, and the count shows no row was written.
        Assert.Contains("两次密码输入不一致", site.Submit("/Admin/Admin_UserEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = name + "c", ["txt_Password"] = "p", ["txt_ConfirmPAssword"] = "q" }));
        Assert.Equal(0L, Site.Scalar("select count(*) from Ws_User where loginName='" + name + "c'"));
        site.Get("/Admin/Admin_UserEdit.aspx");
        // A group name that has no Ws_Group row is refused, and the user is not created.
        Assert.Contains("这个群组并不存在", site.Submit("/Admin/Admin_UserEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = name + "d", ["txt_Password"] = "p", ["txt_ConfirmPAssword"] = "p", ["txt_Groupe"] = "无此组" + name }));
        Assert.Equal(0L, Site.Scalar("select count(*) from Ws_User where loginName='" + name + "d'"));

        site.Get("/Admin/Admin_UserEdit.aspx?id=" + id);
        // On an existing user, an unknown group refuses the whole save. The changed Chinese name
        // is not written either.
        Assert.Contains("这个群组并不存在", site.Submit("/Admin/Admin_UserEdit.aspx?id=" + id, "btn_Save", new() { ["txt_Groupe"] = "无此组" + name, ["txt_ChinaName"] = "不保存" }));
        Assert.Equal(0L, Site.Scalar("select count(*) from Ws_User where chinaName='不保存'"));

        site.Get("/Admin/Admin_UserList.aspx");
        // Item can carry several comma-separated ids. Stopping sends status 1 to 3 and status 2 to
        // 4.
        site.Submit("/Admin/Admin_UserList.aspx", "Btn_StopSelect", new() { ["Item"] = id + "," + active });
        Assert.Equal(3, Site.Scalar("select userStatus from Ws_User where id=" + id));
        Assert.Equal(4, Site.Scalar("select userStatus from Ws_User where id=" + active));
    }

    [Fact]
    public void Groups()
    {
        var site = Site.Admin();
        string group = "组" + Unique();
        site.Get("/Admin/Admin_UserGroup_Add.aspx");
        // New groups are looked up by name afterwards, since the page does not return the id.
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_UserGroup_Add.aspx", "btn_Save", new() { ["txt_groupName"] = group }));
        int id = (int)Site.Scalar("select id from Ws_Group where groupName='" + group + "'");

        site.Get("/Admin/Admin_UserGroup_Edit.aspx?id=" + id);
        // The edit page renames the group in place. The id stays the same, and the next assert
        // reads the new name through that id.
        site.Submit("/Admin/Admin_UserGroup_Edit.aspx?id=" + id, "btn_Save", new() { ["txt_groupName"] = group + "二" });
        Assert.Equal(group + "二", Site.Scalar("select groupName::text from Ws_Group where id=" + id));

        site.Get("/Admin/Admin_UserGroup_List.aspx");
        Assert.Contains("<td>" + group + "二</td>", site.Submit("/Admin/Admin_UserGroup_List.aspx", "btn_Search", new() { ["txt_blockname"] = group }));
        // Fifteen more groups sharing the prefix push the renamed group off the first list page.
        // This list pages with ?page= in the query string, not with a pager postback.
        Site.Scalar("insert into Ws_Group(groupName, favLimitCount) select '" + group + "_' || g, 0 from generate_series(1, 15) g");
        Assert.DoesNotContain("<td>" + group + "二</td>", site.Get("/Admin/Admin_UserGroup_List.aspx"));
        Assert.Contains("<td>" + group + "二</td>", site.Get("/Admin/Admin_UserGroup_List.aspx?page=2"));

        site.Get("/Admin/Admin_UserGroup_List.aspx?action=Del&id=" + id);
        Assert.Equal(0L, Site.Scalar("select count(*) from Ws_Group where id=" + id));
    }

    [Fact]
    public void Administrators()
    {
        var site = Site.Admin();
        string name = "a" + Unique();
        site.Get("/Admin/Admin_AdminEdit.aspx");
        // Role 2 is listed as 普通管理员, as the search below expects.
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_AdminEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = name, ["txt_PassWord"] = "pw1", ["txt_ConfirmPassword"] = "pw1", ["txt_Email"] = name + "@example.org", ["txt_ChinaName"] = "管理员测试", ["ddl_Role"] = "2" }));
        // The lookup also requires the stored hash of pw1, so it only finds the row if the
        // password was hashed as expected.
        int id = (int)Site.Scalar("select id from Ws_Admin where loginName='" + name + "' and password=upper(md5('pw1'))");

        site.Get("/Admin/Admin_AdminList.aspx");
        string found = site.Submit("/Admin/Admin_AdminList.aspx", "btn_Search", new() { ["ddl_column"] = "email", ["txt_keyword"] = name + "@" });
        Assert.Contains("<td>" + name + "</td>", found);
        Assert.Contains("<td>普通管理员</td>", found);

        site.Get("/Admin/Admin_AdminEdit.aspx?id=" + id);
        // This edit posts no password fields. The check below shows the login name and the pw1
        // hash are kept, while the Chinese name changes and the role becomes adminRight '1'.
        site.Submit("/Admin/Admin_AdminEdit.aspx?id=" + id, "btn_Save", new() { ["txt_ChinaName"] = "管理员改名", ["ddl_Role"] = "1" });
        Assert.Equal(1L, Site.Scalar("select count(*) from Ws_Admin where id=" + id + " and loginName='" + name + "' and chinaName='管理员改名' and adminRight='1' and password=upper(md5('pw1'))"));
        site.Get("/Admin/Admin_AdminEdit.aspx?id=" + id);
        // Posting a matching new password pair replaces the stored hash.
        site.Submit("/Admin/Admin_AdminEdit.aspx?id=" + id, "btn_Save", new() { ["txt_PassWord"] = "pw2", ["txt_ConfirmPassword"] = "pw2" });
        Assert.Equal(1L, Site.Scalar("select count(*) from Ws_Admin where id=" + id + " and password=upper(md5('pw2'))"));

        site.Get("/Admin/Admin_AdminList.aspx?action=Del&id=" + id);
        Assert.Equal(0L, Site.Scalar("select count(*) from Ws_Admin where id=" + id));
    }

    [Fact]
    public void AdministratorRefusals()
    {
        var site = Site.Admin();
        string name = "a" + Unique();
        site.Get("/Admin/Admin_AdminEdit.aspx");
        // The existing "admin" login is refused, and it still has exactly one row afterwards.
        Assert.Contains("这个管理员已经存在", site.Submit("/Admin/Admin_AdminEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = "admin", ["txt_PassWord"] = "p", ["txt_ConfirmPassword"] = "p", ["txt_ChinaName"] = name }));
        Assert.Equal(1L, Site.Scalar("select count(*) from Ws_Admin where loginName='admin'"));

        site.Get("/Admin/Admin_AdminEdit.aspx");
        // Using "admin" as the Chinese name is accepted. Only the login name is checked for
        // duplicates.
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_AdminEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = name, ["txt_PassWord"] = "p", ["txt_ConfirmPassword"] = "p", ["txt_ChinaName"] = "admin" }));
        Assert.Equal(1L, Site.Scalar("select count(*) from Ws_Admin where loginName='" + name + "'"));

        site.Get("/Admin/Admin_AdminEdit.aspx");
        // Passwords that don't match are refused here too, with this page's own wording, and no
        // row is added.
        Assert.Contains("两次密码必须相同", site.Submit("/Admin/Admin_AdminEdit.aspx", "btn_Save", new() { ["txt_LoginName"] = name + "b", ["txt_PassWord"] = "p", ["txt_ConfirmPassword"] = "q" }));
        Assert.Equal(0L, Site.Scalar("select count(*) from Ws_Admin where loginName='" + name + "b'"));
    }

    [Fact]
    public void DropDownLists()
    {
        var site = Site.Admin();
        string constName = "TEST_" + Unique();
        string file = Path.Combine(Site.Root, "Config/DropDownList.xml");
        site.Get("/Admin/Admin_AdminDropDownListEdit.aspx");
        // Three values and indexes are posted against the names "甲,乙,", whose trailing comma
        // leaves the third name empty. The asserts expect only items 1 and 2 to be written.
        site.Submit("/Admin/Admin_AdminDropDownListEdit.aspx", "btn_Save", new() { ["txt_ConstName"] = constName, ["txt_ChinaName"] = "测试列表", ["txt_Item_name"] = "甲,乙,", ["txt_Item_Value"] = "1,2,3", ["txt_Item_Index"] = "1,2,3" });
        string list = Block(File.ReadAllText(file), constName);
        Assert.Contains("chinaName=\"测试列表\"", list);
        Assert.Contains("<Item Name=\"乙\" Value=\"2\" indexID=\"2\" />", list);
        Assert.DoesNotContain("Value=\"3\"", list);
        Assert.Contains("<td>" + constName + "</td><td>测试列表</td>", site.Get("/Admin/Admin_AdminDropDownList.aspx"));

        // The edit page hands the current item names to its script as a JavaScript array.
        Assert.Contains("var name=new Array(\"甲\",\"乙\");", site.Get("/Admin/Admin_AdminDropDownListEdit.aspx?constName=" + constName));
        // Saving new items replaces the whole item set. The old 甲 item is gone, and the remark is
        // added as an attribute.
        site.Submit("/Admin/Admin_AdminDropDownListEdit.aspx?constName=" + constName, "btn_Save", new() { ["txt_Remark"] = "备注", ["txt_Item_name"] = "丙", ["txt_Item_Value"] = "5", ["txt_Item_Index"] = "1" });
        list = Block(File.ReadAllText(file), constName);
        Assert.Contains("remark=\"备注\"", list);
        Assert.Contains("<Item Name=\"丙\" Value=\"5\" indexID=\"1\" />", list);
        Assert.DoesNotContain("甲", list);

        site.Get("/Admin/Admin_AdminDropDownList.aspx?action=Del&constName=" + constName);
        Assert.DoesNotContain(constName, File.ReadAllText(file));
    }

    /// <summary>
    /// Cuts the XML from this list's constName attribute to its closing tag, so the asserts can't
    /// match another list. If the name is missing, IndexOf gives -1 and Substring throws.
    /// </summary>
    private static string Block(string xml, string constName)
    {
        string block = xml.Substring(xml.IndexOf("constName=\"" + constName + "\""));
        return block.Substring(0, block.IndexOf("</DropDownList>"));
    }

    [Fact]
    public void DownServers()
    {
        var site = Site.Admin();
        string server = "服务器" + Unique();
        string file = Path.Combine(Site.Root, "Config/ServerList.xml");
        // Remembers which server is currently selected, so the test can restore it at the end.
        string selected = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(file), "selected=\"1\" id=\"([0-9]+)\"").Groups[1].Value;
        site.Get("/Admin/Admin_DownServerEdit.aspx");
        // The edit page pre-fills txt_ID with the id the new server will get, and the saved
        // element is expected to carry it.
        string id = Site.FormValues(site.Html)["txt_ID"];
        // A new server is written to ServerList.xml with selected="0" and the posted name, address
        // and type.
        site.Submit("/Admin/Admin_DownServerEdit.aspx", "Button1", new() { ["txt_ServerName"] = server, ["txt_Address"] = "http://down.example.org", ["ddl_ServerType"] = "8" });
        Assert.Contains("<Item selected=\"0\" id=\"" + id + "\" ServerName=\"" + server + "\" ServerURL=\"http://down.example.org\" ServerType=\"8\" />", File.ReadAllText(file));

        site.Get("/Admin/Admin_DownServerEdit.aspx?id=" + id);
        site.Submit("/Admin/Admin_DownServerEdit.aspx?id=" + id, "Button1", new() { ["txt_Address"] = "http://down2.example.org", ["ddl_ServerType"] = "2" });
        Assert.Contains("id=\"" + id + "\" ServerName=\"" + server + "\" ServerURL=\"http://down2.example.org\" ServerType=\"2\"", File.ReadAllText(file));
        // After the edit, the list shows type 2 as 电信.
        Assert.Contains("<td>" + server + "</td><td>http://down2.example.org</td><td>电信</td>", site.Get("/Admin/Admin_DownServerList.aspx"));

        // Posting mustCheck makes that server the selected one. The previously selected server
        // goes back to selected="0", so only one server stays selected.
        Assert.Contains("保存成功", site.Submit("/Admin/Admin_DownServerList.aspx", "Button1", new() { ["mustCheck"] = id }));
        Assert.Contains("selected=\"1\" id=\"" + id + "\"", File.ReadAllText(file));
        Assert.Contains("selected=\"0\" id=\"" + selected + "\"", File.ReadAllText(file));
        site.Get("/Admin/Admin_DownServerList.aspx");
        // Restores the earlier selection, so other tests see the same default server.
        site.Submit("/Admin/Admin_DownServerList.aspx", "Button1", new() { ["mustCheck"] = selected });

        // Servers are deleted by ServerName, not by id, and the name vanishes from the file.
        site.Get("/Admin/Admin_DownServerList.aspx?action=Del&ServerName=" + server);
        Assert.DoesNotContain(server, File.ReadAllText(file));
    }
}
