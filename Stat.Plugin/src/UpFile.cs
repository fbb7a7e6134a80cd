/*
 * Saves an uploaded image under the site's /Upfile/ folder and hands back the generated file name,
 * or writes an alert through Common.Alert and returns null when nothing was posted or the
 * extension is not an allowed image type. The folder is created on first use.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Stat.Plugin
{
    /// <summary>
    /// 上传文件
    /// </summary>
    public class UpFile
    {
        /// <summary>
        /// 允许上传的图片类型
        /// </summary>
        private static readonly string[] ImgExt = new string[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp" };

        /// <summary>
        /// 上传图片到 /Upfile/,返回新文件名;没有文件或类型不允许时提示并返回null
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="fu">上传控件</param>
        /// <param name="prefix">新文件名前缀</param>
        public static string FileUpAndReturnGetNewFileName(Page page, FileUpload fu, string prefix)
        {
            if (fu == null || !fu.HasFile)
            {
                Common.Alert("请选择上传的文件！");
                return null;
            }
            // The extension keeps its dot and is lowercased, so "A.JPG" matches ".jpg" in ImgExt.
            string ext = Path.GetExtension(fu.FileName).ToLower();
            if (Array.IndexOf(ImgExt, ext) < 0)
            {
                Common.Alert("只能上传图片文件(jpg,gif,png,bmp)！");
                return null;
            }
            string path = page.Server.MapPath("/Upfile/");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // The name is the prefix, then the current time down to milliseconds as 17 digits,
            // then the extension, e.g. prefix "ad" gives "ad" plus 17 digits plus ".png".
            string fileName = prefix + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ext;
            fu.SaveAs(Path.Combine(path, fileName));
            return fileName;
        }
    }
}
