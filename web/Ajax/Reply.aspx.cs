/*
 * Handles an AJAX request for one software item's comments. When commenting is enabled, Page_Load
 * first tries to store a submitted comment. It then writes the HTML list of audited comments and
 * the HTML posting form to the response. submitReply acts only when a username parameter is
 * present, and it checks length, captcha, guest or account credentials, a points threshold and a
 * cookie-based posting interval before inserting. Because the insert runs before GetReplyList
 * queries, a new comment stored with hasAud=1 already appears in the same response.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Model;
using ValtaLor.Down;
using ValtaLor.Provider;
using ValtaLor.Provider.Text;

using ValtaLor.Data.Provider;

public partial class Ajax_Reply : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the exact string "0" disables the page; any other value proceeds. A disabled page
        // returns with an empty response body.
        if (ValuedReplyConfig.OpenRemark == "0")
            return;

        // Submission must run before the list is built so that a just-inserted comment is included
        // in the count and rows below.
        submitReply();
        Response.Write(GetReplyList());
        Response.Write(GetLoginInfo());
    }

    protected string GetReplyList()
    {
        StringBuilder sb = new StringBuilder();
           
            string  sId=RequestInt("id").ToString();
            // Only rows with hasAud=1 are listed, so comments stored with hasAud=0 stay hidden
            // until audited.
            DataTable dtReply = Ws_ReplyView.Find("softID="+sId+" and hasAud=1");
         
            // The heading shows the number of audited rows, so three visible comments produce a
            // count of 3 even if more unaudited ones exist.
            int iCount = dtReply.Rows.Count;
          
            sb.Append("      <!--评论:标题--> \r\n");
            sb.Append("      <h2><span>共有" + iCount.ToString() + "位网友发表了评论 >></span>最新评论</h2> \r\n");
            sb.Append("      <!--评论内容--> \r\n");
            sb.Append("      <div class=\"commentbox\"> \r\n");

            for (int i = 0; i < iCount; i++)
            {
                sb.Append("        <dl> \r\n");
                // Each entry shows the login name, the IP address as returned by
                // StringExt.ipSecret, and the date formatted as yyyy-MM-dd. A DBNull addTime
                // becomes an empty string, which Convert.ToDateTime rejects with a
                // FormatException.
                sb.Append("          <dt><strong> " + dtReply.Rows[i]["userLoginName"].ToString() + "(" + StringExt.ipSecret(dtReply.Rows[i]["IPAddress"].ToString()) + ") </strong>发表于：<span>" + Convert.ToDateTime(dtReply.Rows[i]["addTime"].ToString()).ToString("yyyy-MM-dd") + "</span> </dt> \r\n");
                sb.Append("          <dd>" + dtReply.Rows[i]["replyContent"].ToString() + "</dd> \r\n");
                sb.Append("        </dl> \r\n");
            }
           
            // This closes the list and starts the posting section; the form markup from
            // GetLoginInfo is written directly after it.
            sb.Append("      </div> \r\n");
            sb.Append("      <!--发表评论:标题--> \r\n");
            sb.Append("      <h2> 发表评论 </h2> \r\n");
            sb.Append("      <!--发表评论--> \r\n");
        
       
        return sb.ToString();
    }

    protected string GetLoginInfo()
    {
        // The note reads as needing no audit only when AutoAuditRemark is exactly "1".
        string sAuditNote = "需要审核";
        if (ValuedReplyConfig.AutoAuditRemark == "1")
            sAuditNote = "不需要审核";

        StringBuilder sb = new StringBuilder();
        sb.Append("      <div id=\"formBox\"><strong>* 评论内容：</strong>不能超过"+ ValuedReplyConfig.RemarkCharLimit + "字，"+sAuditNote+"，请自觉遵守互联网相关政策法规。 \r\n");
        sb.Append("    <form action=\"\" method=\"post\" > \r\n");
        sb.Append("          <div> \r\n");
        sb.Append("            <textarea name=\"textarea\" class=\"comment\" id=\"remark\" cols=\"\" rows=\"\"></textarea> \r\n");
        sb.Append("          </div> \r\n");
        sb.Append("        <div> \r\n");
        sb.Append("            <label for=\"Name\">用户名:</label> \r\n");
        // The user name box is prefilled from opuser.loginName.
        sb.Append("            <input type=\"text\" id=\"replyUserName\" name=\"Name\" class=\"name\" size=\"18\" maxlength=\"30\" value=\""+ opuser.loginName + "\" /> \r\n");
        sb.Append("        </div> \r\n");
        sb.Append("        <div> \r\n");
        sb.Append("            <label for=\"password\">密&nbsp;&nbsp;码: </label> \r\n");
        sb.Append("            <input type=\"password\" id=\"replyPassword\" name=\"password\" class=\"pwd\" size=\"18\" maxlength=\"15\" value=\"\" /> \r\n");
        sb.Append("        </div> \r\n");
      
        if (ValuedSystemParamters.RepmarkOpenValidationCode == "1")
        {
            sb.Append("        <div> \r\n");
            sb.Append("            <label for=\"Name\">验证码:</label> \r\n");
            sb.Append("            <input type=\"text\" id=\"safecode\" name=\"safecode\" class=\"name\" size=\"15\" maxlength=\"30\" style=\"width:130px;\" value=\"\" /> \r\n");
            // The timestamp query string gives the captcha image a different URL on every render.
            // Clicking the image reloads it from the bare URL.
            sb.Append("            <img src=\"/Ajax/SafeCode.aspx?" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "\" onclick=\"this.src='/Ajax/SafeCode.aspx'\" style=\"\">  \r\n");
            sb.Append("        </div> \r\n");
        }
        
        sb.Append("    <div> \r\n");
        sb.Append("          &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; \r\n");

        // The anonymous checkbox is offered only when guests are allowed, and submitReply checks
        // AllowGuestRemark again on its own.
        if (ValuedReplyConfig.AllowGuestRemark == "1")
        {
            sb.Append("          <input type=\"checkbox\" onclick=noUserChecked() value=\"1\" name=\"notuser\" id=\"notuser\"/> \r\n");
            sb.Append("          <label for=\"notuser\"><strong>匿名?</strong></label> \r\n");
        }
      
        // The button is of type button, so posting depends on the replys() handler rather than on
        // a normal form submit.
        sb.Append("          <input name=\"reply\" type=\"button\" onclick=replys() style=\"cursor:hand;\" class=\"btn\" value=\"发布\" />&nbsp;&nbsp; \r\n");
        // The registration link uses the configured static page extension.
        sb.Append("        <a href=\"/User/Register."+ ValuedSystemParamters.VisualStaticPageExtName + "\">注册</a></div>  \r\n");
        sb.Append("    </form> \r\n");
        sb.Append("  </div> \r\n");

        return sb.ToString();
    }

    /// <summary>
    /// submitReply
    /// </summary>
    protected void submitReply()
    {
        if (ValuedReplyConfig.OpenRemark == "0")
        {
            Js.Alert("对不起，评论功能已经关闭！");
            return;
        }
        SqlHelper sh = new SqlHelper(SqlExt.ConnStr);
        // A request carrying only an id has no username, so it skips submission and only renders.
        if (RequestString("username") != "")
        {
            string username = RequestString("username");
            string password = RequestString("password");
            // nouser must be numeric text; any value above zero selects the anonymous path below.
            int nouser = Convert.ToInt32(RequestString("nouser"));
            string content = RequestString("content");
            string IPAddress = StringExt.GetRemoteAddr();
            Ws_Reply Reply = new Ws_Reply();
            Reply.addTime = DateTime.Now;
            // hasAud is 0 only when AutoAuditRemark is "0" and 1 otherwise; GetReplyList requires
            // 1 for display.
            if (ValuedReplyConfig.AutoAuditRemark == "0")
            {
                Reply.hasAud = 0;
            }
            else
            {
                Reply.hasAud = 1;
            }
            // RemarkCharLimit is parsed as an unsigned number. For example, with a limit of 200,
            // content of 201 characters is refused. A negative or non-numeric setting throws.
            if (content.Length > Convert.ToUInt32(ValuedReplyConfig.RemarkCharLimit))
            {
                Js.Alert("对不起，评论字数太多！");
                return;
            }
            Reply.IPAddress = IPAddress;
            Reply.rating = 0;
            Reply.replyContent = content;
            Reply.softID = Convert.ToInt32(RequestString("id"));

            // This recount runs before the insert and before the checks below. It therefore counts
            // existing rows for softID, audited or not, even if the submission is later rejected.
            string sql = "update Ws_Software set replyCount=(select count(1) from Ws_Reply where softID=" + Reply.softID + ") where id=" + Reply.softID;
            sh.ExecuteNonQuery(CommandType.Text, sql);

            if (ValuedSystemParamters.RepmarkOpenValidationCode == "1")
            {
                // The typed code must exactly match the session value SafeCode, case included.
                if (RequestString("safecode") != (string)Cookies.SessionsGet("SafeCode"))
                {
                    Js.Alert("验证码错误！");
                    return;
                }
            }


            // Anonymous comments get a fixed display name and leave userID unset.
            if (nouser > 0)
            {
                if (ValuedReplyConfig.AllowGuestRemark == "0")
                {
                    Js.Alert("对不起，游客不允许发表评论！");
                    return;
                }
                Reply.userLoginName = "匿名用户";
            }
            else
            {
                // Both fields must be non-empty before CheckUser is called; a positive result is
                // taken as the user's id.
                if (password != string.Empty && username != string.Empty)
                {
                    int userId = PageExtend.CheckUser(username, password);
                    if (userId > 0)
                    {
                        // A RemarkPointsLimit of "0" disables the points rule. For example, with a
                        // limit of 10, a user holding 9 points is refused.
                        Ws_User user = Ws_UserView.Ws_User_Select(userId);
                        //判断进的积分
                        if (user.pointCount < Convert.ToInt32(ValuedReplyConfig.RemarkPointsLimit) && ValuedReplyConfig.RemarkPointsLimit != "0")
                        {
                            Js.Alert("对不起，进的积分不足，不能发表评论！");
                            return;
                        }
                        Reply.userID = user.id;
                        Reply.userLoginName = user.loginName;
                    }
                    else
                    {
                        Js.Alert("帐号或密码错误！");
                        return;
                    }
                }
                else
                {
                    Js.Alert("账号或密码不能为空！");
                    return;
                }
            }

            // PublishRemarkSpacing is a minimum number of seconds between posts from the same
            // browser, and "0" turns the check off.
            if (ValuedReplyConfig.PublishRemarkSpacing != "0")
            {
                DateTime lastDate = new DateTime();
                if (GetCookie("replyTime") == null)
                {
                    // Without a cookie, the last post is taken as one month ago, so a first post
                    // passes any spacing shorter than that.
                    lastDate = DateTime.Now.AddMonths(-1);
                }
                else
                {
                    lastDate = Convert.ToDateTime(GetCookie("replyTime"));
                }
                TimeSpan ts1 = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan ts2 = new TimeSpan(lastDate.Ticks);
                // Duration makes the difference absolute. For example, with a spacing of 60 and a
                // cookie from 45 seconds ago, 45 < 60 and the post is refused. The cookie is
                // written with DateTime.Now.ToString() and read with Convert.ToDateTime, both
                // using the current culture.
                TimeSpan ts = ts2.Subtract(ts1).Duration();
                if (ts.TotalSeconds < Convert.ToDouble(ValuedReplyConfig.PublishRemarkSpacing))
                {
                    Js.Alert("您的评论发表的过于频繁，请稍候重试！");
                    return;
                }
            }


            // The insert is reached only after every check above has passed.
            Ws_ReplyView.Ws_Reply_Insert(Reply);

            // The item is reloaded by id and its replyCount is raised by one, on top of the
            // recount that ran before the insert.
            Ws_Software model = Ws_SoftwareView.Ws_Software_Select(RequestInt("id"));
            model.replyCount += 1;
            Ws_SoftwareView.Ws_Software_Update(model);

            // Storing the post time enables the spacing check on the next submission.
            SetCookie("replyTime", DateTime.Now.ToString());

            try
            {
                // Clearing the per-item cache key is best effort; a failure is swallowed so the
                // stored comment still counts as posted.
                ValtaLor.Provider.Cache.Clear("replyCache_" + RequestString("id"));
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }



}
