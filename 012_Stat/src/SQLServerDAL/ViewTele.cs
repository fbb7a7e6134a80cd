using System.Collections.Generic;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;
using Stat.DBUtility;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.SQLServerDAL.ViewItems;

namespace Stat.SQLServerDAL
{
	internal class ViewTele : Stat.IDAL.IViewTele
	{
		#region IViewTele 成员

		/// <summary>
		/// Always returns null, so callers must handle a null list rather than an empty one.
		/// </summary>
		public List<ViewItem_String> GetItem(StatInfo model)
		{
			return null;
		}

		#endregion
	}
}
