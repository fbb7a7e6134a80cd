/*
 * Passes collection-server saves and lookups to one data-layer object obtained once from the
 * factory. It also derives the ID of a switched-on server by reusing the paged, filtered lookup.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;

namespace Stat.BLL
{
    public class GatherServer
    {
        private static readonly IGatherServer dal = AbstractFactory.GetInstance().CreateGatherServer();

        /// <summary>
        /// 修改、插入、删除全部在这里处理
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static int InsertUpdateDelete(Model.GatherServer model)
        {
            return dal.InsertUpdateDelete(model);
        }

        public static IList<Model.GatherServer> Get(Model.GatherServer gatherModel, ref PageInfo pageModel)
        {
            return dal.Get(gatherModel, ref pageModel);
        }

        public static Model.GatherServer Get(int id)
        {
            return dal.Get(id);
        }

        /// <summary>
        /// 获取当前处于开启状态的GathServerID
        /// </summary>
        /// <returns></returns>
        public static int Get_IsOpen_GathServerID()
        {
            Model.GatherServer model = new Model.GatherServer();
            model.IsOpen = 1;
            PageInfo pi = new PageInfo();
            pi.PageIndex = 1;
            // Passes a fresh model whose IsOpen is 1 and asks for page 1. If several servers are
            // open, the first row returned wins, so the data layer's ordering decides.
            IList<Model.GatherServer> list = Get(model, ref pi);
            if(list != null && list.Count>0)
            {
                return list[0].ID;
            }
            // Zero means the list was null or empty.
            return 0;
        }
    }
}
