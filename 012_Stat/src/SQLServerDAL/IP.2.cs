/*
 * Turns a dotted IPv4 string into one integer and passes it as a BigInt parameter to a stored
 * procedure, returning the result rows as a DataTable.
 */
using System;
using Stat.IDAL;

namespace Stat.SQLServerDAL{
internal class IP:IIP{
public System.Data.DataTable Get(string ip){
System.Data.SqlClient.SqlCommand cmd=new System.Data.SqlClient.SqlCommand(StringDecoder.Decode("UwB0AGEAdABfAEkAUABfAEcAZQB0AA=="));
cmd.CommandType=System.Data.CommandType.StoredProcedure;
cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter(StringDecoder.Decode("QABJAFAATgBPAA=="),System.Data.SqlDbType.BigInt)).Value=IpToNumber(ip);
return SqlHelper.ExecuteDataTable(cmd);}
private static double IpToNumber(string ip){
var address=ip;
string[] parts;
long number;
parts=address.Split(new char[] {'.'});
number=(long)16777216*long.Parse(parts[0])+(long)65536*long.Parse(parts[1])+(long)256*long.Parse(parts[2])+long.Parse(parts[3]);
return number;
}
}
}
