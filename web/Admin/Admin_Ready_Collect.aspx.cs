/*
 * Builds a collection request from the admin form and hands it to Admin_Start_Collect.aspx. The
 * save handler reads the "rolename" value and checks the mode dropdown (1, 2 or 3). For modes 1
 * and 3 it checks that a start and end value were entered, and for mode 2 it checks a
 * comma-separated ID list. It then passes a query string carrying the mode, inputs, rolename and
 * two checkbox flags to Js.OpenModalDialog with sizes 550 and 450, or calls Js.Alert when input is
 * missing or malformed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Provider.Text;
using ValtaLor.Business;

public partial class Admin_Admin_Ready_Collect : AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Nothing happens when rolename is empty or the dropdown value is not 1, 2 or 3.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (RequestString("rolename") != "")
        {
             
             
            // The three mode checks are separate ifs, but the dropdown has a single selected
            // value, so at most one branch runs.
            if (ddl_Model.SelectedValue == "1")
            {
                string rolename = RequestString("rolename");
                string starid = this.txt_ids.Text.Trim(); string endid =this.txt_ide.Text.Trim();
                // Mode 1 only checks that both IDs are non-empty, and they go into the URL as
                // typed, without a numeric check.
                if (starid != "" && endid != "")
                {
                    string jump;
                    // Each checkbox becomes "1" when checked and "0" otherwise, and the value is
                    // sent as the jump and img parameters.
                    if (Chk_jump.Checked)
                        jump = "1";
                    else
                        jump = "0";

                    string img;
                    if (Chk_img.Checked)
                        img = "1";
                    else
                        img = "0";
                       
                    Js.OpenModalDialog("Admin_Start_Collect.aspx?ids=" + starid + "&ide=" + endid + "&jump=" + jump + "&model=1&id=" + rolename + "&img=" + img, 550, 450, "采集进程");
                }
                else
                {
                    Js.Alert("请输入起始和结束ID！");
                }
            }
            if (ddl_Model.SelectedValue == "2")
            {
                try
                {
                    // Each comma-separated piece must parse as an Int32. "3,7,12" passes. "3,,7"
                    // fails because its middle piece is empty. An empty box also fails, because
                    // splitting it yields one empty string.
                    for (int i = 0; i < txt_id.Text.Trim().Split(',').Length; i++)
                    {
                        System.Convert.ToInt32(txt_id.Text.Trim().Split(',')[i]);
                    }
                    string rolename = RequestString("rolename");
                    string idlist = txt_id.Text.Trim(); string jump;
                    if (Chk_jump.Checked)
                        jump = "1";
                    else
                        jump = "0";
                    string img;
                    if (Chk_img.Checked)
                        img = "1";
                    else
                        img = "0";
                    Js.OpenModalDialog("Admin_Start_Collect.aspx?idlist=" + idlist + "&model=2&jump=" + jump + "&id=" + rolename + "&img="+img+"", 550, 450, "采集进程");
                }
                catch
                {
                    // This catches any exception thrown in the try block, not only a failed parse,
                    // and shows the same alert.
                    Js.Alert("采集ID间隔的格式错误！");
                }


            }

            if (ddl_Model.SelectedValue == "3")
            {
                string rolename = RequestString("rolename");
                string startpages = this.txt_pages.Text.Trim(); string endpage = this.txt_pagee.Text.Trim();
                // Mode 3 mirrors mode 1, but uses start and end page numbers instead of IDs.
                if (startpages != "" && endpage != "")
                {
                    string jump;
                    if (Chk_jump.Checked)
                        jump = "1";
                    else
                        jump = "0";
                    string img;
                    if (Chk_img.Checked)
                        img = "1";
                    else
                        img = "0";
                    Js.OpenModalDialog("Admin_Start_Collect.aspx?pages=" + startpages + "&pagee=" + endpage + "&jump=" + jump + "&model=3&id=" + rolename + "&img="+img+"", 550, 450, "采集进程");
                }
                else
                {
                    Js.Alert("请输入起始和结束页码！");
                }
            }
        }
    }
}
