/*
 * Describes one software category as plain properties, with parentClassID naming another
 * category's id by number only. Values are stored without checks.
 */
using System;

namespace ValtaLor.Model
{
    public class Ws_SoftwareClass
    {
        public Ws_SoftwareClass()
        { }
        #region Model
        private int _id;
        private string _className;
        private int _parentClassID;
        private DateTime _lastCountTime;
        private string _remark;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string className
        {
            set { _className = value; }
            get { return _className; }
        }
        /// <summary>
        /// 上层分类ID
        /// </summary>
        public int parentClassID
        {
            // Stored as given and not compared with id or any other category; it is 0 until set.
            set { _parentClassID = value; }
            get { return _parentClassID; }
        }
        public DateTime lastCountTime
        {
            // Stays DateTime.MinValue until a caller sets it; nothing in the class updates it.
            set { _lastCountTime = value; }
            get { return _lastCountTime; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        #endregion Model
    }
}
