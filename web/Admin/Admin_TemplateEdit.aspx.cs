/*
 * Lets an administrator pick one of the ten templates in the templates table, edit its HTML in a
 * text box and save it. Saving writes the template back under ~/Template and then regenerates the
 * matching user control under ~/UserControl from that file. The dropdown value is the row index,
 * which every handler parses back to find the file names, so saving relies on a template having
 * been selected.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Down;
using ValtaLor.Business;
using ValtaLor.Provider;


public partial class Admin_Admin_TemplateEdit : AdminExtend
{
    #region------------data---------------

    /// <summary>
    /// Each row holds its index as a string, the template file, the generated control file and a
    /// display label. Column 0 must equal the row position because it is used as the index.
    /// </summary>
    protected  string[,] templates = {{"0","TSoft.html","ControlSoft.ascx","软件页面"},
                              {"1","TSoftList.html","ControlSoftList.ascx","软件列表"},
                              {"2", "TSort.html","ControlSort.ascx","分类"},
                              {"3","TTopSoft.html","ControlTopSoft.ascx","下载排行"},
                              {"4","TNewSoft.html","ControlNewSoft.ascx","最新更新"},
                              {"5", "TIndex.html","ControlIndex.ascx","首页"},
                              {"6","TUserReg.htm","ControlUserRegister.ascx","用户注册"},
                              {"7","TChangePWD.htm","ControlChangePwd.ascx","修改密码" },
                              {"8","GetPwd.htm","ControlGetPwd.ascx","找回密码"},
                              {"9","TChangeMessage.htm","ControlChangeMessage.ascx","修改信息" }  };

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
       

        if (!IsPostBack)
        {    ddl_Template.Items.Clear();
            for (int i = 0; i < templates.GetLength(0); i++)
            {
                // Each item shows the file name, a dash and the label, with the row index as its
                // value; row 2, for example, shows TSort.html followed by its label and has value
                // 2.
                ddl_Template.Items.Add(new ListItem(templates[i,1]+"-"+templates[i,3],templates[i,0]));  
            }
          
        
        }
       

    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_Template.SelectedItem.Text != "--请选择--")
        {
            // The value is parsed back to a row index to find the template file, and leading '?'
            // characters are dropped before display.
            txt_Code.Text = ValtaLor.Provider.IO.File.Read(Server.MapPath("~/Template/" + templates[Convert.ToInt16(ddl_Template.SelectedItem.Value), 1])).TrimStart('?');
        }
        else
        {
            txt_Code.Text = "";
        }
    }


    protected void btn_Save_Click(object sender, EventArgs e)
    {
        DealTemplate();
    }

    #region-----处理模板生成UC-------------
    protected void DealTemplate()
    {
        if (txt_Code.Text.Length > 0 && txt_Code.Text[0] == '?')
        {
            txt_Code.Text = txt_Code.Text.Remove(0, 1);
            txt_Code.Text = txt_Code.Text.TrimStart('?');
        }

        // The template must be written before BuildSoftUC, which reads the file back from disk
        // rather than from the text box.
        ValtaLor.Provider.IO.File.Write(Server.MapPath("~/Template/" + templates[Convert.ToInt16(ddl_Template.SelectedItem.Value), 1]), txt_Code.Text, ValtaLor.Provider.IO.File.EnCode.UTF8, true);
        BuildSoftUC();
    }
   
    protected void BuildSoftUC()
    {
        StringBuilder sb = new StringBuilder();
        string str = ValtaLor.Provider.IO.File.Read(Server.MapPath("~/Template/" + templates[Convert.ToInt16(ddl_Template.SelectedItem.Value), 1]));
        if (str.Length > 0 && str[0] == '?')
        {
            str = str.Remove(0, 1);
            str = str.TrimStart('?');
        }
        str = ValtaLor.Business.CreateUC.ReplacePar(str);


        // DropDownList.Text returns the selected value, so only row 1 (TSoftList.html) gets no
        // directive header. Every other control starts with the Control and Import lines.
        if (ddl_Template.Text != "1")
        {
            sb.Append("<%@ Control Language=\"C#\" %> \r\n");
            sb.Append("<%@ Import Namespace=\"ValtaLor.Model\" %> \r\n");
            sb.Append("<%@ Import Namespace=\"ValtaLor.DAL\" %> \r\n");
            sb.Append("<%@ Import Namespace=\"ValtaLor.Business\" %> \r\n");
            sb.Append(" \r\n");
        }
        sb.Append(str + " \r\n");


        // Column 2 names the output, so row 3, for example, turns TTopSoft.html into
        // ControlTopSoft.ascx.
        ValtaLor.Provider.IO.File.Write(Server.MapPath("~/UserControl/" + templates[Convert.ToInt16(ddl_Template.SelectedItem.Value), 2]), sb.ToString().TrimStart('?'), ValtaLor.Provider.IO.File.EnCode.UTF8, true);




    }
    #endregion
}
