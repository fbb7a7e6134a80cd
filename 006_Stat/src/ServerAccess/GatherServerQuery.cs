/*
 * Looks up one server record by ID and checks whether two named database connections can be
 * opened. QueryServerById runs a stored procedure against the master connection string and hands
 * only the first returned row to ToGatherServer. ToGatherServer copies each column it finds into a
 * GatherServer model and then derives Speed from the Expansion text. HasGatherServer and
 * HasMasterServer share no state with the lookup; each only opens and closes a connection.
 */
namespace ServerAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using App.Stats;
	
	internal class GatherServerQuery
	{
		private const string ParamId = "@ID";
		
		
		public GatherServerQuery()
		{
		}
		
		/// <summary>
		/// Returns null when the helper gives back no table or an empty one; extra rows beyond the
		/// first are ignored.
		/// </summary>
		public Stat.Model.GatherServer QueryServerById(int id)
		{
			// Only the ID is sent, as a single integer parameter to the stored procedure.
			SqlParameter parameter = new SqlParameter(App.Stats.Base64.Decode("QABJAEQA"), SqlDbType.Int);
			parameter.Value = id;
			string connectionString = Stat.DBUtility.SqlHelper.ConnectionStringMaster;
			CommandType commandType = CommandType.StoredProcedure;
			string procedureName = App.Stats.Base64.Decode("UwB0AGEAdABfAEcAYQB0AGgAZQByAFMAZQByAHYAZQByAF8AaQBkAF8ARwBlAHQA");
			DataTable table = Stat.DBUtility.SqlHelper.ExecuteDataTable(connectionString, commandType, procedureName, new SqlParameter[] {
					parameter});
			if (table != null && table.Rows.Count > 0)
			{
				return ToGatherServer(table.Rows[0]);
			}
			return null;
		}
		
		/// <summary>
		/// A column is copied only when the result set has it and its value is not DBNull, so
		/// absent or null columns leave the model's defaults in place.
		/// </summary>
		private Stat.Model.GatherServer ToGatherServer(DataRow row)
		{
			Stat.Model.GatherServer server = new Stat.Model.GatherServer();
			if (row.Table.Columns.Contains(App.Stats.Base64.Decode("SQBEAA==")) && !Convert.IsDBNull(row[App.Stats.Base64.Decode("SQBEAA==")]))
			{
				server.ID = Convert.ToInt32(row[App.Stats.Base64.Decode("SQBEAA==")]);
			}
			if (row.Table.Columns.Contains(App.Stats.Base64.Decode("UwBlAHIAdgBlAHIATgBhAG0AZQA=")) && !Convert.IsDBNull(row[App.Stats.Base64.Decode("UwBlAHIAdgBlAHIATgBhAG0AZQA=")]))
			{
				// String columns are trimmed, so padded values from fixed-width columns come back
				// without trailing spaces.
				server.ServerName = Convert.ToString(row[App.Stats.Base64.Decode("UwBlAHIAdgBlAHIATgBhAG0AZQA=")]).Trim();
			}
			if (row.Table.Columns.Contains(App.Stats.Base64.Decode("UwBlAHIAdgBlAHIARABvAG0AYQBpAG4A")) && !Convert.IsDBNull(row[App.Stats.Base64.Decode("UwBlAHIAdgBlAHIARABvAG0AYQBpAG4A")]))
			{
				server.ServerDomain = Convert.ToString(row[App.Stats.Base64.Decode("UwBlAHIAdgBlAHIARABvAG0AYQBpAG4A")]).Trim();
			}
			if (row.Table.Columns.Contains(App.Stats.Base64.Decode("SQBzAFUAcwBlAA==")) && !Convert.IsDBNull(row[App.Stats.Base64.Decode("SQBzAFUAcwBlAA==")]))
			{
				server.IsUse = Convert.ToInt32(row[App.Stats.Base64.Decode("SQBzAFUAcwBlAA==")]);
			}
			if (row.Table.Columns.Contains(App.Stats.Base64.Decode("SQBzAE8AcABlAG4A")) && !Convert.IsDBNull(row[App.Stats.Base64.Decode("SQBzAE8AcABlAG4A")]))
			{
				server.IsOpen = Convert.ToInt32(row[App.Stats.Base64.Decode("SQBzAE8AcABlAG4A")]);
			}
			if (row.Table.Columns.Contains(App.Stats.Base64.Decode("ZQB4AHAAYQBuAHMAaQBvAG4A")) && !Convert.IsDBNull(row[App.Stats.Base64.Decode("ZQB4AHAAYQBuAHMAaQBvAG4A")]))
			{
				server.Expansion = Convert.ToString(row[App.Stats.Base64.Decode("ZQB4AHAAYQBuAHMAaQBvAG4A")]).Trim();
			}
			// Appending the delimiter guarantees the split below yields at least two parts, so
			// parts[1] exists even when Expansion was missing or had no delimiter. The returned
			// Expansion keeps this suffix.
			server.Expansion += App.Stats.Base64.Decode("fAB8AHwA");
			string expansion = server.Expansion;
			string[] parts = expansion.Split(new string[] {
					App.Stats.Base64.Decode("fAB8AHwA")}, System.StringSplitOptions.None);
			// Speed comes from the segment after the first delimiter, prefixed with a decoded
			// string before integer conversion; text that is not numeric makes Convert.ToInt32
			// throw.
			server.Speed = Convert.ToInt32(App.Stats.Base64.Decode("MAA=") + parts[1]);
			return server;
		}
		
		public bool HasGatherServer()
		{
			// A non-null connection counts as available; the using block disposes it before true
			// is returned.
			SqlConnection connection = DataAccess.SqlHelper2.OpenConnection(App.Stats.Base64.Decode("RwBhAHQAaABlAHIA"));
			if (connection != null)
			{
				using (connection)
				{
					return true;
				}
			}
			return false;
		}
		
		public bool HasMasterServer()
		{
			// Same check as HasGatherServer, against a different connection name.
			SqlConnection connection = DataAccess.SqlHelper2.OpenConnection(App.Stats.Base64.Decode("TQBhAHMAdABlAHIA"));
			if (connection != null)
			{
				using (connection)
				{
					return true;
				}
			}
			return false;
		}
	}
}
