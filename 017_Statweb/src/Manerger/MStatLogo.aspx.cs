/*
 * Replaces three site images by upload. Each button passes its own upload control and a fixed
 * target name, 1.gif, 2.gif or 3.gif, to one shared helper. The helper saves only .gif files into
 * the img folder one level above the page, overwriting any existing file of that name. It returns
 * null after writing an alert script when there is no file, the type is wrong or the save fails.
 * The button handlers show a success alert only for a non-null result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Security;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Stat.BLL;
using Stat.Plugin;
using Stat.Cache;
using Stat.Html;

namespace Stat.web.Manerger {
    public class MStatLogo : System.Web.UI.Page {
        protected System.Web.UI.WebControls.FileUpload fu1;
        protected System.Web.UI.WebControls.Button btn1;
        protected System.Web.UI.WebControls.FileUpload fu2;
        protected System.Web.UI.WebControls.Button btn2;
        protected System.Web.UI.WebControls.FileUpload fu3;
        protected System.Web.UI.WebControls.Button btn3;

        private static ISecurity security = Stat.Security.DataFatory.CreateSecurity();

        protected void Page_Load(object sender, EventArgs e) {
        }
        protected string FileUpAndReturnGetNewFileName(System.Web.UI.Page p, System.Web.UI.WebControls.FileUpload fileUpload, string newfilename) {

            if (fileUpload.HasFile) {
                // The extension check ignores case, so "LOGO.GIF" is accepted and saved as the
                // fixed name.
                string type = Path.GetExtension(fileUpload.FileName);
                if (type.ToLower() == ".gif") {
                    try {
                        // MapPath resolves the relative path against this page's folder.
                        fileUpload.SaveAs(p.Server.MapPath("../img/" + newfilename));
                    } catch (System.Exception exc) {
                        // The exception message is escaped so it can sit inside the JavaScript
                        // string literal.
                        Response.Write("<script>alert('错误：" + HttpUtility.JavaScriptStringEncode(exc.Message) + "');</script>");
                        return null;
                    }
                } else {
                    Response.Write("<script>alert('只能上传.gif图片!');</script>");
                    return null;
                }
            } else {
                Response.Write("<script>alert('请选择图片!');</script>");
                return null;
            }
            // The helper returns the name it was given, used only as a success marker.
            return newfilename;
        }
        protected void btn1_Click(object sender, EventArgs e) {
            string newfilename = "1.gif";
            string filename1 = FileUpAndReturnGetNewFileName(this.Page, fu1, newfilename);
            if (filename1 != null)
                Stat.Plugin.Common.Alert("更新成功！", "?");
        }
        protected void btn2_Click(object sender, EventArgs e) {
            string newfilename = "2.gif";
            string filename1 = FileUpAndReturnGetNewFileName(this.Page, fu2, newfilename);
            if (filename1 != null)
                Stat.Plugin.Common.Alert("更新成功！", "?");
        }
        protected void btn3_Click(object sender, EventArgs e) {
            string newfilename = "3.gif";
            string filename1 = FileUpAndReturnGetNewFileName(this.Page, fu3, newfilename);
            if (filename1 != null)
                Stat.Plugin.Common.Alert("更新成功！", "?");
        }
    }
}
