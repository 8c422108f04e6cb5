/*
 * Holds one link record as plain get/set properties over private fields, with no logic or
 * validation, so every value reads back exactly as it was last set.
 */
using System;

namespace ValtaLor.Model
{
    public class Ws_Link
    {
        /// <summary>
        /// Leaves every field at its default: the ints are 0, the strings null, and addTime is
        /// DateTime.MinValue until a caller sets it.
        /// </summary>
        public Ws_Link()
        { }
        #region Model
        private int _id;
        private string _linkText;
        private int _linkClass;
        /// <summary>
        /// LOGOURL and URL are kept as raw strings, and nothing here checks that either is a
        /// well-formed address.
        /// </summary>
        private string _LOGOURL;
        private string _URL;
        private DateTime _addTime;
        private int _orderId;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 链接的文字描述
        /// </summary>
        public string linkText
        {
            set { _linkText = value; }
            get { return _linkText; }
        }
        /// <summary>
        /// 链接的分类ID
        /// </summary>
        public int linkClass
        {
            set { _linkClass = value; }
            get { return _linkClass; }
        }
        /// <summary>
        /// 包含Logo图片
        /// </summary>
        public string LOGOURL
        {
            set { _LOGOURL = value; }
            get { return _LOGOURL; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string URL
        {
            set { _URL = value; }
            get { return _URL; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime addTime
        {
            set { _addTime = value; }
            get { return _addTime; }
        }
        /// <summary>
        /// 排序依据
        /// </summary>
        public int orderId
        {
            // Stored as given; any sorting by orderId is done by whoever reads the records, and
            // equal values are accepted.
            set { _orderId = value; }
            get { return _orderId; }
        }
        #endregion Model

    }
}
