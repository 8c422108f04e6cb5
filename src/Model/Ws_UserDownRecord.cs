/*
 * Records one download by a user as plain properties, storing both the user and the software by id
 * and by a name string.
 */
using System;

namespace ValtaLor.Model
{
    public class Ws_UserDownRecord
    {
        public Ws_UserDownRecord()
        { }
        #region Model
        private int _id;
        private DateTime _addTime;
        /// <summary>
        /// userLoginName and softwareName are set independently of userID and softwareID, so they
        /// keep whatever text was given even if the ids change.
        /// </summary>
        private int _userID;
        private string _userLoginName;
        private int _softwareID;
        private string _softwareName;
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        public DateTime addTime
        {
            // DateTime.MinValue until set; the class does not stamp the time itself.
            set { _addTime = value; }
            get { return _addTime; }
        }
        /// <summary>
        /// 下载者
        /// </summary>
        public int userID
        {
            set { _userID = value; }
            get { return _userID; }
        }
        public string userLoginName
        {
            set { _userLoginName = value; }
            get { return _userLoginName; }
        }
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softwareID
        {
            set { _softwareID = value; }
            get { return _softwareID; }
        }
        public string softwareName
        {
            set { _softwareName = value; }
            get { return _softwareName; }
        }
        #endregion Model

    }
}
