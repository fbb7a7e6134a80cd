using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
	internal class ViewExit : Stat.IDAL.IViewExit
	{
		#region IViewExit 成员

		public DataTable GetItem(StatInfo model)
		{
			// Always returns null, so callers must check before use.
			return null;
		}

		#endregion
	}
}
