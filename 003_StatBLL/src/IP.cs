/*
 * Looks up stored information for an IP address string by passing it to the data layer and
 * returning that table unchanged.
 */
using System.Data;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// IP地址信息
    /// </summary>
    public class IP
    {
        private static readonly IIP dal = AbstractFactory.GetInstance().CreateIP();

        public static DataTable Get(string ip)
        {
            return dal.Get(ip);
        }
    }
}
