/*
 * Hands out the cache services behind their interfaces, building a new instance on each call. The
 * concrete classes are declared without an access modifier and are therefore internal, so code
 * outside this assembly reaches them only through these methods. None of the returned classes
 * declares fields, so the state they share lives in the ASP.NET cache and the marker files, not in
 * the objects.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Model;

namespace Stat.Cache
{
    /// <summary>
    /// 缓存工厂 
    /// </summary>     
    public class CacheFatory
    {
        /// <summary>
        ///删除缓存工厂方法 
        /// </summary>     
        public static IRemoveCache CreateRemoveCache()
        {
            // RemoveCache clears entries and touches the marker files that the other services'
            // dependencies watch.
            return new RemoveCache();
        }
        /// <summary>
        /// 系统配置缓存工厂方法
        /// </summary>
        public static IConfig CreateConfig()
        {
            return new Config();
        }
        /// <summary>
        /// 广告缓存工厂方法
        /// </summary>
        public static IAd CreateAd()
        {
            return new Ad();
        }
        /// <summary>
        /// 公告缓存工厂方法
        /// </summary>
        public static INotify CreateNotify()
        {
            return new Notify();
        }
        /// <summary>
        /// 新闻缓存工厂方法
        /// </summary>
        public static INews CreateNews()
        {
            return new News();
        }
        /// <summary>
        /// 站内信缓存工厂方法
        /// </summary>
        public static IMessage CreateMessage()
        {
            return new Message();
        }
        /// <summary>
        /// 导航菜单缓存工厂方法
        /// </summary>
        public static INavigate CreateNavigate()
        {
            return new Navigate();
        }
        /// <summary>
        /// 公司信息缓存工厂方法
        /// </summary>
        public static ICompany CreateCompany()
        {
            return new Company();
        }
        /// <summary>
        /// 网站信息缓存工厂方法
        /// </summary>
        public static IWebSite CreateWebSite()
        {
            return new WebSite();
        }

    }
}
