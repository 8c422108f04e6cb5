/*
 * Supplies Web Forms pages with shared helpers: request values, cookies, login and identity checks
 * against the Ws_User table, three XML configuration files, option lists from DropDownList.xml and
 * ServerList.xml, log rows and message rows. Each configuration section follows one cycle: GetX
 * looks in ValtaLor.Provider.Cache, and on a miss DeserializeX reads the file or writes a default
 * one. SerializationX overwrites the file and clears the cache key, so the next GetX reloads it.
 * UserLogin writes the userName, userid and userPassword cookies, and GetOperUser later checks
 * userPassword against a token built again from the stored user. The static helpers create a new
 * PageExtend to reach the instance readers.
 */
using System;
using System.Text;
using ValtaLor.Provider;
using ValtaLor.Model;
using ValtaLor.DAL;
using System.Xml;
using ValtaLor.Down;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.IO;
using ValtaLor.Provider.Text;
using ValtaLor.Data.Provider;
using System.Web;
using ValtaLor.Provider.Security;
using System.Data;
using System.Data.SqlClient;

namespace ValtaLor.Business
{
    /// <summary>
    /// Intended as a base class, so derived pages call these protected helpers on the current
    /// request.
    /// </summary>
    public class PageExtend : System.Web.UI.Page
    {
        /// <summary>
        /// These constants are passed to LogUserAgent as the logClass value; UserLogin passes
        /// 用户登陆失败 when no user matches.
        /// </summary>
        public const int 用户登陆失败 = 1;
        public const int 管理员登陆失败 = 2;
        public const int 程序错误 = 3;
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// 限制IP客户端访问提交动作
        /// </summary>
        protected void RefuseIps()
        {
            string remoteIp = StringExt.GetRemoteAddr();
            string RefuseIPs = ValuedSystemParamters.RefuseIP;
            // An empty RefuseIP still yields one empty entry, which can only equal an empty remote
            // address.
            string[] IPArray = RefuseIPs.Split(',');
            int length = IPArray.Length;
            for (int j = 0; j < length; j++)
            {
                if (IPArray[j] == remoteIp)
                {
                    // The response is cleared first so that only the alert script from
                    // Js.AlertAndClose is sent.
                    Response.Clear();
                    ValtaLor.Provider.Text.Js.AlertAndClose("对不起，您的IP地址不允许访问该网站！");
                    // Response.End stops the request by raising ThreadAbortException, so the loop
                    // and the rest of the page do not run after a match.
                    Response.End();
                }
            }
        }
        /// <summary>
        /// Transfers to Error.&lt;ext&gt;?errorType=&lt;error&gt;, where the extension comes from
        /// VisualStaticPageExtName. Concatenating the enum inserts its ToString form, which is the
        /// member name for a named value.
        /// </summary>
        protected void handError(ErrorType error)
        {
            try
            {
                HttpContext.Current.Response.Clear();
                Server.Transfer("~/Error." + this.ValuedSystemParamters.VisualStaticPageExtName + "?errorType=" + error);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Server.Transfer ends the request with ThreadAbortException, which is rethrown so
                // the transfer completes. Any other failure is swallowed, and the calling page
                // then carries on.
                throw;
            }
            catch (Exception)
            {
            }
        }

        #region Cookie

        /// <summary>
        /// Tests the request cookie, not the response. When the browser did not send the key, a new
        /// cookie with a two-day expiry is added. Otherwise only the value of the response cookie
        /// under that key is set; that branch gives no expiry or domain.
        /// </summary>
        protected void SetCookie(object key, object values)
        {
            if (System.Web.HttpContext.Current.Request.Cookies[key.ToString()] == null)
            {
                HttpCookie cookie = new HttpCookie(key.ToString(), values.ToString());
                cookie.Expires = DateTime.Now.AddDays(2);
                System.Web.HttpContext.Current.Response.Cookies.Add(cookie);
            }
            else
            {
                System.Web.HttpContext.Current.Response.Cookies[key.ToString()].Value = values.ToString();
            }
        }
        /// <summary>
        /// Treats a missing cookie and an empty value the same way, returning null for both.
        /// Callers therefore only need a null test, and a cookie set to "" reads as absent.
        /// </summary>
        protected string GetCookie(object key)
        {
            if (ValtaLor.Provider.Cookies.Get(key.ToString()) == null)
            {
                return null;
            }
            else
            {
                string values = ValtaLor.Provider.Cookies.Get(key.ToString()).Value;
                return values.Equals("") ? null : values;

            }
        }

        /// <summary>
        /// Acts only when GetCookie sees a non-empty value. It then sends a cookie of the same name
        /// that expired a day ago, which makes the browser drop it.
        /// </summary>
        protected void RemoveCookie(object key)
        {
            if (GetCookie(key.ToString()) != null)
            {
                HttpCookie cookie = new HttpCookie(key.ToString());
                cookie.Expires = DateTime.Now.AddDays(-1);
                // The domain is set exactly as UserLogin sets it, so the expiring cookie targets
                // the same cookie the browser stored. The value "localhost" means no Domain is
                // set.
                if (ValuedSystemParamters.CookieDomainField != "localhost")
                {
                    cookie.Domain = ValuedSystemParamters.CookieDomainField;
                }
                Response.Cookies.Add(cookie);
            }
        }

        #endregion

        #region 获取request对象的值

        /// <summary>
        /// 获取Int类型编号的值
        /// </summary>
        /// <param name="key">Request的参数名</param>
        /// <returns>Int类型键值</returns>
        public int RequestInt(object key)
        {
            // Returns int.MinValue as a "no value" sentinel when the key is absent from both the
            // query string and the form.
            if (HttpContext.Current.Request.QueryString[key.ToString()] == null && HttpContext.Current.Request.Form[key.ToString()] == null)
            {
                return int.MinValue;
            }
            try
            {
                // The form value wins when it parses. If it does not, the code falls through to
                // the query string: form "abc" with query "5" returns 5, and form "7" with query
                // "9" returns 7.
                if (HttpContext.Current.Request.Form[key.ToString()] != null)
                {
                    try
                    {
                        return int.Parse(HttpContext.Current.Request.Form[key.ToString()]);
                    }
                    catch
                    {

                    }
                }
                // When only the form had the key but it was not numeric, the query value is null
                // here. int.Parse then throws, and the catch turns that into int.MinValue.
                return int.Parse(HttpContext.Current.Request.QueryString[key.ToString()]);
            }
            catch
            {
                return int.MinValue;
            }
        }

        /// <summary>
        /// 获取String类型编号的值
        /// </summary>
        /// <param name="key">Request的参数名</param>
        /// <returns>String类型键值</returns>
        public string RequestString(object key)
        {
            // The form is read before the query string. The value goes through SqlEncode first and
            // HtmlEncode second. A missing key returns "" rather than null.
            if (HttpContext.Current.Request.Form[key.ToString()] != null)
                return Strings.HtmlEncode(Strings.SqlEncode(HttpContext.Current.Request.Form[key.ToString()]));
            if (HttpContext.Current.Request.QueryString[key.ToString()] != null)
                return Strings.HtmlEncode(Strings.SqlEncode(HttpContext.Current.Request.QueryString[key.ToString()]));
            return "";
        }
        #endregion

        #region 系统配置属性
        /// <summary>
        /// FileMode.Create truncates the file or creates it, so the XML always holds exactly the
        /// object passed in.
        /// </summary>
        public void SerializationSystemParamters(SystemParamters systemparamters)
        {

            XmlSerializer xs = new XmlSerializer(typeof(SystemParamters));
            Stream stream = new FileStream(HttpContext.Current.Server.MapPath("~/Config/systemparamters.xml"), FileMode.Create,
                FileAccess.Write);
            xs.Serialize(stream, systemparamters);
            stream.Close();
            stream.Dispose();
            // Clearing the cache entry after the write makes the next GetSystemParamters read the
            // new file instead of the old object.
            if (ValtaLor.Provider.Cache.GetCache("systemparamters") != null)
            {
                ValtaLor.Provider.Cache.Clear("systemparamters");
            }
        }

        /// <summary>
        /// Reads the XML at the given virtual path into a SystemParamters.
        /// </summary>
        public SystemParamters DeserializeSystemParamters(string path)
        {
            if (File.Exists(Server.MapPath(path)))
            {
                SystemParamters systemparamters = new SystemParamters();
                FileStream stream = null;
                XmlSerializer xs = new XmlSerializer(typeof(SystemParamters));
                stream = new FileStream(HttpContext.Current.Server.MapPath(path), FileMode.Open, FileAccess.Read);
                systemparamters = (SystemParamters)xs.Deserialize(stream);
                stream.Close();
                return systemparamters;
            }
            else
            {
                // The default is always written to ~/Config/systemparamters.xml, whatever path was
                // passed in. The object returned is another fresh default, not the instance that
                // was saved.
                this.SerializationSystemParamters(new SystemParamters());
                return new SystemParamters();
            }
        }
        //获取系统配置对象
        public SystemParamters GetSystemParamters()
        {
            // Lookup on the cache first: the file is read only when the key is missing, after a
            // serialize clears it or at first use.
            if (ValtaLor.Provider.Cache.GetCache("systemparamters") == null)
            {
                SystemParamters systemparamters = DeserializeSystemParamters("~/Config/systemparamters.xml");
                // Unlike the reply and user sections, this SetCache call also passes the file's
                // physical path as a third argument.
                ValtaLor.Provider.Cache.SetCache("systemparamters", systemparamters, Server.MapPath("~/Config/systemparamters.xml"));
            }
            return (SystemParamters)ValtaLor.Provider.Cache.GetCache("systemparamters");
        }

        /// <summary>
        /// Each read of this property does a new cache lookup. Code that reads several settings in
        /// a row repeats the lookup for each one.
        /// </summary>
        public SystemParamters ValuedSystemParamters
        {
            get { return this.GetSystemParamters(); }
        }
        #endregion

        #region 回复配置属性
        /// <summary>
        /// Same pattern as SerializationSystemParamters: overwrite replyconfig.xml, then drop the
        /// cache key so the next read reloads it.
        /// </summary>
        public void Serializationreplyconfig(ReplyConfig replyconfig)
        {

            XmlSerializer xs = new XmlSerializer(typeof(ReplyConfig));
            Stream stream = new FileStream(HttpContext.Current.Server.MapPath("~/Config/replyconfig.xml"), FileMode.Create,
                FileAccess.Write);
            xs.Serialize(stream, replyconfig);
            stream.Close();
            stream.Dispose();
            if (ValtaLor.Provider.Cache.GetCache("replyconfig") != null)
            {
                ValtaLor.Provider.Cache.Clear("replyconfig");
            }
        }

        /// <summary>
        /// A missing file produces a default ReplyConfig on disk at the fixed replyconfig.xml path,
        /// and a separate default object is returned.
        /// </summary>
        public ReplyConfig Deserializereplyconfig(string path)
        {
            if (File.Exists(Server.MapPath(path)))
            {
                ReplyConfig replyconfig = new ReplyConfig();
                FileStream stream = null;
                XmlSerializer xs = new XmlSerializer(typeof(ReplyConfig));
                stream = new FileStream(HttpContext.Current.Server.MapPath(path), FileMode.Open, FileAccess.Read);
                replyconfig = (ReplyConfig)xs.Deserialize(stream);
                stream.Close();
                return replyconfig;
            }
            else
            {
                this.Serializationreplyconfig(new ReplyConfig());
                return new ReplyConfig();
            }
        }
        //获取回复配置对象
        public ReplyConfig Getreplyconfig()
        {
            // Cached under "replyconfig" with no file path argument.
            if (ValtaLor.Provider.Cache.GetCache("replyconfig") == null)
            {
                ReplyConfig replyconfig = Deserializereplyconfig("~/Config/replyconfig.xml");
                ValtaLor.Provider.Cache.SetCache("replyconfig", replyconfig);
            }
            return (ReplyConfig)ValtaLor.Provider.Cache.GetCache("replyconfig");
        }

        public ReplyConfig ValuedReplyConfig
        {
            get { return this.Getreplyconfig(); }
        }
        #endregion

        #region 用户配置属性
        /// <summary>
        /// Overwrites userconfig.xml, then clears "userconfig" from the cache.
        /// </summary>
        public void Serializationuserconfig(UserConfig userconfig)
        {

            XmlSerializer xs = new XmlSerializer(typeof(UserConfig));
            Stream stream = new FileStream(HttpContext.Current.Server.MapPath("~/Config/userconfig.xml"), FileMode.Create,
                FileAccess.Write);
            xs.Serialize(stream, userconfig);
            stream.Close();
            stream.Dispose();
            if (ValtaLor.Provider.Cache.GetCache("userconfig") != null)
            {
                ValtaLor.Provider.Cache.Clear("userconfig");
            }
        }

        /// <summary>
        /// A missing file makes this write a default UserConfig to the fixed userconfig.xml path,
        /// and it returns another default.
        /// </summary>
        public UserConfig Deserializeuserconfig(string path)
        {
            if (File.Exists(Server.MapPath(path)))
            {
                UserConfig userconfig = new UserConfig();
                FileStream stream = null;
                XmlSerializer xs = new XmlSerializer(typeof(UserConfig));
                stream = new FileStream(HttpContext.Current.Server.MapPath(path), FileMode.Open, FileAccess.Read);
                userconfig = (UserConfig)xs.Deserialize(stream);
                stream.Close();
                return userconfig;
            }
            else
            {
                this.Serializationuserconfig(new UserConfig());
                return new UserConfig();
            }
        }
        //获取用户配置对象
        public UserConfig Getuserconfig()
        {
            // Cached under "userconfig" with no file path argument.
            if (ValtaLor.Provider.Cache.GetCache("userconfig") == null)
            {
                UserConfig userconfig = Deserializeuserconfig("~/Config/userconfig.xml");
                ValtaLor.Provider.Cache.SetCache("userconfig", userconfig);
            }
            return (UserConfig)ValtaLor.Provider.Cache.GetCache("userconfig");
        }

        public UserConfig ValuedUserConfig
        {
            get { return this.Getuserconfig(); }
        }
        #endregion

        #region 用户信息


        /// <summary>
        /// 用户登陆验证
        /// </summary>
        /// <param name="userName">登录名</param>
        /// <param name="passWord">密码</param>
        /// <returns>是否匹配</returns>
        protected static bool UserLogin(string userName, string passWord)
        {
            // The password is passed through SqlEncode before hashing, so the stored password
            // column must equal Md5 of the encoded text for a login to match. CheckUser applies
            // the same encode-then-hash step.
            SqlHelper query = new SqlHelper(SqlExt.ConnStr);
            userName = ValtaLor.Provider.Text.Strings.SqlEncode(userName);
            passWord = ValtaLor.Provider.Text.Strings.SqlEncode(passWord);
            passWord = Encrypt.Md5(passWord);

            string SQL = "select id from Ws_User where loginName='" + userName + "' and password='" + passWord + "'";
            // Only the first row is used, and its id loads the full Ws_User that the cookies are
            // built from.
            IDataReader UserReader = query.ExecuteReader(CommandType.Text, SQL);
            if (UserReader.Read())
            {
                Model.Ws_User opUser = ValtaLor.DAL.Ws_UserView.Ws_User_Select(Convert.ToInt32(UserReader["id"]));
                // All three cookies live for ten days. The userid cookie takes column 0, which is
                // the selected id. userPassword holds the UserToken signature, not the password.
                HttpCookie cookieName = new HttpCookie("userName", opUser.loginName);
                cookieName.Expires = DateTime.Now.AddDays(10);
                HttpCookie cookieid = new HttpCookie("userid", UserReader[0].ToString());
                cookieid.Expires = DateTime.Now.AddDays(10);
                HttpCookie cookiepwd = new HttpCookie("userPassword", UserToken(opUser));
                cookiepwd.Expires = DateTime.Now.AddDays(10);
                // Each new PageExtend reads the configuration again through the cache. The domain
                // is left unset when the setting is "localhost".
                if (new PageExtend().ValuedSystemParamters.CookieDomainField != "localhost")
                {
                    cookieName.Domain = new PageExtend().ValuedSystemParamters.CookieDomainField;
                    cookieid.Domain = new PageExtend().ValuedSystemParamters.CookieDomainField;
                    cookiepwd.Domain = new PageExtend().ValuedSystemParamters.CookieDomainField;
                }

                ValtaLor.Provider.Cookies.Save(cookieName);
                ValtaLor.Provider.Cookies.Save(cookieid);
                ValtaLor.Provider.Cookies.Save(cookiepwd);
                UserReader.Close();
                return true;
            }
            UserReader.Close();
            // A failed match writes a log row with type 用户登陆失败 and an empty message.
            new PageExtend().LogUserAgent(用户登陆失败, "");
            return false;
        }
        /// <summary>
        /// Returns the matched user id, or int.MinValue when neither query finds a row.
        /// </summary>
        protected static int CheckUser(string userName, string MD5Password)
        {
            int state = int.MinValue;
            SqlHelper query = new SqlHelper(SqlExt.ConnStr);
            userName = ValtaLor.Provider.Text.Strings.SqlEncode(userName);
            MD5Password = ValtaLor.Provider.Text.Strings.SqlEncode(MD5Password);
            // Two lookups follow. SQL compares the password column with the given value as is.
            // SQL1 compares it with Md5 of that value. Passing a stored hash h matches the first
            // query; passing plain text p matches the second when the column holds
            // Md5(SqlEncode(p)), the same value UserLogin checks.
            string SQL = "select id from Ws_User where loginName='" + userName + "' and password='" + MD5Password + "'";
            string SQL1 = "select id from Ws_User where loginName='" + userName + "' and password='" + ValtaLor.Provider.Security.Encrypt.Md5(MD5Password) + "'";
            IDataReader UserReader = query.ExecuteReader(CommandType.Text, SQL, SqlHelper.ConnClose.Yes);
            if (UserReader.Read())
            {
                state = Convert.ToInt32(UserReader["id"].ToString());

            }
            UserReader.Close();
            UserReader = null;

            // Runs after the first reader is closed. A match here overwrites any id found by the
            // first query.
            IDataReader UserReader1 = query.ExecuteReader(CommandType.Text, SQL1, SqlHelper.ConnClose.Yes);
            if (UserReader1.Read())
            {
                state = Convert.ToInt32(UserReader1["id"].ToString());
            }
            UserReader1.Close();
            UserReader1 = null;
            return state;
        }

        /// <summary>
        /// 登录Cookie（userPassword）的校验值：用Cookie密钥签名的用户编号和密码，不是密码本身
        /// </summary>
        private static string UserToken(Model.Ws_User user)
        {
            // Signs "id:password" with CookieValidationKey. For user 42 with stored password h,
            // the signed text is "42:h". Changing the key or the user's password changes the
            // token, so existing userPassword cookies stop matching in GetOperUser.
            return Encrypt.Hmac(new PageExtend().ValuedSystemParamters.CookieValidationKey, user.id + ":" + user.password);
        }

        /// <summary>
        /// 用户退出时的处理方式
        /// </summary>
        protected void UserLogout()
        {
            // Removes the three cookies UserLogin writes. RemoveCookie sends an expired copy only
            // for those the browser actually sent.
            this.RemoveCookie("userName");
            this.RemoveCookie("userid");
            this.RemoveCookie("userPassword");
        }

        /// <summary>
        /// 获取操作的管理员信息
        /// </summary>
        /// <returns>管理员信息</returns>
        protected Model.Ws_User GetOperUser()
        {
            // A missing or empty userid cookie gives int.MinValue. A non-numeric value makes
            // Convert.ToInt32 throw.
            int id = GetCookie("userid") == null ? int.MinValue : Convert.ToInt32(GetCookie("userid"));
            // The id > 0 test skips the database for the sentinel, for zero and for negative ids.
            if (id > 0)
            {
                Model.Ws_User user = Ws_UserView.Ws_User_Select(id);
                // The user is trusted only when the cookie equals a token computed again from the
                // current database row.
                if (GetCookie("userPassword") == UserToken(user))
                {
                    return user;
                }
            }
            // Failure returns a placeholder Ws_User with id int.MinValue instead of null, so
            // callers test the id.
            Model.Ws_User u = new Ws_User();
            u.id = int.MinValue;
            return u;
        }

        /// <summary>
        /// Each access parses the cookies again and selects the user row again.
        /// </summary>
        public Model.Ws_User opuser
        {
            get { return this.GetOperUser(); }
        }
        #endregion



        /// <summary>
        /// 通过在配置文件（DropDownList.xml）的常量名，根据值得到名称
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="ConstName">常量名称</param>
        /// <returns>对应的名称</returns>
        public string GetShowStringsOfDropDownList(string value, string ConstName)
        {

            StringBuilder sb = new StringBuilder();
            // Every comma-separated value is mapped to its display name, and the results are
            // joined with commas. Values with no entry leave empty segments: "1,9" with 1 named
            // "A" and 9 absent gives "A,". A null value makes Split throw.
            string[] values = value.Split(',');
            foreach (string s in values)
            {
                sb.Append(GetShowStringOfDropDownList(s, ConstName) + ",");
            }
            if (sb.Length > 0)
            {
                // Drops the one trailing comma left by the loop.
                return sb.ToString().Substring(0, sb.Length - 1);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 通过在配置文件（DropDownList.xml）的常量名，根据值得到名称
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="ConstName">常量名称</param>
        /// <returns>对应的名称</returns>
        public string GetShowStringOfDropDownList(string value, string ConstName)
        {
            // Each call loads DropDownList.xml again. An unknown ConstName yields null, and the
            // foreach then throws NullReferenceException.
            XmlNodeList xmllist = GetRadioItemByConstName(ConstName);
            foreach (XmlNode node in xmllist)
            {
                // The first item whose Value matches wins. No match returns "".
                if (node.Attributes["Value"].Value == value)
                {
                    return node.Attributes["Name"].Value;
                }

            }
            return "";
        }


        /// <summary>
        /// Loads DropDownList.xml on every call. With XmlResolver set to null, the document
        /// resolves no external resources while loading.
        /// </summary>
        protected XmlNodeList GetRadioItemByConstName(string constName)
        {
            XmlNodeList items = null;
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(Server.MapPath("~/Config/DropDownList.xml"));
            XmlNode root = xml.DocumentElement;
            XmlNodeList nodes = root.ChildNodes;
            // Every child of the root is read with Attributes["constName"], so each child must
            // carry that attribute. The loop does not stop at a match, so with duplicate constName
            // groups the last one is returned; no match returns null.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode nodeValues = nodes[i];
                if (nodeValues.Attributes["constName"].Value.Trim() == constName)
                {
                    items = nodeValues.ChildNodes;
                }
            }
            return items;
        }

        #region 获取ServerList配置相关

        /// <summary>
        /// 获取网站服务器列表
        /// </summary>
        /// <returns>配置文件的节点列表</returns>
        protected XmlNodeList GetServerNameList()
        {
            // Same scan as GetRadioItemByConstName, against ServerList.xml with the fixed name
            // "ServerList". Every server helper below depends on that group existing.
            XmlNodeList items = null;
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(Server.MapPath("~/Config/ServerList.xml"));
            XmlNode root = xml.DocumentElement;
            XmlNodeList nodes = root.ChildNodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode nodeValues = nodes[i];
                if (nodeValues.Attributes["constName"].Value.Trim() == "ServerList")
                {
                    items = nodeValues.ChildNodes;
                }
            }
            return items;
        }
        #endregion
        //表单常用控件

        /// <summary>
        /// 通过配置文件的常量名，生成一个select控件，并选中某选项
        /// </summary>
        /// <param name="selectControlName"></param>
        /// <param name="ConstName">配置文件的常量名</param>
        /// <returns></returns>
        public string GetSelectControl(string selectControlName, string ConstName, string DefaultValue)
        {
            // Writes the select markup directly from the Name and Value attributes of each item in
            // the group.
            StringBuilder sb = new StringBuilder();
            sb.Append("<select  name=\"" + selectControlName + "\"> \r\n");
            XmlNodeList list = GetRadioItemByConstName(ConstName);
            for (int i = 0; i < list.Count; i++)
            {
                string name = list[i].Attributes["Name"].Value;
                string value = list[i].Attributes["Value"].Value;
                // Every option whose value equals DefaultValue gets selected="selected", so
                // duplicate values each receive it.
                if (value == DefaultValue)
                {
                    sb.Append("<option selected=\"selected\" value=\"" + value + "\">" + name + "</option> \r\n");
                }
                else
                {
                    sb.Append("<option value=\"" + value + "\">" + name + "</option> \r\n");
                }
            }
            sb.Append("</select> \r\n");
            return sb.ToString();
        }
        /// <summary>
        /// 通过配置文件的常量名，绑定控件
        /// </summary>
        /// <param name="dl">控件</param>
        /// <param name="ConstName">配置文件的常量名</param>
        protected void BindDropDownList(DropDownList dl, string ConstName, string DefaultValue)
        {
            // If several values equal DefaultValue, the last one sets SelectedIndex. With no
            // match, the selection stays at the list's own default.
            XmlNodeList nodelist = GetRadioItemByConstName(ConstName);
            dl.Items.Clear();
            for (int i = 0; i < nodelist.Count; i++)
            {
                string name = nodelist[i].Attributes["Name"].Value;
                string value = nodelist[i].Attributes["Value"].Value;
                dl.Items.Add(new ListItem(name, value));
                if (value == DefaultValue)
                {
                    // Index i is valid because the item was added just before and the list was
                    // cleared at the start.
                    dl.SelectedIndex = i;
                }
            }
        }
        /// <summary>
        /// 通过配置文件的常量名，绑定控件
        /// </summary>
        /// <param name="dl">控件</param>
        /// <param name="ConstName">配置文件的常量名</param>
        protected void BindDropDownList(DropDownList dl, string ConstName)
        {
            // Same binding without a preselected item.
            XmlNodeList nodelist = GetRadioItemByConstName(ConstName);
            dl.Items.Clear();
            for (int i = 0; i < nodelist.Count; i++)
            {
                string name = nodelist[i].Attributes["Name"].Value;
                string value = nodelist[i].Attributes["Value"].Value;
                dl.Items.Add(new ListItem(name, value));
            }
        }

        /// <summary>
        /// 通过配置文件的常量名，绑定控件
        /// </summary>
        /// <param name="ckl">控件</param>
        /// <param name="ConstName">配置文件的常量名</param>
        protected void BindCheckBoxList(CheckBoxList ckl, string ConstName)
        {
            // Items take Name as their text and Value as their value, in file order.
            XmlNodeList nodelist = GetRadioItemByConstName(ConstName);
            ckl.Items.Clear();
            for (int i = 0; i < nodelist.Count; i++)
            {
                string name = nodelist[i].Attributes["Name"].Value;
                string value = nodelist[i].Attributes["Value"].Value;
                ckl.Items.Add(new ListItem(name, value));
            }
        }
        /// <summary>
        /// 通过配置文件的常量名，绑定控件并选中某选项
        /// </summary>
        /// <param name="ckl"></param>
        /// <param name="ConstName"></param>
        /// <param name="DefaultValue"></param>
        protected void BindCheckBoxList(CheckBoxList ckl, string ConstName, string DefaultValue)
        {
            XmlNodeList nodelist = GetRadioItemByConstName(ConstName);
            ckl.Items.Clear();
            // The defaults are compared with each item's Name, not its Value. "Red,Blue" checks
            // the items displayed as Red and Blue. This matches GetCkeckBoxListValue, which
            // returns the Text of the selected items.
            string[] CheckedItems = DefaultValue.Split(',');
            for (int i = 0; i < nodelist.Count; i++)
            {
                string name = nodelist[i].Attributes["Name"].Value;
                string value = nodelist[i].Attributes["Value"].Value;
                ckl.Items.Add(new ListItem(name, value));
                for (int j = 0; j < CheckedItems.Length; j++)
                {
                    if (CheckedItems[j] == name)
                    {
                        ckl.Items[i].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// 获取选中的值
        /// </summary>
        /// <param name="ckl"></param>
        /// <returns></returns>
        protected string GetCkeckBoxListValue(CheckBoxList ckl)
        {
            // Joins the Text of the checked items with commas, in list order. Nothing checked
            // gives "".
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ckl.Items.Count; i++)
            {
                if (ckl.Items[i].Selected)
                {
                    sb.Append(ckl.Items[i].Text + ",");
                }

            }
            if (sb.Length > 0)
            {
                // TrimEnd removes every trailing comma, so an item text that itself ends in a
                // comma loses it when it is the last one selected.
                return sb.ToString().TrimEnd(',');
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// 注册服务器端的脚本
        /// </summary>
        /// <param name="scripts">脚本内容</param>
        protected void RegScript(string scripts)
        {
            // The key embeds the script text. The same script registered twice on one page is
            // emitted once, and different scripts are each emitted.
            ClientScript.RegisterStartupScript(this.Page.GetType(), "Rnd_scripts" + scripts, "<script type=\"text/javascript\">" + scripts + "</script> \r\n");
        }

        /// <summary>
        /// 根据不同的类别获得不同的URL
        /// </summary>
        /// <param name="value">区块名称</param>
        /// <returns>url</returns>
        public string GetUrl(string value)
        {
            // LastIndexOf returns -1 when there is no '@' and 0 for a leading one, so only an '@'
            // after the first character selects the static-block editor. "foo@bar" gives 3 and
            // goes to Admin_StaticBlock_Edit.aspx; "@bar" gives 0 and goes to Block_Edit.aspx.
            if (value.LastIndexOf("@") > 0)
            {
                return "Admin_StaticBlock_Edit.aspx";
            }
            return "Block_Edit.aspx";

        }



        /// <summary>
        /// 获取网站服务器地址(根据ID)
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public static string GetServerUrlByID(int id)
        {
            // The id attribute is compared as text with id.ToString(). The loop does not stop, so
            // the last match wins, and no match returns "".
            XmlNodeList list = new PageExtend().GetServerNameList();
            string url = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Attributes["id"].Value == id.ToString())
                {
                    url = list[i].Attributes["ServerURL"].Value;
                }
            }
            return url;
        }
        /// <summary>
        /// 获取网站服务器地址(根据名称)
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>URL</returns>
        public static string GetServerUrlByName(string name)
        {
            // Matches on ServerName. With duplicate names the last server's URL is returned, and
            // no match returns "".
            XmlNodeList list = new PageExtend().GetServerNameList();
            string url = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Attributes["ServerName"].Value == name)
                {
                    url = list[i].Attributes["ServerURL"].Value;
                }
            }
            return url;
        }

        /// <summary>
        /// 获取服务器ID(根据名称)
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>ID</returns>
        public static string GetIDByServerName(string name)
        {
            // Returns the id attribute as text, taken from the last server with that name. No
            // match returns "".
            XmlNodeList list = new PageExtend().GetServerNameList();
            string id = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Attributes["ServerName"].Value == name)
                {
                    id = list[i].Attributes["id"].Value;
                }
            }
            return id;
        }
        /// <summary>
        /// 获取网站服务器名称(根据ID)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetServerNameByID(string id)
        {
            // Reverse of GetIDByServerName: the last ServerName whose id text equals id, or "".
            XmlNodeList list = new PageExtend().GetServerNameList();
            string name = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Attributes["id"].Value == id)
                {
                    name = list[i].Attributes["ServerName"].Value;
                }
            }
            return name;
        }

        /// <summary>
        /// 获取服务器的XML节点信息(根据ID)
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>XmlNode</returns>
        public static XmlNode GetServerInfoByID(string id)
        {
            // Returns the node itself, so callers can read any attribute. No match returns null.
            XmlNodeList list = new PageExtend().GetServerNameList();
            XmlNode node = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Attributes["id"].Value == id)
                {
                    node = list[i];
                }
            }
            return node;
        }

        public static int GetMaxIDofServer()
        {
            // Starts from int.MinValue and returns the highest id plus one. Ids 1, 3 and 2 give 4.
            // An empty list gives int.MinValue + 1. An id attribute that is not an integer makes
            // Convert.ToInt32 throw.
            int maxID = int.MinValue;
            XmlNodeList list = new PageExtend().GetServerNameList();
            for (int i = 0; i < list.Count; i++)
            {
                int currentID = Convert.ToInt32(list[i].Attributes["id"].Value);
                if (currentID > maxID)
                {
                    maxID = currentID;
                }
            }
            return maxID + 1;
        }

        /// <summary>
        /// 绑定服务器列表到一个复选框
        /// </summary>
        /// <param name="rdl"></param>
        /// <param name="DefaultValue"></param>

        public void BindCheckBoxListByServerList(CheckBoxList rdl, string DefaultValue)
        {
            // Items show ServerName and carry the id as their value, but DefaultValue is matched
            // against ServerName.
            string[] defaultValues = DefaultValue.Split(',');
            rdl.Items.Clear();
            XmlNodeList list = GetServerNameList();

            for (int i = 0; i < list.Count; i++)
            {
                rdl.Items.Add(new ListItem(list[i].Attributes["ServerName"].Value, list[i].Attributes["id"].Value));
                for (int j = 0; j < defaultValues.Length; j++)
                {
                    if (defaultValues[j] == list[i].Attributes["ServerName"].Value)
                    {
                        //判断是否需要编辑的下载对象的版本的服务器复选框选择
                        rdl.Items[i].Selected = true;
                    }
                    // This check runs for each default entry but depends only on the server node.
                    // Split always yields at least one entry, so a server whose selected attribute
                    // is "1" always ends up checked and disabled. Each server node needs a
                    // selected attribute.
                    if (list[i].Attributes["selected"].Value == "1")
                    {
                        //强制复选框选中
                        rdl.Items[i].Selected = true;
                        //并且不能改变
                        rdl.Items[i].Enabled = false;
                    }

                }

            }
        }

        /// <summary>
        /// 将服务器列表转换为HTML代码输出
        /// </summary>
        /// <returns>HTML代表</returns>
        public string BuildSoftServerList(int softID)
        {
            // Builds an HTML table of one row per configured server, with the stored download URL
            // for the given software filled in.
            StringBuilder sb = new StringBuilder();

            sb.Append("        <table> \r\n");
            sb.Append("            <tr> \r\n");
            sb.Append("                <td> \r\n");
            sb.Append("                    地址编号</td> \r\n");
            sb.Append("                <td> \r\n");
            sb.Append("                    服务商</td> \r\n");
            sb.Append("                <td> \r\n");
            sb.Append("                    服务器名</td> \r\n");
            sb.Append("                <td> \r\n");
            sb.Append("                    地址</td> \r\n");
            sb.Append("                <td> \r\n");
            sb.Append("                    编辑</td> \r\n");
            sb.Append("            </tr> \r\n");
            sb.Append(" \r\n");

            XmlNodeList list = this.GetServerNameList();
            for (int i = 0; i < list.Count; i++)
            {
                string curserviceProvider = list[i].Attributes["ServerType"].Value;
                string curserviceName = list[i].Attributes["ServerName"].Value;
                string curURL = "";
                string currenturlid = "";
                // One URL record is looked up per server by provider, server name and softID.
                // ServerType goes into the filter unquoted, while the server name is quoted.
                Model.Ws_SoftwareURL dlurl = Ws_SoftwareURLView.findModel("serviceProvider=" + curserviceProvider + " and serverName='" + curserviceName + "' and softID=" + softID);
                if (dlurl.id > 0)
                {
                    // Only a record with a positive id fills the urlid cell; otherwise the cell
                    // stays blank.
                    currenturlid = dlurl.id.ToString();
                }
                curURL = dlurl.URL;
                // A blank stored URL falls back to the server's default ServerURL attribute.
                if (curURL.Trim() == "")
                {
                    curURL = list[i].Attributes["ServerURL"].Value;
                }
                sb.Append("            <tr> \r\n");
                sb.Append("                <td> \r\n");
                // Each row repeats the field names urlid, serviceProvider, serviceName and URL, so
                // a posted form carries parallel value lists in row order.
                sb.Append("                    <input name=\"urlid\" readonly=\"readonly\" type=\"text\" style=\"width:20px;border:solid 0px transparent;\" value=\"" + currenturlid + "\" /></td> \r\n");
                sb.Append("                <td> \r\n");
                sb.Append("                    <input name=\"serviceProvider\" readonly=\"readonly\" type=\"text\" style=\"width:100px;border:solid 0px transparent;\" value=\"" + curserviceProvider + "\" /></td> \r\n");
                sb.Append("                <td> \r\n");
                sb.Append("                    <input name=\"serviceName\" readonly=\"readonly\" type=\"text\" style=\"width:93px;border:solid 0px transparent;\" value=\"" + curserviceName + "\" /></td> \r\n");
                sb.Append("                <td> \r\n");
                sb.Append("                    <input name=\"URL\" type=\"text\" style=\"width:200px;\" value=\"" + curURL + "\" /></td> \r\n");
                sb.Append("                <td> \r\n");
                sb.Append("                    <a href=\"\">删除</a></td> \r\n");
                sb.Append("            </tr> \r\n");
            }
            sb.Append("        </table> \r\n");
            return sb.ToString();
        }
        #region 记录日志相关
        /// <summary>
        /// Writes one Ws_Log row stamped with the current time and the client address, recording
        /// the given type and message.
        /// </summary>
        public void LogUserAgent(int logType, string message)
        {
            ValtaLor.Model.Ws_Log logcontent = new ValtaLor.Model.Ws_Log();
            logcontent.addtime = DateTime.Now;
            logcontent.IPAddress = ValtaLor.Down.StringExt.GetRemoteAddr();
            logcontent.logClass = logType;
            logcontent.remark = message;
            ValtaLor.DAL.Ws_LogView.Ws_Log_Insert(logcontent);
        }
        #endregion
        #region 短信相关

        /// <summary>
        /// Doubles each single quote so that the text stays inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null passes through, and concatenating null into the SQL adds nothing.
        /// </summary>
        private static string EscapeSqlText(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Resolves both login names from the ids first. If either user is missing, nothing is
        /// inserted and the method returns quietly.
        /// </summary>
        public void Ws_Message_Insert(string title, string remark, int fromUserID, int toUserID)
        {
            DataTable dtf = ValtaLor.DAL.Ws_UserView.Ws_User_Find("select loginName from Ws_User where id=" + fromUserID + "");
            DataTable dtt = ValtaLor.DAL.Ws_UserView.Ws_User_Find("select loginName from Ws_User where id=" + toUserID + "");
            if (dtf.Rows.Count > 0 && dtt.Rows.Count > 0)
            {
                string fromusername = dtf.Rows[0]["loginName"].ToString();
                string tousername = dtt.Rows[0]["loginName"].ToString();
                // haveRead starts at 0. addTime is DateTime.Now.ToString(), so the text stored
                // follows the server's current culture format.
                string sql = "insert into Ws_Message(title,remark,addTime,haveRead,fromUserID,fromUserName,toUserID,toUserName) values('" + EscapeSqlText(title) + "','" + EscapeSqlText(remark) + "','" + DateTime.Now.ToString() + "',0," + fromUserID + ",'" + EscapeSqlText(fromusername) + "'," + toUserID + ",'" + EscapeSqlText(tousername) + "')";
                ValtaLor.DAL.Ws_MessageView.Ws_Message_Bysql(sql);
            }
        }
        /// <summary>
        /// Mirror of the id-based overload: it resolves the ids from the login names, using the
        /// first row when a name matches more than one user.
        /// </summary>
        public void Ws_Message_Insert(string title, string remark, string fromusername, string tousername)
        {
            DataTable dtf = ValtaLor.DAL.Ws_UserView.Ws_User_Find("select id from Ws_User where loginName='" + EscapeSqlText(fromusername) + "'");
            DataTable dtt = ValtaLor.DAL.Ws_UserView.Ws_User_Find("select id from Ws_User where loginName='" + EscapeSqlText(tousername) + "'");
            if (dtf.Rows.Count > 0 && dtt.Rows.Count > 0)
            {
                string fromUserID = dtf.Rows[0]["id"].ToString();
                string toUserID = dtt.Rows[0]["id"].ToString();
                // The ids came from the database, so they are inserted unquoted; the names are
                // quoted and have their quotes doubled.
                string sql = "insert into Ws_Message(title,remark,addTime,haveRead,fromUserID,fromUserName,toUserID,toUserName) values('" + EscapeSqlText(title) + "','" + EscapeSqlText(remark) + "','" + DateTime.Now.ToString() + "',0," + fromUserID + ",'" + EscapeSqlText(fromusername) + "'," + toUserID + ",'" + EscapeSqlText(tousername) + "')";
                ValtaLor.DAL.Ws_MessageView.Ws_Message_Bysql(sql);
            }
        }
        #endregion
        #region  获取批量操作用的参数
        /// <summary>
        /// 通过softID获取类型ID
        /// </summary>
        /// <param name="softID">软件编号</param>
        /// <returns>类型编号</returns>
        public int GetClassIDBySoftID(string softID)
        {
            // softID is converted with Convert.ToInt32: a null string becomes 0, and non-numeric
            // text throws. The result is the loaded software record's softClass.
            Model.Ws_Software SoftwareData = ValtaLor.DAL.Ws_SoftwareView.Ws_Software_Select(Convert.ToInt32(softID));
            return SoftwareData.softClass;
        }

        #endregion
    }
}
