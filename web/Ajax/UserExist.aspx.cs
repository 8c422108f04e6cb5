/*
 * Answers a username availability check with a plain-text code. It returns "tooLong" or "tooShort"
 * from the configured length bounds, "nameForb" when a configured keyword occurs in the name, "1"
 * when that login name already exists, and "0" otherwise.
 */
using System;

using ValtaLor.Business;
using ValtaLor.DAL;
using ValtaLor.Model;

public partial class Ajax_UserExist : PageExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sResult = "0";
        string sUserName = RequestString("loginName");
            
            if (sUserName.Length > Convert.ToInt32(ValuedUserConfig.UserNameMaxLength))
            {
                Response.Write("tooLong");
                return;
            }

            if (sUserName.Length < Convert.ToInt32(ValuedUserConfig.UserNameMinLength))
            {
                Response.Write("tooShort");
                return;
            }

            //检测是否存在字符
            if (HasForbiddenKeyword(sUserName))
            {
                Response.Write("nameForb");
                return;
            }

            // An empty name gets here only if the minimum length is zero or less, and it yields
            // "0".
            if (sUserName != "")
            {
                // Single quotes are doubled before the name is placed inside the quoted filter.
                if (Ws_UserView.Exist("loginName='" + sUserName.Replace("'", "''") + "'"))
                {
                    sResult = "1";
                }
            } 
        
        Response.Write(sResult);
    }

    protected bool HasForbiddenKeyword(string UserName)
    {
        string keyWord = ValuedUserConfig.RegisterKeyWordsFilter;
        // Keywords are comma-separated and empty entries are skipped, so a trailing comma does not
        // match every name. IndexOf here is case-sensitive.
        string[] keyWordList = keyWord.Split(',');
        for (int i = 0; i < keyWordList.Length; i++)
        {
            if (keyWordList[i] != "" && UserName.IndexOf(keyWordList[i]) != -1)
            {
                return true;
            }
        }
        return false;
    }
}
