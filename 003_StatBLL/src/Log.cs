/*
 * Forwards log writes and paged log queries to a data-access object created once from the factory.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 系统日志
    /// </summary>
    public class Log
    {
        private static readonly ILog dal = AbstractFactory.GetInstance().CreateLog();

        /// <summary>
        /// 修改、插入、删除全部在这里处理
        /// </summary>
        public static int InsertUpdateDelete(Stat.Model.Log model)
        {
            return dal.InsertUpdateDelete(model);
        }

        /// <summary>
        /// pageInfo is passed by ref so the data layer can write paging results back into the
        /// caller's variable.
        /// </summary>
        public static IList<Stat.Model.Log> Get(Stat.Model.Log model, ref PageInfo pageInfo)
        {
            return dal.Get(model, ref pageInfo);
        }
    }
}
