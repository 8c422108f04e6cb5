/*
 * Base page that draws a random four-digit number onto a small PNG and sends it as the whole
 * response, keeping the number in session so a later form post can be compared with it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ValtaLor.Down
{
    /// <summary>
    /// 验证码页面基类：生成四位数字验证码图片，验证码保存在 Session["SafeCode"]
    /// </summary>
    public class SafeCode : System.Web.UI.Page
    {
        protected void CreateSafeCode()
        {
            // The upper bound is exclusive, so codes run from 1000 to 9999 and always have four
            // digits.
            string code = new Random().Next(1000, 10000).ToString();
            Session["SafeCode"] = code;
            using (Bitmap image = new Bitmap(60, 22))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font("Arial", 12, FontStyle.Bold))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.Black, 6, 2);
                image.Save(stream, ImageFormat.Png);
                Response.ClearContent();
                Response.ContentType = "image/png";
                // Forbidding storage keeps the browser from reusing an old image whose number no
                // longer matches the session.
                Response.Cache.SetNoStore();
                Response.BinaryWrite(stream.ToArray());
            }
        }
    }
}
