/*
 * Extends the standard TextBox with a ValidNull setting, kept in view state across postbacks, that
 * adds the HTML required attribute when false; Button adds nothing to its base.
 */
using System.Web.UI;

namespace ValtaLor.Web.UI.Controls
{
    /// <summary>
    /// 文本框：ValidNull（允许为空，默认 true）为 false 时必须填写
    /// </summary>
    public class TextBox : System.Web.UI.WebControls.TextBox
    {
        public bool ValidNull
        {
            // Unset view state reads as true, so fields are optional by default.
            get { object o = ViewState["ValidNull"]; return o == null || (bool)o; }
            set { ViewState["ValidNull"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (!ValidNull)
            {
                writer.AddAttribute("required", "required");
            }
        }
    }

    public class Button : System.Web.UI.WebControls.Button
    {
    }
}
