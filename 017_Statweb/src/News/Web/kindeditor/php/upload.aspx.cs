/*
 * Accepts an image posted from an editor dialog, saves it under the upfile folder two levels up,
 * and writes back a page whose script calls the editor image plugin's insert. The call passes the
 * saved path along with the id, title, width, height and border from the request. FileUpImg checks
 * the extension and size, builds a time-based name prefixed with "ver", and returns that name or
 * null. Each failing branch writes its own alert script first. On null, Page_Load also writes an
 * error page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Stat.BLL;

namespace News.Web.kindeditor.php
{
    public partial class upload :Page
    {
        /// <summary>
        /// Allowed extensions, split on '|' and compared with the lower-cased extension of the
        /// uploaded name.
        /// </summary>
        string ext_arr = ".gif|.jpg|.jpeg|.png|.bmp";
        /// <summary>
        /// 1048576 bytes is one megabyte, so the limit is 2,097,152 bytes.
        /// </summary>
        int img_MaxSize = 1048576 * 2; //图片最大不能超过2M

        protected void Page_Load(object sender, EventArgs e)
        {
            string sPath = Server.MapPath("../../upfile");
            // Only the first posted file is handled. With no file, null is passed on and FileUpImg
            // reports it.
            HttpPostedFile imgFile = Request.Files.Count > 0 ? Request.Files[0] : null;
            string fileName = FileUpImg(sPath, imgFile, "ver");
            if (string.IsNullOrEmpty(fileName))
            {
                alert("上传失败！");
                return;
            }
            // FileUpImg returns only the bare file name, so the web-relative folder is prefixed
            // here.
            string str = "../../upfile/" + fileName;
            Response.Write("<html>");
            Response.Write("<head>");
            Response.Write("<title>Insert Image</title>");
            Response.Write("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\">");
            Response.Write("</head>");
            Response.Write("<body>");
            // Text values are JavaScript-string-encoded inside quotes. Width, height and border go
            // through JsNumber so that integers stay unquoted.
            Response.Write("<script type=\"text/javascript\">"
                + "parent.KE.plugin['image'].insert('" + HttpUtility.JavaScriptStringEncode(Request["id"]) + "', '" + HttpUtility.JavaScriptStringEncode(str) + "','"
                + HttpUtility.JavaScriptStringEncode(Request["imgTitle"]) + "'," + JsNumber(Request["imgWidth"]) + "," + JsNumber(Request["imgHeight"]) + ","
                + JsNumber(Request["imgBorder"]) + ");</script>");
            Response.Write("</body>");
            Response.Write("</html>");
        }
        /// <summary>
        /// Returns an integer literal when the text parses, so "300" becomes 300. Otherwise it
        /// returns the encoded text in single quotes, so "30px" becomes '30px'.
        /// </summary>
        private static string JsNumber(string value)
        {
            int number;
            if (int.TryParse(value, out number))
            {
                return number.ToString();
            }
            return "'" + HttpUtility.JavaScriptStringEncode(value) + "'";
        }

        /// <summary>
        /// Writes a minimal page that shows msg and steps the browser back one page. msg goes into
        /// the script literal unencoded; the one caller here passes a fixed message.
        /// </summary>
        private void alert(string msg)
        {
            Response.Write("<html>");
            Response.Write("<head>");
            Response.Write("<title>error</title>");
            Response.Write("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\">");
            Response.Write("</head>");
            Response.Write("<body>");
            Response.Write("<script type=\"text/javascript\">alert('" + msg + "');history.back();</script>");
            Response.Write("</body>");
            Response.Write("</html>");
        }

        /// <summary>
        /// Returns the saved file name on success and null on every failure. sPath is the physical
        /// folder and ver is the name prefix.
        /// </summary>
        private string FileUpImg(string sPath, HttpPostedFile imgFile, string ver)
        {
            string sSavePath = "";
            if (imgFile != null)
            {
                // GetExtension keeps the leading dot, which matches the ".gif" form in ext_arr. A
                // name with no extension yields an empty string, which matches nothing.
                string oExtension = Path.GetExtension(imgFile.FileName);
                // 检查文件扩展名是否合法

                if (Array.IndexOf(ext_arr.Split('|'), oExtension.ToLower()) >= 0)
                {
                    // 控制上传文件大小
                    if (imgFile.ContentLength > img_MaxSize)
                    {
                        // Integer division turns 2,097,152 bytes into 2 for the message.
                        HttpContext.Current.Response.Write("<script>alert('图片大小不能够超过：" + (img_MaxSize / 1024 / 1024) + "M!');</script>");
                        return null;
                    }
                    //保存图片
                    try
                    {
                        //保存图片
                        String sNewName = ver + GetNewFileName(imgFile.FileName).ToLower();

                        // sNewName joins the prefix with a time-based name and the extension, all
                        // lower-cased.
                        sSavePath = sNewName;
                        // A file that already exists under the same name is refused, not
                        // overwritten.
                        if (!File.Exists(sPath + "/" + sSavePath))
                        {
                            // 需要保存的正式路径
                            Directory.CreateDirectory(sPath);
                            // The CreateDirectory call just above creates the folder on the first
                            // upload and has no effect once it exists.
                            imgFile.SaveAs(sPath + "/" + sSavePath);
                        }
                        else
                        {
                            HttpContext.Current.Response.Write("<script>alert('该文件已经存在!');</script>");
                            return null;
                        }

                    }
                    catch (Exception ex)
                    {
                        // The exception message is encoded so it can sit inside the quoted alert
                        // text.
                        HttpContext.Current.Response.Write("<script>alert('错误：" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>");
                        return null;
                    }

                }
                else
                {
                    HttpContext.Current.Response.Write("<script>alert('只能上传图片!允许的格式：" + ext_arr + "');</script>");
                    return null;
                }
            }
            else
            {
                HttpContext.Current.Response.Write("<script>alert('请选择图片!');</script>");
                return null;
            }
            return sSavePath;
        }

        /// <summary>
        /// 生成文件名
        /// </summary>
        /// <param name="FileName">原文件名称</param>
        /// <returns>文件名称</returns>
        private string GetNewFileName(string FileName)
        {
            // Joins year, month, day, hour, second, minute and millisecond without padding, in
            // that order, then appends everything from the last dot of FileName. At 10:03:45.120
            // the time part is "10"+"45"+"3"+"120" = "10453120". FileUpImg only calls this after
            // the extension check, so the name contains a dot.
            string strNewFileName = DateTime.Now.Year.ToString()
               + DateTime.Now.Month.ToString()
               + DateTime.Now.Day.ToString()
               + DateTime.Now.Hour.ToString()
               + DateTime.Now.Second.ToString()
               + DateTime.Now.Minute.ToString()
               + DateTime.Now.Millisecond.ToString() + FileName.Substring(FileName.LastIndexOf("."), FileName.Length - FileName.LastIndexOf("."));
            return strNewFileName;
        }
    }
}
