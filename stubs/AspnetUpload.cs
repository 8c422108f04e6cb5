// Stand-in for Bestcomy's AspnetUpload (Bestcomy.Web.Controls.Upload), a third-party upload
// component with a progress bar that no package registry serves. Only the members the site calls:
// the uploaded files are taken from the request's multipart form.
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bestcomy.Web.Controls.Upload
{
    public class AspnetUpload
    {
        private string uploadFolder;

        public string UploadFolder
        {
            get { return uploadFolder; }
            set { uploadFolder = value; }
        }

        /// <summary>
        /// Shows an upload message while the form posts.
        /// </summary>
        public void RegisterModelessProgressBar(Button button)
        {
            button.OnClientClick = "this.value='正在上传，请稍候...';";
        }

        /// <summary>
        /// The file posted by the file input of that control ID, or null when none was sent.
        /// </summary>
        public static UploadFile GetUploadFile(string controlId)
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            foreach (string key in files.AllKeys)
            {
                if (key == controlId || key.EndsWith("$" + controlId))
                {
                    HttpPostedFile file = files[key];
                    if (file != null && file.ContentLength > 0 && file.FileName != "")
                    {
                        return new UploadFile(file);
                    }
                }
            }
            return null;
        }
    }

    public class UploadFile
    {
        private HttpPostedFile file;

        public UploadFile(HttpPostedFile file)
        {
            this.file = file;
        }

        public string FileName
        {
            get { return Path.GetFileName(file.FileName); }
        }

        public int ContentLength
        {
            get { return file.ContentLength; }
        }

        public void SaveAs(string physicalPath)
        {
            file.SaveAs(physicalPath);
        }
    }
}
