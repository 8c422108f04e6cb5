/*
 * Carries one reply record as pass-through properties over private fields: the replying user, the
 * reply text, a score and a review flag. The class computes and checks nothing.
 */
using System;

namespace ValtaLor.Model
{
    public class Ws_Reply
    {
        /// <summary>
        /// All fields start at their defaults: ints are 0, strings null and addTime
        /// DateTime.MinValue, so a new reply has hasAud 0 until it is set.
        /// </summary>
        public Ws_Reply()
        { }
        #region Model
        private int _id;
        private int _softID;
        /// <summary>
        /// userID and userLoginName are stored independently, so a caller that changes one must
        /// update the other to keep them matching.
        /// </summary>
        private int _userID;
        private string _userLoginName;
        /// <summary>
        /// Held as text and not parsed, so any string is stored unchanged.
        /// </summary>
        private string _IPAddress;
        private DateTime _addTime;
        private string _replyContent;
        private int _rating;
        private int _hasAud;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softID
        {
            set { _softID = value; }
            get { return _softID; }
        }
        /// <summary>
        /// 评论者ID
        /// </summary>
        public int userID
        {
            set { _userID = value; }
            get { return _userID; }
        }
        /// <summary>
        /// 评论者登录名
        /// </summary>
        public string userLoginName
        {
            set { _userLoginName = value; }
            get { return _userLoginName; }
        }
        /// <summary>
        /// 评论者IP地址
        /// </summary>
        public string IPAddress
        {
            set { _IPAddress = value; }
            get { return _IPAddress; }
        }
        /// <summary>
        /// 评论时间
        /// </summary>
        public DateTime addTime
        {
            set { _addTime = value; }
            get { return _addTime; }
        }
        /// <summary>
        /// 评论内容
        /// </summary>
        public string replyContent
        {
            set { _replyContent = value; }
            get { return _replyContent; }
        }
        /// <summary>
        /// 评分
        /// </summary>
        public int rating
        {
            // Any int is accepted; the class sets no minimum or maximum score.
            set { _rating = value; }
            get { return _rating; }
        }
        /// <summary>
        /// 审核状态1已审核0待审核
        /// </summary>
        public int hasAud
        {
            // The setter takes any int, not only the two values the summary lists.
            set { _hasAud = value; }
            get { return _hasAud; }
        }
        #endregion Model

    }
}
