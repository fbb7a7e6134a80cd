/*
 * Static entry points for server configuration. A lookup by ID and two availability checks are
 * each passed to one shared GatherServerQuery instance.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Stat.Model;

namespace Stat.Gather.BLL
{
    /// <summary>
    /// 系统配置信息相关方法
    /// </summary>
    public class SystemConfig
    {
        /// <summary>
        /// Created once when the type initializes and shared by all calls; the query object keeps
        /// no per-call fields, so callers need no setup first.
        /// </summary>
        private static ServerAccess.GatherServerQuery serverQuery = new ServerAccess.GatherServerQuery();

        public SystemConfig()
        {
        }

        /// <summary>
        /// 根据系统配置ID获取系统配置信息
        /// </summary>
        /// <param name="id">系统配置ID</param>
        /// <returns></returns>
        public static GatherServer Get(int id)
        {
            // Returns null when no record matches the ID.
            return serverQuery.QueryServerById(id);
        }

        /// <summary>
        /// 检查是否是采集服务器
        /// </summary>
        /// <returns></returns>
        public static bool CheckGatherServer()
        {
            // True only when the gather connection could be opened.
            return serverQuery.HasGatherServer();
        }

        /// <summary>
        /// 检查是否是SQL主服务器
        /// </summary>
        /// <returns></returns>
        public static bool CheckMasterServer()
        {
            return serverQuery.HasMasterServer();
        }

     
        
         


    }
}
