/*
 * Runs a fixed set of stored procedures and returns their results as DataTables or typed lists.
 * Each query method builds a fresh SqlCommand of type StoredProcedure and takes the procedure and
 * parameter names from StringDecoder.Decoder.Decode. It binds a site id, a Cells string and a
 * start and end time, plus any ip, url or domain filter, then hands the command to
 * DataAccess.SqlHelper.ExecuteDataTable. ListClickRecords sends the table through ToClickList and
 * ToClick to build ViewOnClick objects, and ListViewItems passes its table to GetString.GetList.
 * No state is kept between calls, so methods may be called in any order and on any instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Stat.Model;

using Stat.SQLServerDAL.ViewItems;

namespace QueryBuilders
{
/// <summary>
/// Has no fields. Every method creates, fills and runs its own SqlCommand, so one instance can
/// serve any number of calls, and no call depends on an earlier one.
/// </summary>
internal class StoredProcedureGateway
{
public StoredProcedureGateway(){}
/// <summary>
/// Binds six parameters: webId as Int, cells as NVarChar, startTime and endTime as DateTime, then
/// ip and url as NVarChar. ip and url are passed exactly as given, with no null replacement. The
/// raw table comes back with no conversion.
/// </summary>
public DataTable QueryPageRecords(int webId, string cells, DateTime startTime, DateTime endTime, string ip, string url)
{
// Each parameter is added under its decoded name and then found again through the collection's
// string indexer to set its value. The two name strings must match exactly, because
// SqlParameterCollection's indexer throws IndexOutOfRangeException for an unknown name.
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAFAAYQBnAGUAXwBHAGUAdAA=")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int));command.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value=webId;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value=cells;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value=startTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value=endTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABJAFAA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABJAFAA")].Value=ip;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABVAHIAbAA=") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABVAHIAbAA=")].Value=url;
// Whatever ExecuteDataTable returns is handed back untouched, so the column names and types are
// set entirely by the procedure.
return DataAccess.SqlHelper.ExecuteDataTable(command);
}
/// <summary>
/// Like QueryRangeTable, sends only site id, Cells and the time range, with no ip or url filter,
/// and uses a different procedure name string.
/// </summary>
public DataTable QueryEntries(int webId, string cells, DateTime startTime, DateTime endTime)
{
// The parameter that receives startTime is added before the Cells parameter but gets its value
// after it. A stored procedure call binds arguments by parameter name, so this order in the
// collection does not change which value the procedure receives.
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAEkAUABfAEcAZQB0AA==")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int));command.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value=webId;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime));command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value=cells;command.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value=startTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value=endTime;
return DataAccess.SqlHelper.ExecuteDataTable(command);
}
/// <summary>
/// Sends the same six parameters as QueryPageRecords to a different procedure, then converts the
/// table into a List of ViewItem_String. For example, ip = null and url = "/a" are sent as an empty
/// string and "/a".
/// </summary>
internal List<ViewItem_String> ListViewItems(int webId, string cells, DateTime startTime, DateTime endTime, string ip, string url)
{
// ip and url are coalesced to an empty string, so the procedure always gets a string for both and
// never a database NULL from a null argument.
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAFAAVgBzAHQAYQB0AF8ARwBlAHQA")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int));command.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value=webId;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value=cells;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value=startTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value=endTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABJAFAA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABJAFAA")].Value=( ip== null ? "" : ip );command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABVAHIAbAA=") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABVAHIAbAA=")].Value=( url== null ? "" : url );
// The whole table is fetched first. GetString.GetList then receives it together with one decoded
// column name and produces the list that this method returns.
return GetString.GetList(DataAccess.SqlHelper.ExecuteDataTable(command),StringDecoder.Decoder.Decode("VQByAGwAUABhAGcAZQA="));
}
/// <summary>
/// Drops the ip and url filters and takes a single domain string instead, which is passed as given.
/// The result is the raw table.
/// </summary>
internal DataTable QueryDomainRecords(int webId, string cells, DateTime startTime, DateTime endTime, string domain)
{
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAEQAbwBtAGEAaQBuAF8ARwBlAHQA")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int));command.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value=webId;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value=cells;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value=startTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value=endTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABEAG8AbQBhAGkAbgA=") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABEAG8AbQBhAGkAbgA=")].Value=domain;
return DataAccess.SqlHelper.ExecuteDataTable(command);
}
/// <summary>
/// Reads the site id and time range from the WebID, StartTime and EndTime of info instead of
/// separate arguments. A null info throws NullReferenceException before any command runs.
/// </summary>
internal DataTable QueryStatEntries(StatInfo info, string cells)
{
// Parameters.Add returns the SqlParameter it just added, so setting Value on that result is the
// same as the add-then-look-up pattern elsewhere. It also cannot fail through a mismatched name
// string.
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAEUAbgB0AGUAcgBfAEcAZQB0AA==")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int)).Value=info.WebID;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar)).Value=cells;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime)).Value=info.StartTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime)).Value=info.EndTime;
return DataAccess.SqlHelper.ExecuteDataTable(command);
}
/// <summary>
/// Runs the four-parameter query (site id, Cells, start, end) and returns the raw table. The values
/// are set through the return of Parameters.Add, as in QueryStatEntries.
/// </summary>
internal DataTable QueryRangeTable(int webId, string cells, DateTime startTime, DateTime endTime)
{
// SqlDbType.DateTime covers a narrower range than .NET DateTime, so a value such as
// DateTime.MinValue in startTime or endTime is rejected when the command executes, not when it is
// built.
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAEcAZQB0AA==")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int)).Value=webId;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar)).Value=cells;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime)).Value=startTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime)).Value=endTime;
return DataAccess.SqlHelper.ExecuteDataTable(command);
}
/// <summary>
/// Sends the six-parameter set with null ip or url replaced by an empty string, and returns the raw
/// table.
/// </summary>
internal DataTable QueryErrorRecords(int webId, string cells, DateTime startTime, DateTime endTime, string ip, string url)
{
// The procedure name string here is identical to the one in ListClickRecords, and the parameters
// are built the same way, so both methods run the same procedure with the same arguments.
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAFIAZQBmAGUAcgBlAHIAXwBHAGUAdAA=")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int));command.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value=webId;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value=cells;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value=startTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value=endTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABJAFAA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABJAFAA")].Value=( ip== null ? "" : ip );command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABVAHIAbAA=") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABVAHIAbAA=")].Value=( url== null ? "" : url );
return DataAccess.SqlHelper.ExecuteDataTable(command);
}
/// <summary>
/// Runs the same procedure and arguments as QueryErrorRecords but returns a List of ViewOnClick,
/// one per row, instead of the DataTable.
/// </summary>
internal List<ViewOnClick> ListClickRecords(int webId, string cells, DateTime startTime, DateTime endTime, string ip, string url)
{
SqlCommand command = new SqlCommand(   StringDecoder.Decoder.Decode(  "UwB0AGEAdABfAFYAaQBlAHcATwBuAEMAbABpAGMAawBfAFIAZQBmAGUAcgBlAHIAXwBHAGUAdAA=")
 );command.CommandType = CommandType.StoredProcedure;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA") , SqlDbType.Int));command.Parameters[StringDecoder.Decoder.Decode("QABXAGUAYgBpAGQA")].Value=webId;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABDAGUAbABsAHMA")].Value=cells;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADEA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADEA")].Value=startTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QAB0ADIA") , SqlDbType.DateTime));command.Parameters[StringDecoder.Decoder.Decode("QAB0ADIA")].Value=endTime;command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABJAFAA") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABJAFAA")].Value=( ip== null ? "" : ip );command.Parameters.Add(new SqlParameter( StringDecoder.Decoder.Decode("QABVAHIAbAA=") , SqlDbType.NVarChar));command.Parameters[StringDecoder.Decoder.Decode("QABVAHIAbAA=")].Value=( url== null ? "" : url );
// The conversion happens only after ExecuteDataTable has returned the full table, so all rows are
// in memory before the first ViewOnClick is built.
return ToClickList(DataAccess.SqlHelper.ExecuteDataTable(command));
}
/// <summary>
/// Static and independent of any instance, so it can convert a table from any source. It never
/// returns null: a null table gives an empty list, and a table with 3 rows gives 3 items in row
/// order.
/// </summary>
internal static List<ViewOnClick> ToClickList(DataTable table)
{
List<ViewOnClick> list = new List<ViewOnClick>();
// Guards the null case, so the method still returns the empty list created above.
if(table != null)
{
// Walks the rows by index and only reads them. The table is not modified.
for(int i = 0;i < table.Rows.Count;i++)
{
list.Add(ToClick(table.Rows[i]));}
}
return list;
}
/// <summary>
/// Builds one ViewOnClick by copying each known column when it is present and not NULL. A missing
/// column or a DBNull value leaves that property at whatever new ViewOnClick() gives it, so result
/// sets with only some of these columns still convert.
/// </summary>
private static ViewOnClick ToClick(DataRow row)
{
ViewOnClick click = new ViewOnClick();
// Every line below uses the same two-step test. Columns.Contains comes first because row[name]
// throws ArgumentException for an absent column. Convert.IsDBNull then skips database NULLs, which
// Convert.ToInt64 and the other Convert calls would reject with InvalidCastException.
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("aQBkAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("aQBkAA==")]))click.id=Convert.ToInt64(row[StringDecoder.Decoder.Decode("aQBkAA==")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("VwBlAGIASQBkAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("VwBlAGIASQBkAA==")]))click.WebId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("VwBlAGIASQBkAA==")]);
// String columns are read with Convert.ToString and then trimmed, so a stored value "  abc  " ends
// up as "abc". Leading and trailing whitespace never reaches the ViewOnClick.
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("SQBQAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("SQBQAA==")]))click.IP=Convert.ToString( row[StringDecoder.Decoder.Decode("SQBQAA==")] ).Trim();
// Convert.ToInt64 accepts any IConvertible value. A decimal column holding 7.5 becomes 8 and one
// holding 6.5 becomes 6, because Convert rounds half to even.
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("SQBQAG4AbwA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("SQBQAG4AbwA=")]))click.IPno=Convert.ToInt64(row[StringDecoder.Decoder.Decode("SQBQAG4AbwA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("VQByAGwARgByAG8AbQA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("VQByAGwARgByAG8AbQA=")]))click.LastUrl=Convert.ToString( row[StringDecoder.Decoder.Decode("VQByAGwARgByAG8AbQA=")] ).Trim();
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("VQByAGwAUABhAGcAZQA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("VQByAGwAUABhAGcAZQA=")]))click.CurrentUrl=Convert.ToString( row[StringDecoder.Decoder.Decode("VQByAGwAUABhAGcAZQA=")] ).Trim();
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("ZABvAG0AYQBpAG4A")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("ZABvAG0AYQBpAG4A")]))click.domain=Convert.ToString( row[StringDecoder.Decoder.Decode("ZABvAG0AYQBpAG4A")] ).Trim();
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("TwBwAHIASQBkAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("TwBwAHIASQBkAA==")]))click.OperatingSystemId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("TwBwAHIASQBkAA==")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("QgByAGEAbgBJAGQA")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("QgByAGEAbgBJAGQA")]))click.BrowserId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("QgByAGEAbgBJAGQA")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("UAB4AEkAZAA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("UAB4AEkAZAA=")]))click.ResolutionId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("UAB4AEkAZAA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("UwBvAEkAZAA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("UwBvAEkAZAA=")]))click.EngineId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("UwBvAEkAZAA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("cwBvAEsAZQB5AFcAbwByAGQA")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("cwBvAEsAZQB5AFcAbwByAGQA")]))click.EngineKeyWord=Convert.ToString( row[StringDecoder.Decoder.Decode("cwBvAEsAZQB5AFcAbwByAGQA")] ).Trim();
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("TQBhAGMA")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("TQBhAGMA")]))click.Mac=Convert.ToString( row[StringDecoder.Decoder.Decode("TQBhAGMA")] ).Trim();
// Convert.ToInt32 throws OverflowException for a value outside the Int32 range. ToClick has no
// catch, so such a value stops the conversion of the whole table, not just this field.
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("VgBpAGUAdwBfAEEAbABvAG4AZQA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("VgBpAGUAdwBfAEEAbABvAG4AZQA=")]))click.View_Alone=Convert.ToInt32(row[StringDecoder.Decoder.Decode("VgBpAGUAdwBfAEEAbABvAG4AZQA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("TgBlAHQARgBXAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("TgBlAHQARgBXAA==")]))click.NetClrVersionId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("TgBlAHQARgBXAA==")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("TABhAG4AZwA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("TABhAG4AZwA=")]))click.LanguageId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("TABhAG4AZwA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("QwBvAGwAbwByAEQAZQBwAHQAaAA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("QwBvAGwAbwByAEQAZQBwAHQAaAA=")]))click.ColorDepthId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("QwBvAGwAbwByAEQAZQBwAHQAaAA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("SQBzAEMAbwBvAGsAaQBlAHMA")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("SQBzAEMAbwBvAGsAaQBlAHMA")]))click.IsCookies=Convert.ToInt32(row[StringDecoder.Decoder.Decode("SQBzAEMAbwBvAGsAaQBlAHMA")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("SQBzAEoAYQB2AGEA")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("SQBzAEoAYQB2AGEA")]))click.IsJava=Convert.ToInt32(row[StringDecoder.Decoder.Decode("SQBzAEoAYQB2AGEA")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("SQBzAEoAYQB2AGEAUwBjAHIAaQBwAHQA")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("SQBzAEoAYQB2AGEAUwBjAHIAaQBwAHQA")]))click.IsJavaScript=Convert.ToInt32(row[StringDecoder.Decoder.Decode("SQBzAEoAYQB2AGEAUwBjAHIAaQBwAHQA")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("SQBzAEEAbABlAHgAYQA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("SQBzAEEAbABlAHgAYQA=")]))click.IsAlexa=Convert.ToInt32(row[StringDecoder.Decoder.Decode("SQBzAEEAbABlAHgAYQA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBZAGUAYQByAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBZAGUAYQByAA==")]))click.VYear=Convert.ToInt32(row[StringDecoder.Decoder.Decode("dgBZAGUAYQByAA==")]);
// Convert.ToByte allows only 0 to 255, and the same holds for the two other ToByte fields below. A
// stored value of 256 throws OverflowException, and nothing in ToClick or ToClickList catches it,
// so ListClickRecords fails for the whole table.
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBNAG8AbgB0AGgA")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBNAG8AbgB0AGgA")]))click.VMonth=Convert.ToByte(row[StringDecoder.Decoder.Decode("dgBNAG8AbgB0AGgA")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBXAGUAZQBrAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBXAGUAZQBrAA==")]))click.VWeek=Convert.ToInt32(row[StringDecoder.Decoder.Decode("dgBXAGUAZQBrAA==")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBXAG8AcgBrAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBXAG8AcgBrAA==")]))click.VWork=Convert.ToByte(row[StringDecoder.Decoder.Decode("dgBXAG8AcgBrAA==")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBEAGEAeQA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBEAGEAeQA=")]))click.VDay=Convert.ToInt32(row[StringDecoder.Decoder.Decode("dgBEAGEAeQA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBIAG8AdQByAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBIAG8AdQByAA==")]))click.VHour=Convert.ToByte(row[StringDecoder.Decoder.Decode("dgBIAG8AdQByAA==")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBNAGkAbgB1AHQAZQA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBNAGkAbgB1AHQAZQA=")]))click.VMinute=Convert.ToInt32(row[StringDecoder.Decoder.Decode("dgBNAGkAbgB1AHQAZQA=")]);
// A DateTime column value passes through unchanged. A string value would instead be parsed with
// the current culture's format rules, so the same text can convert differently on another machine.
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("VgBpAGUAdwBUAGkAbQBlAA==")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("VgBpAGUAdwBUAGkAbQBlAA==")]))click.ViewTime=Convert.ToDateTime(row[StringDecoder.Decoder.Decode("VgBpAGUAdwBUAGkAbQBlAA==")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("dgBMAGUAYQB2AGUAVABpAG0AZQA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("dgBMAGUAYQB2AGUAVABpAG0AZQA=")]))click.VLeaveTime=Convert.ToDateTime(row[StringDecoder.Decoder.Decode("dgBMAGUAYQB2AGUAVABpAG0AZQA=")]);
// Both of the last two columns go through Convert.ToInt32, with the same overflow rule as the
// other integer fields.
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("QwBvAEkARAA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("QwBvAEkARAA=")]))click.CoId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("QwBvAEkARAA=")]);
if(row.Table.Columns.Contains( StringDecoder.Decoder.Decode("QwB0AEkAZAA=")) && !Convert.IsDBNull(row[StringDecoder.Decoder.Decode("QwB0AEkAZAA=")]))click.CtId=Convert.ToInt32(row[StringDecoder.Decoder.Decode("QwB0AEkAZAA=")]);
// The object is returned even if no column matched, in which case every property keeps its default
// from new ViewOnClick().
return click;
}
}
}
