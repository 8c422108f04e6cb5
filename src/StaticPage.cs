using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using ValtaLor.DAL;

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
    }
}
