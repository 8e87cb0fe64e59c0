using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace Common
{
    /// <summary>
    /// 登录验证码图片
    /// </summary>
    public class ValidateCode
    {
        /// <summary>
        /// 生成4位数字验证码，存入Session["CheckCode"]并输出图片
        /// </summary>
        public static void CreateCheckCodeImage()
        {
            string strCode = GetMes.GetRandomNum(4);
            HttpContext context = HttpContext.Current;
            context.Session["CheckCode"] = strCode;

            using (Bitmap image = new Bitmap(60, 22))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(strCode, font, Brushes.DarkBlue, 4, 2);
                g.DrawRectangle(Pens.Silver, 0, 0, image.Width - 1, image.Height - 1);
                image.Save(ms, ImageFormat.Png);
                context.Response.ClearContent();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
