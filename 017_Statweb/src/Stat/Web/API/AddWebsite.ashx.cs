/*
 * Handles a plain-text request that can register a user and then always tries to add a website for
 * that user. The user name must be non-empty and not purely numeric. A non-empty password sends
 * control through AddUser first. The user is then reloaded by name, and a WebSites record is built
 * from request values and saved. Each failure writes a message and calls Response.End, which stops
 * the request so no later step runs. The userModel field carries the request's user between
 * ProcessRequest and AddUser, and the lookup result replaces it.
 */
using System.Web;
using System.Web.Services;
using Stat.Model;
using Stat.Plugin;
using Stat.Cache;


namespace Stat.web.API
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AddWebsite : IHttpHandler
    {

        /// <summary>
        /// Holds per-request state; IsReusable returning false keeps one request's values from
        /// leaking into another.
        /// </summary>
        Users userModel = new Users();

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            userModel.UserName = Common.Rq("uName");
            userModel.UserPwd = Common.Rq("uPwd");

            if (userModel.UserName.Length <= 0)
            {
                context.Response.Write("错误：用户名称不能为空！");
                context.Response.End();
            }

            if (Common.IsNumeric(userModel.UserName))
            {
                context.Response.Write("错误：用户名称不能够全是数字组合！");
                context.Response.End();
            }

            // An empty password means the user must already exist; only a non-empty one triggers
            // registration before the site is added.
            if (userModel.UserPwd.Length > 0)
            {
                if (!AddUser(context))
                {
                    context.Response.Write("错误：创建新用户发生错误！");
                    context.Response.End();
                }

            }
            // Reloaded from the store so UserId is filled for both new and existing users; a null
            // or non-positive id falls to the final error branch.
            userModel = Stat.BLL.Users.Get(userModel.UserName);

            if (userModel != null && userModel.UserId > 0)
            {
                WebSites webModel = new WebSites();

                webModel.WebName = Common.Rq("wName");
                webModel.WebUrl = Common.Rq("wUrl");
                webModel.UserId = userModel.UserId;
                webModel.OpenItem = Common.Rq("wOpenItem");
                // Only the exact value "1" gives true; "0", "true" or a missing value all give
                // false.
                webModel.IsReFresh = (Common.Rq("wIsReFresh") == "1" ? 1 : 0) == 1;
                webModel.IsCodeLock = (Common.Rq("wIsLock") == "1" ? 1 : 0) == 1;
                webModel.ShowStype = Common.Rq("wShowStype");
                webModel.GatherServerID = Stat.BLL.GatherServer.Get_IsOpen_GathServerID();


                // Checked after the model is built, and before Add, so an unnamed site is never
                // saved.
                if (webModel.WebName.Length == 0)
                {
                    context.Response.Write("错误：网站名称不能够为空！");
                    context.Response.End();
                }

                if (Stat.BLL.WebSites.Add(webModel))
                {
                    context.Response.Write("ok");
                    context.Response.End();
                    return;
                }
                else
                {
                    context.Response.Write("失败：站点保存失败！");
                    context.Response.End();
                }
            }
            else
            {
                context.Response.Write("错误：该用户不存在或读取发生错误！");
                context.Response.End();
            }

        }

        private bool AddUser(HttpContext context)
        {
            //判断该用户是否存在
            int flag = Stat.BLL.Users.CheckUserName(userModel.UserName);

            // A positive count means the name is taken, -1 signals a lookup error, and 0 means the
            // name is free; any other negative value falls through to return false.
            if (flag > 0)
            {
                context.Response.Write("错误：该用户已经存在，不能够重复添加！");
                context.Response.End();
                return false;
            }

            if (flag == -1)
            {
                context.Response.Write("错误：网络错误，请稍候再试！");
                context.Response.End();
                return false;
            }

            if (flag == 0)
            {
                IConfig config = CacheFatory.CreateConfig();
                // The password-hashing setting is copied from configuration onto the model before
                // Add, so it is stored with the user.
                userModel.IsPwdMD5 = config.IsUserPwdMd5();
                userModel.UserState = 1;
                return Stat.BLL.Users.Add(userModel);
            }
            return false;
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
