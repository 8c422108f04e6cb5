/*
 * Builds the HTML fragments that fill a page template's placeholders: category navigation and
 * lists, ads, friend links, hot tags, software details with download lists per provider, ranked
 * software lists, reviews and configurable blocks. Data is read through the DAL views with filter
 * strings or SQL put together here. Links come from SoftUrl and ClassUrl, so they carry the
 * configured page extension. A block loads its settings from Config/Cache_<name>.xml through
 * GetBlockSet and fills the settings' template in Render, where translete maps each {$description}
 * placeholder back to a column. The block's HTML stays cached until it expires or that file
 * changes.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Caching;
using System.Xml;
using System.Xml.Serialization;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Model;
using ValtaLor.Provider.Text;

namespace ValtaLor.Business
{
    /// <summary>
    /// 模板与页面块的内容生成
    /// </summary>
    public class StaticPage : PageExtend
    {
        /// <summary>
        /// 字段名对应的说明（模板占位符中显示的名称）
        /// </summary>
        public string GetValue(string columnName, string tableName)
        {
            // Column names are matched case-insensitively and the first matching row wins. An
            // unknown column comes back unchanged, so the template shows the raw column name.
            foreach (DataRow row in ColumnInfoView.GetAllcolumnBytname(tableName).Rows)
            {
                if (string.Compare(row["cname"].ToString(), columnName, true) == 0)
                {
                    return row["description"].ToString();
                }
            }
            return columnName;
        }

        /// <summary>
        /// 说明对应的字段名（GetValue 的反向）
        /// </summary>
        public string translete(string placeholder, string tableName)
        {
            foreach (DataRow row in ColumnInfoView.GetAllcolumnBytname(tableName).Rows)
            {
                // Either form is accepted: a description must match exactly, while a column name
                // matches ignoring case. The result is always the column name as stored in the
                // column list, so Render can index the DataTable with it.
                if (row["description"].ToString() == placeholder || string.Compare(row["cname"].ToString(), placeholder, true) == 0)
                {
                    return row["cname"].ToString();
                }
            }
            // A name that is neither a description nor a column is returned as is. Render then
            // replaces it only if the DataTable happens to have a column of that name.
            return placeholder;
        }

        /// <summary>
        /// 模板中 {$名称} 占位符的名称列表
        /// </summary>
        public IList GetStrList(string template)
        {
            ArrayList list = new ArrayList();
            // The capture is the text between "{$" and "}" and may not contain braces or '$'. For
            // example, "<b>{$a}</b>{$b}{$a}" gives ["a", "b", "a"]: entries come in order of
            // appearance, and repeats are kept.
            foreach (Match m in Regex.Matches(template, @"\{\$([^{}$]+)\}"))
            {
                list.Add(m.Groups[1].Value);
            }
            return list;
        }

        /// <summary>
        /// 前台页面的扩展名
        /// </summary>
        private string ExtName
        {
            // Used by every link built here, and also to replace the [网页扩展名] marker in block
            // output.
            get { return ValuedSystemParamters.VisualStaticPageExtName; }
        }

        private string SoftUrl(object id)
        {
            // For example, id 12 with extension "html" gives "/Soft12.html".
            return "/Soft" + id + "." + ExtName;
        }

        private string ClassUrl(object id)
        {
            // For example, id 3 with extension "html" gives "/Soft/SoftList.html?class=3".
            return "/Soft/SoftList." + ExtName + "?class=" + id;
        }

        /// <summary>
        /// 导航栏：一级分类（{$topclass}）
        /// </summary>
        public string getTopclass()
        {
            StringBuilder sb = new StringBuilder();
            // Top-level categories are the rows with parentClassID=0, listed in id order. Each
            // link is followed by a space and CRLF.
            DataTable dt = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=0 order by id");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<a href=\"" + ClassUrl(dt.Rows[i]["id"]) + "\">" + HttpUtility.HtmlEncode(dt.Rows[i]["className"].ToString()) + "</a> \r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 广告代码（{$Ad.常量名#}）
        /// </summary>
        public string GetAdCode(string constName)
        {
            // Single quotes are doubled so the name stays inside the SQL string literal. When
            // several ads share the name, the one with the highest id wins, and with no match the
            // result is "".
            DataTable dt = Ws_AdvertisementView.Ws_Advertisement_Find("select adCode from Ws_Advertisement where constName='" + constName.Replace("'", "''") + "' order by id desc");
            return dt.Rows.Count > 0 ? dt.Rows[0]["adCode"].ToString() : "";
        }

        /// <summary>
        /// 某分类的广告代码（{$Ad.常量名#*}），没有时用该常量名的通用广告
        /// </summary>
        public string GetAdCode(string constName, int classId)
        {
            DataTable dt = Ws_AdvertisementView.Ws_Advertisement_Find("select adCode from Ws_Advertisement where constName='" + constName.Replace("'", "''") + "' and adClass=" + classId + " order by id desc");
            // The ad for the category is tried first. Without one, the general ad of the same name
            // is used, which can itself be "".
            return dt.Rows.Count > 0 ? dt.Rows[0]["adCode"].ToString() : GetAdCode(constName);
        }

        /// <summary>
        /// 热门搜索（系统参数 HotTags）
        /// </summary>
        public string getHotTags()
        {
            StringBuilder sb = new StringBuilder();
            // A null parameter counts as empty. Blank entries between commas are skipped. For
            // example, "a b,,c" gives two links: keyWords=a+b (UrlEncode turns the space into '+')
            // and keyWords=c.
            foreach (string tag in (ValuedSystemParamters.HotTags ?? "").Split(','))
            {
                if (tag.Trim() != "")
                {
                    sb.Append("<a href=\"/Soft/SoftList." + ExtName + "?keyWords=" + HttpUtility.UrlEncode(tag.Trim()) + "\">" + HttpUtility.HtmlEncode(tag.Trim()) + "</a> \r\n");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 友情链接（{$URL}）
        /// </summary>
        public static string GetLinkList()
        {
            StringBuilder sb = new StringBuilder();
            // Links are ordered by orderId, with id breaking ties. The URL is attribute-encoded
            // because it sits inside href.
            DataTable dt = Ws_LinkView.Ws_Link_Find("select linkText,URL from Ws_Link order by orderId,id");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["URL"].ToString()) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dt.Rows[i]["linkText"].ToString()) + "</a> \r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 软件详情与下载地址（{$SoftPage}），软件不存在时转到错误页
        /// </summary>
        public string CreateSoftInfo(int softId)
        {
            Ws_Software soft;
            try
            {
                // Any exception from the lookup is taken as a missing software. It is reported
                // through handError as NotFind, and an empty fragment is returned.
                soft = Ws_SoftwareView.Ws_Software_Select(softId);
            }
            catch (Exception)
            {
                handError(ErrorType.NotFind);
                return "";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<div class=\"softinfo\" id=\"softInfo\" data-id=\"" + soft.id + "\"> \r\n");
            sb.Append("  <h1>" + HttpUtility.HtmlEncode(soft.softName) + "</h1> \r\n");
            // Without an image, the img tag is left out entirely rather than given an empty src.
            if (soft.softImage != "")
            {
                sb.Append("  <img class=\"softimg\" src=\"" + HttpUtility.HtmlAttributeEncode(soft.softImage) + "\" alt=\"\" /> \r\n");
            }
            sb.Append("  <ul> \r\n");
            sb.Append("    <li>软件分类：<a href=\"" + ClassUrl(soft.softClass) + "\">" + HttpUtility.HtmlEncode(soft.softClassName) + "</a></li> \r\n");
            sb.Append("    <li>文件大小：" + HttpUtility.HtmlEncode(soft.fileSize) + "</li> \r\n");
            sb.Append("    <li>软件语言：" + HttpUtility.HtmlEncode(soft.softLanguage) + "</li> \r\n");
            sb.Append("    <li>授权方式：" + HttpUtility.HtmlEncode(soft.rightType) + "</li> \r\n");
            sb.Append("    <li>运行环境：" + HttpUtility.HtmlEncode(soft.runTimeEnvironment) + "</li> \r\n");
            sb.Append("    <li>更新时间：" + soft.addTime.ToString("yyyy-MM-dd") + "</li> \r\n");
            if (soft.officialWebsite != "")
            {
                sb.Append("    <li>官方网站：<a href=\"" + HttpUtility.HtmlAttributeEncode(soft.officialWebsite) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(soft.officialWebsite) + "</a></li> \r\n");
            }
            sb.Append("    <li>下载次数：<span id=\"softClickCount\">" + soft.downCount + "</span></li> \r\n");
            sb.Append("    <li>评论次数：<span id=\"softReplyCount\">" + soft.replyCount + "</span></li> \r\n");
            sb.Append("  </ul> \r\n");
            sb.Append("  <h2>软件简介</h2> \r\n");
            sb.Append("  <div class=\"remark\">" + soft.remark + "</div> \r\n");
            sb.Append("  <h2>下载地址</h2> \r\n");
            // Providers come from the SERVER_PROVIDER_TYPE item list, in list order. A provider
            // gets an h3 heading only when CreateDownList returns links for it. Its Value
            // attribute must parse as an integer, or Convert.ToInt32 throws.
            foreach (XmlNode provider in GetRadioItemByConstName("SERVER_PROVIDER_TYPE"))
            {
                // CreateDownList selects the software again by id, once per provider.
                string downList = CreateDownList(soft.id, Convert.ToInt32(provider.Attributes["Value"].Value));
                if (downList != "")
                {
                    sb.Append("  <h3>" + provider.Attributes["Name"].Value + "</h3> \r\n");
                    sb.Append(downList);
                }
            }
            sb.Append("</div> \r\n");
            return sb.ToString();
        }

        /// <summary>
        /// 某服务商的下载地址：ServerList.xml 中该类型的服务器（经 SoftDown 转向），以及软件自己的下载地址
        /// </summary>
        public string CreateDownList(int softId, int serviceProvider)
        {
            Ws_Software soft = Ws_SoftwareView.Ws_Software_Select(softId);
            StringBuilder sb = new StringBuilder();
            // Links through the download servers are only offered when the software has a
            // softwareURL. SoftDown appends that path to the chosen server's base address.
            if (soft.softwareURL != "")
            {
                // Matching compares whole entries, not substrings. For example, softwareURLids
                // "2,5" becomes ["", "2", "5", ""], so server id 5 matches but 15 does not.
                string[] chosen = ("," + soft.softwareURLids + ",").Split(',');
                foreach (XmlNode server in GetServerNameList())
                {
                    string id = server.Attributes["id"].Value;
                    string name = server.Attributes["ServerName"].Value;
                    // A server must be of the requested provider type. It must also be marked
                    // selected="1" or be named in softwareURLids, either by id or by ServerName.
                    if (server.Attributes["ServerType"].Value == serviceProvider.ToString()
                        && (server.Attributes["selected"].Value == "1" || Array.IndexOf(chosen, id) >= 0 || Array.IndexOf(chosen, name) >= 0))
                    {
                        // The href goes through SoftDown.aspx, which resolves the server. "&amp;"
                        // is the escaped ampersand needed inside an HTML attribute.
                        sb.Append("    <li><a href=\"/SoftDown.aspx?id=" + softId + "&amp;ServerID=" + id + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(name) + "</a></li> \r\n");
                    }
                }
            }
            // The second source is the software's own URL rows for this provider, in id order.
            // These links are added even when softwareURL is empty.
            DataTable dt = Ws_SoftwareURLView.Find("softID=" + softId + " and serviceProvider=" + serviceProvider + " order by id");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("    <li><a href=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["URL"].ToString()) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dt.Rows[i]["serverName"].ToString()) + "</a></li> \r\n");
            }
            // An empty result makes CreateSoftInfo skip the provider's heading.
            if (sb.Length == 0)
            {
                return "";
            }
            return "  <ul class=\"downlist\"> \r\n" + sb.ToString() + "  </ul> \r\n";
        }

        /// <summary>
        /// 分类列表：一级分类及其子分类（{$Sort}）
        /// </summary>
        public string softClass()
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=0 order by id");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<dl class=\"sort\"> \r\n");
                sb.Append("  <dt><a href=\"" + ClassUrl(dt.Rows[i]["id"]) + "\">" + HttpUtility.HtmlEncode(dt.Rows[i]["className"].ToString()) + "</a></dt> \r\n");
                // Child categories are queried once per top-level category. A top-level category
                // without children still gets an empty dd.
                DataTable dtc = Ws_SoftwareClassView.Ws_SoftWareClass_Find("parentClassID=" + dt.Rows[i]["id"] + " order by id");
                sb.Append("  <dd>");
                for (int j = 0; j < dtc.Rows.Count; j++)
                {
                    sb.Append("<a href=\"" + ClassUrl(dtc.Rows[j]["id"]) + "\">" + HttpUtility.HtmlEncode(dtc.Rows[j]["className"].ToString()) + "</a> ");
                }
                sb.Append("</dd> \r\n");
                sb.Append("</dl> \r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 已审核软件的列表
        /// </summary>
        private string CreateList(string orderBy, int count)
        {
            // Only audited software (isAudit=1) is listed. orderBy goes into the SQL verbatim, and
            // the callers below pass fixed strings.
            string sql = "select id,softName,softClass,softClassName,addTime,downCount from Ws_Software where isAudit=1 order by " + orderBy;
            // count is the number of rows asked of GetCurrentPage: 20 for the template
            // placeholders and 50 for the full ranking and update pages.
            DataTable dt = SqlExt.GetCurrentPage(0, count, sql, "Ws_Software");
            StringBuilder sb = new StringBuilder();
            sb.Append("<ol class=\"softlist\"> \r\n");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("  <li><a href=\"" + SoftUrl(dt.Rows[i]["id"]) + "\">" + HttpUtility.HtmlEncode(dt.Rows[i]["softName"].ToString()) + "</a>");
                sb.Append(" <a class=\"class\" href=\"" + ClassUrl(dt.Rows[i]["softClass"]) + "\">" + HttpUtility.HtmlEncode(dt.Rows[i]["softClassName"].ToString()) + "</a>");
                sb.Append(" <span class=\"date\">" + Convert.ToDateTime(dt.Rows[i]["addTime"]).ToString("yyyy-MM-dd") + "</span>");
                sb.Append(" <span class=\"count\">" + dt.Rows[i]["downCount"] + "</span></li> \r\n");
            }
            sb.Append("</ol> \r\n");
            return sb.ToString();
        }

        /// <summary>
        /// 下载排行（{$TopSoft}）
        /// </summary>
        public string TopSoftList()
        {
            // The trailing "id desc" gives rows with equal download counts or times a fixed order
            // between them.
            return CreateList("downCount desc,id desc", 20);
        }

        /// <summary>
        /// 最近更新（{$NewSoftPage}）
        /// </summary>
        public string newsoftList()
        {
            return CreateList("addTime desc,id desc", 20);
        }

        /// <summary>
        /// 下载排行页面的列表（CreateUC.TopSoftInfo）
        /// </summary>
        public string SoftList()
        {
            return CreateList("downCount desc,id desc", 50);
        }

        /// <summary>
        /// 最近更新页面的列表（CreateUC.NewSoftInfo）
        /// </summary>
        public string getnewsoftList()
        {
            return CreateList("addTime desc,id desc", 50);
        }

        /// <summary>
        /// 软件的已审核评论（{$Page.ReplyList}），开启评论缓存时缓存到 replyCache_软件编号
        /// </summary>
        public string ReplyList(int softId)
        {
            // When comments are switched off, only the notice is returned, and nothing is read or
            // cached.
            if (ValuedReplyConfig.OpenRemark == "0")
            {
                return "<p>对不起，评论功能已经关闭！</p> \r\n";
            }
            // The cache key is per software. For example, software 8 uses replyCache_8.
            string key = "replyCache_" + softId;
            if (ValuedReplyConfig.AutoCacheRemark == "1" && ValtaLor.Provider.Cache.GetCache(key) != null)
            {
                return (string)ValtaLor.Provider.Cache.GetCache(key);
            }
            // The count in the heading is the number of audited replies (hasAud=1), which are
            // listed in id order.
            DataTable dt = Ws_ReplyView.Find("softID=" + softId + " and hasAud=1 order by id");
            StringBuilder sb = new StringBuilder();
            sb.Append("      <h2><span>共有" + dt.Rows.Count + "位网友发表了评论 >></span>最新评论</h2> \r\n");
            sb.Append("      <div class=\"commentbox\"> \r\n");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("        <dl> \r\n");
                // ipSecret hides the last dot-separated part of the address before display.
                sb.Append("          <dt><strong> " + dt.Rows[i]["userLoginName"] + "(" + StringExt.ipSecret(dt.Rows[i]["IPAddress"].ToString()) + ") </strong>发表于：<span>" + Convert.ToDateTime(dt.Rows[i]["addTime"]).ToString("yyyy-MM-dd") + "</span> </dt> \r\n");
                sb.Append("          <dd>" + dt.Rows[i]["replyContent"] + "</dd> \r\n");
                sb.Append("        </dl> \r\n");
            }
            sb.Append("      </div> \r\n");
            if (ValuedReplyConfig.AutoCacheRemark == "1")
            {
                // This method never removes the entry, so replies audited later show up only once
                // the entry leaves the cache by other means.
                ValtaLor.Provider.Cache.SetCache(key, sb.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// 模块设定（Config/Cache_名称.xml，缓存依赖于该文件），不存在时为 null
        /// </summary>
        private static Ws_blockSet GetBlockSet(string blockName)
        {
            // Settings are cached under "Cache_<name>". The key differs from the "Css_Total_" keys
            // used for the rendered HTML.
            string path = HttpContext.Current.Server.MapPath("~/Config/Cache_" + blockName + ".xml");
            if (ValtaLor.Provider.Cache.GetCache("Cache_" + blockName) == null)
            {
                if (!File.Exists(path))
                {
                    // A missing file caches nothing, so the file is checked again on each call.
                    return null;
                }
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    ValtaLor.Provider.Cache.SetCache("Cache_" + blockName, new XmlSerializer(typeof(Ws_blockSet)).Deserialize(stream), path);
                }
            }
            return (Ws_blockSet)ValtaLor.Provider.Cache.GetCache("Cache_" + blockName);
        }

        /// <summary>
        /// 按模块模板输出数据：{$for}与{$endfor}之间按每行重复，{$字段说明}换成字段值
        /// </summary>
        private string Render(string css, DataTable table, string tableName)
        {
            // Example: css "<ul>{$for}<li>{$名称}</li>{$endfor}</ul>" with two rows gives "<ul>"
            // followed by one "<li>value</li>" and "\n" per row, then "</ul>". css must contain
            // both markers: otherwise LastIndexOf returns -1 and Substring throws.
            string loop = Strings.CollectIntercept(css, "{$for}", "{$endfor}");
            IList names = GetStrList(loop);
            StringBuilder sb = new StringBuilder(css.Substring(0, css.LastIndexOf("{$for}")));
            foreach (DataRow row in table.Rows)
            {
                string item = loop;
                // Placeholders whose column is missing from the query result are left in the
                // output literally.
                foreach (object name in names)
                {
                    string column = translete(name.ToString(), tableName);
                    if (table.Columns.Contains(column))
                    {
                        item = item.Replace("{$" + name + "}", row[column].ToString());
                    }
                }
                sb.Append(item + "\n");
            }
            // 9 is the length of "{$endfor}", so only the text after the marker is kept.
            sb.Append(css.Substring(css.LastIndexOf("{$endfor}") + 9));
            // The extension marker is replaced after the data is filled in, so it is also replaced
            // inside field values.
            return sb.ToString().Replace("[网页扩展名]", ExtName);
        }

        /// <summary>
        /// 模块 {$Block.名称#}：按模块设定查询数据表，结果按缓存时间（秒）缓存
        /// </summary>
        public string ReadCache(string blockName)
        {
            return ReadBlock(blockName, "", "Css_Total_" + blockName);
        }

        /// <summary>
        /// 模块 {$Block.名称#*}：只取与当前软件同一分类的数据
        /// </summary>
        public string ReadCache(string blockName, int classId)
        {
            // Each category gets its own cache entry, for example Css_Total_hot_7 for block "hot"
            // and category 7. The block's table must have a softClass column.
            return ReadBlock(blockName, "softClass=" + classId, "Css_Total_" + blockName + "_" + classId);
        }

        private string ReadBlock(string blockName, string classWhere, string key)
        {
            Ws_blockSet block = GetBlockSet(blockName);
            if (block == null)
            {
                return "";
            }
            string text = (string)ValtaLor.Provider.Cache.GetCache(key);
            if (text == null)
            {
                // For example, m_where "isAudit=1 or x=2" with category 7 gives "(isAudit=1 or
                // x=2) and softClass=7". The parentheses stop the "or" from taking in the category
                // filter.
                string where = block.m_where;
                if (classWhere != "")
                {
                    where = where == "" ? classWhere : "(" + where + ") and " + classWhere;
                }
                // sortItem has the form "column,direction", such as "downCount,desc". An empty
                // sortItem adds no order by. A non-empty value without a comma makes sort[1]
                // throw.
                string[] sort = block.sortItem.Split(',');
                // itemCount rows are taken with the limit clause. For example, columnNames
                // "id,softName", table Ws_Software and itemCount 10 give "select id,softName from
                // Ws_Software ... limit 10".
                string sql = "select " + block.columnNames + " from " + block.tableName + (where == "" ? "" : " where " + where)
                    + (sort[0] == "" ? "" : " order by " + sort[0] + " " + sort[1]) + " limit " + block.itemCount;
                // The same Find method is used whatever table the block names.
                DataTable table = Ws_SoftwareView.Ws_Software_Find(sql);
                text = Render(block.cssClass, table, block.tableName);
                // The entry expires cacheTimeOut seconds after it is built, so 600 keeps it for
                // ten minutes. It is dropped sooner if the block's settings file changes.
                HttpRuntime.Cache.Insert(key, text,
                    new CacheDependency(HttpContext.Current.Server.MapPath("~/Config/Cache_" + blockName + ".xml")),
                    DateTime.Now.AddSeconds(block.cacheTimeOut), System.Web.Caching.Cache.NoSlidingExpiration);
            }
            return text;
        }

        /// <summary>
        /// 静态模块 {$Static.名称#}：保存时已生成的内容
        /// </summary>
        public string ReadsCache(string blockName)
        {
            // A static block runs no query. Its settings' cssClass is the finished content and is
            // cached as it is.
            if (ValtaLor.Provider.Cache.GetCache("Css_Total_" + blockName) == null)
            {
                Ws_blockSet block = GetBlockSet(blockName);
                if (block == null)
                {
                    return "";
                }
                ValtaLor.Provider.Cache.SetCache("Css_Total_" + blockName, block.cssClass, "~/Config/Cache_" + blockName + ".xml");
            }
            // The marker is replaced on every read, so the cached text keeps [网页扩展名] and follows a
            // change of the extension setting.
            return ((string)ValtaLor.Provider.Cache.GetCache("Css_Total_" + blockName)).Replace("[网页扩展名]", ExtName);
        }

        /// <summary>
        /// 静态模块 {$Static.名称#*}：静态模块是固定的列表，与分类无关
        /// </summary>
        public string ReadsCache(string blockName, int classId)
        {
            return ReadsCache(blockName);
        }
    }
}
