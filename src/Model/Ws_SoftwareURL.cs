/*
 * Holds one download address for a piece of software as plain get/set properties, tied to the
 * software only by the softID number.
 */
namespace ValtaLor.Model
{
    public class Ws_SoftwareURL
    {
        public Ws_SoftwareURL()
        { }
        #region Model
        private int _id;
        private int _serviceProvider;
        private int _softID;
        private string _serverName;
        private string _URL;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 上传类型1：站内上传；2站外服务器；3：用户自行发布
        /// </summary>
        public int serviceProvider
        {
            // Any int is stored; the class does not limit it to the three values the summary
            // lists, and a new object has 0.
            set { _serviceProvider = value; }
            get { return _serviceProvider; }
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
        /// 服务器地名
        /// </summary>
        public string serverName
        {
            set { _serverName = value; }
            get { return _serverName; }
        }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string URL
        {
            // Kept as raw text with no format check.
            set { _URL = value; }
            get { return _URL; }
        }
        #endregion Model

    }
}
