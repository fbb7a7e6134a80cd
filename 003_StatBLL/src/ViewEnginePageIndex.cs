/*
 * Forwards a paged query to a data-layer object made once by the factory and returns its
 * DataTable, with pageInfo passed by ref.
 */
using Stat.Model;
using Stat.IDAL;
using System.Data;
namespace Stat.BLL
{
    public class ViewEnginePageIndex
    {
        private static IViewEnginePageIndex dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateViewEnginePageIndex();
        public static DataTable GetList(ref PageInfo pageInfo)
        {
            return dal.GetList(ref pageInfo);
        }
    }
}
