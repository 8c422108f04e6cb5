/*
 * Holds one option of a vote, tied to its vote by voteID, with its vote count and share as plain
 * properties.
 */
namespace ValtaLor.Model
{
    public class Ws_VoteItem
    {
        public Ws_VoteItem()
        { }
        #region Model
        private int _id;
        private int _voteID;
        private string _item;
        private int _voteCount;
        private int _votePersent;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 投票ID
        /// </summary>
        public int voteID
        {
            set { _voteID = value; }
            get { return _voteID; }
        }
        /// <summary>
        /// 选项
        /// </summary>
        public string item
        {
            set { _item = value; }
            get { return _item; }
        }
        /// <summary>
        /// 票数
        /// </summary>
        public int voteCount
        {
            set { _voteCount = value; }
            get { return _voteCount; }
        }
        /// <summary>
        /// 票百分比
        /// </summary>
        public int votePersent
        {
            // votePersent is an int that nothing here derives from voteCount, so a caller computes
            // and sets it; 1 vote of 3 must be stored as 33 or 34, since an int cannot hold a
            // fraction.
            set { _votePersent = value; }
            get { return _votePersent; }
        }
        #endregion Model

    }
}
