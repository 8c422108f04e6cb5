/*
 * Holds one user account as plain get/set properties over private fields: login details, contact
 * details, group, balances, status, and a recovery question with its answer. No property has
 * logic, so values read back exactly as set, and the class enforces none of the rules its
 * summaries state. A new instance has every string null and every number 0.
 */
namespace ValtaLor.Model
{
    public class Ws_User
    {
        public Ws_User()
        { }
        #region Model
        private int _id;
        private string _loginName;
        /// <summary>
        /// The password is kept as whatever string the caller assigns; this class does not
        /// transform or compare it.
        /// </summary>
        private string _password;
        private string _email;
        private string _chinaName;
        /// <summary>
        /// Contact numbers such as qqNum, msnNum, phone and mobilePhone are strings, so leading
        /// zeros and symbols like + are kept as given, and no format is checked.
        /// </summary>
        private string _qqNum;
        private string _msnNum;
        private string _phone;
        private string _mobilePhone;
        private string _homePage;
        private string _address;
        private string _intro;
        /// <summary>
        /// No method here increments it; callers change it by setting the whole value.
        /// </summary>
        private int _favCount;
        /// <summary>
        /// groupID and groupName are separate fields, so changing one does not change the other,
        /// and callers keep them consistent.
        /// </summary>
        private int _groupID;
        private string _groupName;
        /// <summary>
        /// moneyCount is a double while pointCount is an int, so only the balance can hold
        /// fractions; for example, 2.5 fits moneyCount, but pointCount holds only whole numbers.
        /// </summary>
        private double _moneyCount;
        private int _pointCount;
        private int _userStatus;
        /// <summary>
        /// question and answer are stored as plain strings; this class does not compare a given
        /// answer against them.
        /// </summary>
        private string _question;
        private string _answer;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string loginName
        {
            set { _loginName = value; }
            get { return _loginName; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string password
        {
            set { _password = value; }
            get { return _password; }
        }
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string email
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 中文名
        /// </summary>
        public string chinaName
        {
            set { _chinaName = value; }
            get { return _chinaName; }
        }
        /// <summary>
        /// QQ号码
        /// </summary>
        public string qqNum
        {
            set { _qqNum = value; }
            get { return _qqNum; }
        }
        /// <summary>
        /// MSN
        /// </summary>
        public string msnNum
        {
            set { _msnNum = value; }
            get { return _msnNum; }
        }
        /// <summary>
        /// 固定电话
        /// </summary>
        public string phone
        {
            set { _phone = value; }
            get { return _phone; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string mobilePhone
        {
            set { _mobilePhone = value; }
            get { return _mobilePhone; }
        }
        /// <summary>
        /// 个人主页
        /// </summary>
        public string homePage
        {
            set { _homePage = value; }
            get { return _homePage; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 简介
        /// </summary>
        public string intro
        {
            set { _intro = value; }
            get { return _intro; }
        }
        /// <summary>
        /// 访问的次数
        /// </summary>
        public int favCount
        {
            set { _favCount = value; }
            get { return _favCount; }
        }
        /// <summary>
        /// 用户组ID
        /// </summary>
        public int groupID
        {
            set { _groupID = value; }
            get { return _groupID; }
        }
        /// <summary>
        /// 用户组名称
        /// </summary>
        public string groupName
        {
            set { _groupName = value; }
            get { return _groupName; }
        }
        /// <summary>
        /// 金币数
        /// </summary>
        public double moneyCount
        {
            set { _moneyCount = value; }
            get { return _moneyCount; }
        }
        /// <summary>
        /// 积分数
        /// </summary>
        public int pointCount
        {
            set { _pointCount = value; }
            get { return _pointCount; }
        }
        /// <summary>
        /// 用户状态0为正常1为锁定
        /// </summary>
        public int userStatus
        {
            // Any int is accepted, not only the two values the summary gives; a new user has 0.
            set { _userStatus = value; }
            get { return _userStatus; }
        }
        /// <summary>
        /// 提示问题
        /// </summary>
        public string question
        {
            set { _question = value; }
            get { return _question; }
        }
        /// <summary>
        /// 提示问题的答案
        /// </summary>
        public string answer
        {
            set { _answer = value; }
            get { return _answer; }
        }
        #endregion Model

    }
}
