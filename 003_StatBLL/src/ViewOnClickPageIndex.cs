/*
 * Forwards a paged click query to a data-layer object made once by the factory. pageInfo goes by
 * ref, so any value the data layer assigns reaches the caller.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
namespace Stat.BLL
{
    public class ViewOnClickPageIndex
    {
        private static IViewOnClickPageIndex dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateViewOnClickPageIndex();
        public static List<Model.ViewClick> GetList(ref PageInfo pageInfo, SearchInfo searchInfo)
        {
            return dal.GetList(ref pageInfo, searchInfo);
        }
    }
}
