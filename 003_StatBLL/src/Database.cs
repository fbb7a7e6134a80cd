/*
 * Hands monitored-database report queries and per-server table lookups to one data-layer object
 * obtained once from the factory. Results come back as raw ADO.NET tables and string arrays.
 */
using Stat.IDAL;
using Stat.DALFactory;
using System.Data;
using Stat.Model;

namespace Stat.BLL
{
    public class Database
    {
        private static readonly IDatabase dal = AbstractFactory.GetInstance().CreateDatabase();

        /// <summary>
        /// 功能描述：根据查询条件获取报表数据
        /// 传入参数：database查询条件
        /// @return：数据库列表
        /// </summary>
        /// <param name="database"></param>
        /// <param name="pageInfo"></param>
        /// <returns></returns>
        public static DataTable GetList(Stat.Model.Database database, ref Stat.Model.PageInfo pageInfo)
        {
            // The page info goes by ref, so the data layer can update it for the caller.
            return dal.GetList(database, ref pageInfo);
        }

        /// <summary>
        /// 根据数据库服务器ID获取该服务器上数据库的表信息
        /// </summary>
        /// <param name="databaseServerId"></param>
        /// <returns></returns>
        public static string[,] GetTables(int databaseServerId)
        {
            // The server ID picks which server's tables are read. It is not checked here.
            return dal.GetTables(databaseServerId);
        }
    }
}
