using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Caching;
using System.Xml.Serialization;
using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Provider.Text;

namespace ValtaLor.Business
{
    /// <summary>
    /// 模板与页面块的内容生成
    /// </summary>
    public class StaticPage
    {
        /// <summary>
        /// 字段名对应的说明（模板占位符中显示的名称）
        /// </summary>
        public string GetValue(string columnName, string tableName)
        {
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
                if (row["description"].ToString() == placeholder || string.Compare(row["cname"].ToString(), placeholder, true) == 0)
                {
                    return row["cname"].ToString();
                }
            }
            return placeholder;
        }

        /// <summary>
        /// 模板中 {$名称} 占位符的名称列表
        /// </summary>
        public IList GetStrList(string template)
        {
            ArrayList list = new ArrayList();
            foreach (Match m in Regex.Matches(template, @"\{\$([^{}$]+)\}"))
            {
                list.Add(m.Groups[1].Value);
            }
            return list;
        }
    
        /// <summary>
        /// 模块设定（Config/Cache_名称.xml，缓存依赖于该文件），不存在时为 null
        /// </summary>
        private static Ws_blockSet GetBlockSet(string blockName)
        {
            string path = HttpContext.Current.Server.MapPath("~/Config/Cache_" + blockName + ".xml");
            if (ValtaLor.Provider.Cache.GetCache("Cache_" + blockName) == null)
            {
                if (!File.Exists(path))
                {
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
            string loop = Strings.CollectIntercept(css, "{$for}", "{$endfor}");
            IList names = GetStrList(loop);
            StringBuilder sb = new StringBuilder(css.Substring(0, css.LastIndexOf("{$for}")));
            foreach (DataRow row in table.Rows)
            {
                string item = loop;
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
            sb.Append(css.Substring(css.LastIndexOf("{$endfor}") + 9));
            return sb.ToString().Replace("[网页扩展名]", new PageExtend().ValuedSystemParamters.VisualStaticPageExtName);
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
            return ReadBlock(blockName, "softClass=" + classId, "Css_Total_" + blockName + "_" + classId);
        }

        private string ReadBlock(string blockName, string classWhere, string key)
        {
            Ws_blockSet block = GetBlockSet(blockName);
            if (block == null)
            {
                return "";
            }
            if (ValtaLor.Provider.Cache.GetCache(key) == null)
            {
                string where = block.m_where;
                if (classWhere != "")
                {
                    where = where == "" ? classWhere : "(" + where + ") and " + classWhere;
                }
                string[] sort = block.sortItem.Split(',');
                string sql = "select " + block.columnNames + " from " + block.tableName + (where == "" ? "" : " where " + where)
                    + (sort[0] == "" ? "" : " order by " + sort[0] + " " + sort[1]) + " limit " + block.itemCount;
                DataTable table = Ws_SoftwareView.Ws_Software_Find(sql);
                HttpRuntime.Cache.Insert(key, Render(block.cssClass, table, block.tableName),
                    new CacheDependency(HttpContext.Current.Server.MapPath("~/Config/Cache_" + blockName + ".xml")),
                    DateTime.Now.AddSeconds(block.cacheTimeOut), Cache.NoSlidingExpiration);
            }
            return (string)ValtaLor.Provider.Cache.GetCache(key);
        }

        /// <summary>
        /// 静态模块 {$Static.名称#}：保存时已生成的内容
        /// </summary>
        public string ReadsCache(string blockName)
        {
            if (ValtaLor.Provider.Cache.GetCache("Css_Total_" + blockName) == null)
            {
                Ws_blockSet block = GetBlockSet(blockName);
                if (block == null)
                {
                    return "";
                }
                ValtaLor.Provider.Cache.SetCache("Css_Total_" + blockName, block.cssClass, "~/Config/Cache_" + blockName + ".xml");
            }
            return ((string)ValtaLor.Provider.Cache.GetCache("Css_Total_" + blockName)).Replace("[网页扩展名]", new PageExtend().ValuedSystemParamters.VisualStaticPageExtName);
        }
    }
}
