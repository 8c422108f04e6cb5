/*
 * Imports a rule uploaded as an XML file. The upload must end in .xml, is stored under Config with
 * a GUID name, and is deserialized as a Ws_Block. It is then recorded as a Ws_Collect row whose
 * rolename, addtime and remark come from the block. If the XML does not match Ws_Block, the stored
 * file is removed and the user is alerted.
 */
using System;
using ValtaLor;
using System.Web;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using ValtaLor.Model;
using ValtaLor.DAL;
using ValtaLor.Provider.Text;

public partial class Admin_Admin_Addrole : ValtaLor.Business.AdminExtend
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// 上传规则
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (FileUpload1.FileName != "") //判断上传的内容不为空
        {
            string nameF = FileUpload1.PostedFile.FileName.Substring(FileUpload1.PostedFile.FileName.LastIndexOf("\\") + 1); //获取上传文件的文件名
            string extension = Path.GetExtension(nameF);//获取上传文件的后缀
            // The comparison is case-sensitive, so a file ending in .XML is rejected here.
            if (extension != ".xml") //判断上传规则是否为xml标准
            {
                Js.Alert("上传文件的扩展名错误！");
                return;
            }
            else
            {
                // The GUID name lets the file be stored and parsed before the rule's own name is
                // known from its content.
                nameF = ValtaLor.Down.StringExt.GetGuid() + extension; //先以不会与已有文件重名的临时文件名保存
                FileUpload1.PostedFile.SaveAs(Server.MapPath("~//Config/" + nameF)); //保存上传的规则文件到指定目录中
                FileStream fs = null; 
                try
                {
                    Ws_Block block = new Ws_Block(); //初始化一个规则的block表  
                    Ws_Collect cblock = new Ws_Collect(); //初始化一个规则集合的cblock表
                    XmlSerializer serializer = new XmlSerializer(typeof(Ws_Block)); //Ws_Block的XML序列化器
                    fs = new FileStream(Server.MapPath("~/Config/" + nameF), FileMode.Open, FileAccess.Read); //打开文件流
                    block = (Ws_Block)serializer.Deserialize(fs); //根据block这个XML规则文件
                    fs.Close(); //关闭文件流
                    // GetFileName drops any directory part of the name read from the XML, e.g.
                    // ..\x becomes x, so the later save path stays inside Config.
                    block.name = Path.GetFileName(block.name); //规则文件只能保存在Config目录中
                    // The branch depends on the rolename a fresh Ws_Collect carries. The first
                    // branch keeps the GUID-named file; the second replaces it with a copy named
                    // after the rule.
                    if (cblock.rolename == nameF)//如果规则名等于上传规则名
                    {
                        cblock.rolename = block.name; //根据block表中的值添加到cblock表中
                        cblock.addtime = System.DateTime.Now;//添加的时间
                        cblock.remark = block.remark;//备注
                        Ws_CollectView.Ws_Collect_Insert(cblock);//插入数据
                    }
                    else//如果规则名不一致
                    {
                        if (File.Exists(Server.MapPath("~/Config/" + nameF)))//删除这个文件插入一个原本的文件
                        {
                            File.Delete(Server.MapPath("~/Config/" + nameF));//删除文件
                        }
                        // Saving the upload again as block.name + .xml gives the file the name the
                        // rule list builds from rolename when it deletes a rule.
                        FileUpload1.PostedFile.SaveAs(Server.MapPath("~//Config/" + block.name + ".xml"));//添加一个原有的
                        cblock.rolename = block.name;
                        cblock.addtime = System.DateTime.Now;
                        cblock.remark = block.remark;
                        Ws_CollectView.Ws_Collect_Insert(cblock);//插入
                    }
                }
                catch (InvalidOperationException)
                {
                    // Deserialize throws InvalidOperationException when the XML does not fit
                    // Ws_Block. The GUID-named copy is then deleted so no unregistered file stays
                    // in Config.
                    fs.Close();//如果不支持这种格式
                    Js.Alert("上传文件不是标准的规则格式");
                    if (File.Exists(Server.MapPath("~/Config/" + nameF)))
                    {
                        File.Delete(Server.MapPath("~/Config/" + nameF));
                    }
                }
            }

        }
    }

}
