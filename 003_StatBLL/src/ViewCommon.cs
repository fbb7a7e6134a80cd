/*
 * Holds one shared common data-layer object obtained once from the factory.
 */
using Stat.Model;
using Stat.DALFactory;
using Stat.IDAL;
using Stat.Plugin;

namespace Stat.BLL
{
    public class ViewCommon
    {
        private static readonly ICommon dal = AbstractFactory.GetInstance().CreateCommon();

   }
}
