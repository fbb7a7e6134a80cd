// SQL Server 的替代品（stand-in）：本机没有 SQL Server，这个小服务在 127.0.0.1（默认端口 1433）上说
// TDS 7.4（Mono 的 System.Data.SqlClient 所用的协议，不加密），把每个请求交给 MariaDB（MySqlConnector）：
// 每个客户端连接一个 MariaDB 会话，sql_mode=MSSQL；SQL 批处理原样执行；RPC sp_executesql 把参数设为同名
// 用户变量再执行语句；RPC 存储过程设好变量后按过程声明的参数顺序 CALL，输出参数以 RETURNVALUE 返回。
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// 入口：监听 127.0.0.1 的端口（第一个参数，默认 1433），每个连接一个线程
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", MariaDB: " + Session.MariaDb);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// 列（或输出参数）在 TDS 里的类型
    /// </summary>
    enum Kind { Int1, Int2, Int4, Int8, Bit, Float, Dec, Date, Text, Bin }

    sealed class Column
    {
        public string Name;
        public Kind Kind;
        public byte Prec = 38, Scale;
        public byte Code;   // 客户端发来的 TDS 类型
        public int Len;
        public byte[] Coll;
    }

    /// <summary>
    /// RPC 参数
    /// </summary>
    sealed class Param
    {
        public string Name;
        public bool Output;
        public Column Type;
        public object Value;
    }

    /// <summary>
    /// 一个客户端连接
    /// </summary>
    sealed class Session
    {
        public static readonly string MariaDb = Environment.GetEnvironmentVariable("STANDIN_MARIADB") ?? "Server=127.0.0.1;Port=13306";
        static readonly HashSet<string> Prepared = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;

        readonly TcpClient client;
        readonly Stream net;
        int packetSize = 4096;
        MySqlConnection db;
        volatile MySqlCommand current;
        Column[] lastColumns;
        string bulkTable;
        string database = "";

        public Session(TcpClient client)
        {
            this.client = client;
            net = client.GetStream();
        }

        /// <summary>
        /// 收包在另一个线程：ATTENTION 到来时取消正在执行的 MariaDB 语句（KILL QUERY）
        /// </summary>
        public void Run()
        {
            var inbox = new BlockingCollection<(byte, byte[])>();
            new Thread(() =>
            {
                try
                {
                    byte[] m;
                    while ((m = ReadMessage(out byte t)) != null)
                    {
                        if (t == 0x06) current?.Cancel();
                        inbox.Add((t, m));
                    }
                }
                catch (Exception) { }
                inbox.CompleteAdding();
            }) { IsBackground = true }.Start();
            try
            {
                foreach (var (type, msg) in inbox.GetConsumingEnumerable())
                {
                    var w = new TokenWriter();
                    bool open = true;
                    switch (type)
                    {
                        case 0x12: Send(PreLoginReply()); continue;
                        case 0x10: open = Login(msg, w); break;
                        case 0x01: Batch(msg, w); break;
                        case 0x03: Rpc(msg, w); break;
                        case 0x07: BulkLoad(msg, w); break;
                        case 0x06: w.Done(Done, 0x0020, 0, 0); break; // ATTENTION：确认
                        // A message type other than these six, such as a transaction manager
                        // request, gets error 50000 here, whereas SQL Server handles it.
                        default: w.Error(50000, "stand-in: TDS message type " + type + " is not supported"); w.Done(Done, 2, 0, 0); break;
                    }
                    Send(w.ToArray());
                    if (!open) break;
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally
            {
                db?.Dispose();
                client.Close();
            }
        }

        #region 包

        byte[] ReadMessage(out byte type)
        {
            var body = new MemoryStream();
            var head = new byte[8];
            while (true)
            {
                type = 0;
                if (!ReadFull(head)) return null;
                type = head[0];
                var part = new byte[((head[2] << 8) | head[3]) - 8];
                if (!ReadFull(part)) return null;
                body.Write(part, 0, part.Length);
                if ((head[1] & 1) != 0) return body.ToArray();
            }
        }

        bool ReadFull(byte[] b)
        {
            for (int n = 0, r; n < b.Length; n += r)
                if ((r = net.Read(b, n, b.Length - n)) <= 0) return false;
            return true;
        }

        /// <summary>
        /// 按协商的包大小分包发出（类型 4：表格结果）
        /// </summary>
        void Send(byte[] data)
        {
            int max = packetSize - 8, pos = 0;
            byte id = 1;
            var o = new MemoryStream();
            do
            {
                int n = Math.Min(max, data.Length - pos);
                o.Write(new byte[] { 4, (byte)(pos + n >= data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
                o.Write(data, pos, n);
                pos += n;
            } while (pos < data.Length);
            o.WriteTo(net);
            net.Flush();
        }

        #endregion

        #region 登录

        /// <summary>
        /// PRELOGIN 的回答：VERSION、ENCRYPTION = NOT_SUP（不加密）、INSTOPT、MARS
        /// </summary>
        static byte[] PreLoginReply()
        {
            // ENCRYPTION 2 means not supported, so the client logs in without TLS, and MARS 0
            // leaves it off. SQL Server can offer both.
            byte[][] opts = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 4 };
            var o = new List<byte>();
            int offset = tokens.Length * 5 + 1;
            for (int i = 0; i < opts.Length; i++)
            {
                o.AddRange(new[] { tokens[i], (byte)(offset >> 8), (byte)offset, (byte)(opts[i].Length >> 8), (byte)opts[i].Length });
                offset += opts[i].Length;
            }
            o.Add(0xFF);
            foreach (byte[] b in opts) o.AddRange(b);
            return o.ToArray();
        }

        /// <summary>
        /// LOGIN7：用其中的用户名、密码和库名打开 MariaDB 会话
        /// </summary>
        bool Login(byte[] p, TokenWriter w)
        {
            string Str(int at) => Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, at), BitConverter.ToUInt16(p, at + 2) * 2);
            string user = Str(40), dbName = Str(68);
            // 密码：每字节先异或 0xA5，再交换高低四位
            byte[] pwd = new byte[BitConverter.ToUInt16(p, 46) * 2];
            for (int i = 0, at = BitConverter.ToUInt16(p, 44); i < pwd.Length; i++)
            {
                int x = p[at + i] ^ 0xA5;
                pwd[i] = (byte)((x << 4) | (x >> 4));
            }
            try
            {
                // The login's user and password go straight to MariaDB: login succeeds whenever
                // MariaDB accepts them, not against SQL Server logins.
                var b = new MySqlConnectionStringBuilder(MariaDb)
                {
                    UserID = user, Password = Encoding.Unicode.GetString(pwd), Database = dbName, AllowUserVariables = true,
                    TreatTinyAsBoolean = false, CharacterSet = "utf8mb4", ConvertZeroDateTime = true, DefaultCommandTimeout = 0,
                };
                db = new MySqlConnection(b.ConnectionString);
                db.Open();
                new MySqlCommand("SET sql_mode = 'MSSQL'", db).ExecuteNonQuery();
                database = dbName;
                PrepareCatalog();
            }
            catch (Exception e)
            {
                w.Error(18456, "Login failed for user '" + user + "'. " + e.Message, 14);
                w.Done(Done, 2, 0, 0);
                return false;
            }
            packetSize = Math.Clamp(BitConverter.ToInt32(p, 8), 512, 32767);
            w.EnvChange(1, database, "master");
            w.Block(0xE3, x => { x.Write((byte)7); x.Write((byte)5); x.Write(TokenWriter.Collation); x.Write((byte)0); });
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Block(0xAD, x =>
            {
                x.Write((byte)1);
                x.Write(new byte[] { 0x74, 0, 0, 4 });
                TokenWriter.BChars(x, "Microsoft SQL Server");
                x.Write(new byte[] { 11, 0, 0x0C, 0x38 });
            });
            w.Done(Done, 0, 0, 0);
            return true;
        }

        /// <summary>
        /// 在当前库里建一次目录函数和视图（每个进程每个库一次）
        /// </summary>
        void PrepareCatalog()
        {
            if (string.IsNullOrEmpty(database)) return;
            lock (Prepared)
            {
                if (Prepared.Contains(database)) return;
                foreach (string sql in Catalog.Sql(database)) new MySqlCommand(sql, db).ExecuteNonQuery();
                Prepared.Add(database);
            }
        }

        #endregion

        #region 请求

        /// <summary>
        /// SQL 批处理：原样执行；USE 换库时回 ENVCHANGE
        /// </summary>
        void Batch(byte[] p, TokenWriter w)
        {
            int start = BitConverter.ToInt32(p, 0); // ALL_HEADERS 的总长度
            string sql = Encoding.Unicode.GetString(p, start, p.Length - start);
            Match bulk = Regex.Match(sql, @"^select @@trancount; SET FMTONLY ON select \* from (.+?) SET FMTONLY OFF", RegexOptions.IgnoreCase);
            if (bulk.Success || (bulk = Regex.Match(sql, @"^insert bulk (.+?) \(", RegexOptions.IgnoreCase)).Success)
            {
                Bulk(sql[0] == 's', bulk.Groups[1].Value, w);
                return;
            }
            // The batch runs on MariaDB unchanged under sql_mode MSSQL, so T-SQL that MariaDB
            // rejects fails with a MariaDB error number, unlike on SQL Server.
            bool ok = Run(sql, w, Done, out long affected);
            Match use = Regex.Match(sql, @"(^|;)\s*use\s+\[?([^\]\s;]+)", RegexOptions.IgnoreCase);
            if (ok && use.Success)
            {
                string old = database, now = Convert.ToString(new MySqlCommand("SELECT DATABASE()", db).ExecuteScalar());
                database = string.Equals(now, use.Groups[2].Value, StringComparison.OrdinalIgnoreCase) ? use.Groups[2].Value : now;
                if (!string.Equals(old, database, StringComparison.OrdinalIgnoreCase))
                {
                    PrepareCatalog();
                    w.EnvChange(1, database, old);
                }
            }
            w.Done(Done, (ushort)(ok ? (affected >= 0 ? 0x10 : 0) : 2), 0xC5, Math.Max(affected, 0));
        }

        /// <summary>
        /// SqlBulkCopy 的两个批处理：先问 @@trancount、目标表的列和各列的排序规则，再 insert bulk 说要写的表
        /// </summary>
        void Bulk(bool ask, string table, TokenWriter w)
        {
            bulkTable = table;
            if (ask)
            {
                var count = new[] { new Column { Name = "", Kind = Kind.Int4 } };
                w.ColMetaData(count);
                // @@trancount is always reported as 0, whatever transactions the session has open,
                // unlike SQL Server.
                w.Row(count, new object[] { 0 });
                w.Done(Done, 0x11, 0xC1, 1);
                if (!Run("SELECT * FROM " + table + " LIMIT 0", w, Done, out _)) { w.Done(Done, 2, 0, 0); return; }
                var coll = new[] { new Column { Name = "colid", Kind = Kind.Int4 }, new Column { Name = "name", Kind = Kind.Text },
                                   new Column { Name = "tds_collation", Kind = Kind.Bin }, new Column { Name = "collation_name", Kind = Kind.Text } };
                w.ColMetaData(coll);
                for (int i = 0; i < lastColumns.Length; i++)
                    w.Row(coll, new object[] { i + 1, lastColumns[i].Name, lastColumns[i].Kind == Kind.Text ? TokenWriter.Collation : null, null });
                w.Done(Done, 0x11, 0xC1, lastColumns.Length);
            }
            w.Done(Done, 0, 0, 0);
        }

        /// <summary>
        /// BULK LOAD：COLMETADATA 和 ROW，在一个事务里分批 INSERT 进 insert bulk 给出的表
        /// </summary>
        void BulkLoad(byte[] p, TokenWriter w)
        {
            var r = new TdsReader(p, 0);
            var cols = new List<Column>();
            var rows = new List<object[]>();
            try
            {
                r.U8();
                for (int n = r.U16(), i = 0; i < n; i++)
                {
                    r.I32();
                    r.U16();
                    Column c = r.Type();
                    if (c.Code == 0x63 || c.Code == 0x23 || c.Code == 0x22)
                        for (int k = r.U8(); k > 0; k--) r.Chars(r.U16());
                    c.Name = r.Chars(r.U8());
                    cols.Add(c);
                }
                while (r.More && r.Peek == 0xD1)
                {
                    r.U8();
                    rows.Add(cols.Select(r.Value).ToArray());
                }
                string head = "INSERT INTO " + bulkTable + " (" + string.Join(", ", cols.Select(c => "`" + c.Name.Replace("`", "``") + "`")) + ") VALUES ";
                string one = "(" + string.Join(", ", cols.Select(_ => "?")) + ")";
                using (var tx = db.BeginTransaction())
                {
                    for (int at = 0; at < rows.Count; at += 500)
                    {
                        var chunk = rows.Skip(at).Take(500).ToList();
                        var cmd = new MySqlCommand(head + string.Join(", ", chunk.Select(_ => one)), db, tx);
                        foreach (object v in chunk.SelectMany(x => x)) cmd.Parameters.Add(new MySqlParameter { Value = v ?? DBNull.Value });
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                w.Done(Done, 0x10, 0, rows.Count);
            }
            catch (Exception e)
            {
                w.Error(e is MySqlException m ? m.Number : 50000, e.Message);
                w.Done(Done, 2, 0, 0);
            }
        }

        /// <summary>
        /// RPC：sp_executesql（编号 10）或存储过程
        /// </summary>
        void Rpc(byte[] p, TokenWriter w)
        {
            var r = new TdsReader(p, BitConverter.ToInt32(p, 0));
            int nameLen = r.U16();
            // Only procedure id 10 is known. Other numbered system procedures, such as sp_prepare
            // or sp_execute, get an empty name and their CALL fails, unlike SQL Server.
            string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "") : r.Chars(nameLen);
            r.U16();
            var pars = new List<Param>();
            bool ok;
            long affected = -1;
            try
            {
                while (r.More && r.Peek != 0xFF && r.Peek != 0x80) pars.Add(r.Param());
                // Database and schema prefixes are dropped, so the procedure is always looked up
                // in the session's current database, unlike SQL Server, which honours a three-part
                // name.
                proc = proc.Split('.').Last().Trim('[', ']');
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var vars = pars.Skip(2).ToList();
                    // sp_executesql parameters become session user variables that keep their
                    // values after the call, unlike SQL Server, where they are local to the
                    // executed statement.
                    SetVariables(vars);
                    ok = Run(Convert.ToString(pars[0].Value), w, DoneInProc, out affected);
                    pars = vars;
                }
                else
                {
                    SetVariables(pars);
                    ok = Run("CALL `" + proc.Replace("`", "``") + "`(" + string.Join(", ", CallArguments(proc, pars)) + ")", w, DoneInProc, out affected);
                }
                if (ok && affected >= 0) w.Done(DoneInProc, 0x11, 0xC5, affected);
                w.ReturnStatus();
                if (ok) ReturnValues(pars, w);
            }
            catch (Exception e)
            {
                w.Error(e is MySqlException m ? m.Number : 50000, e.Message);
                ok = false;
            }
            w.Done(DoneProc, (ushort)(ok ? 0 : 2), 0xE0, 0);
        }

        /// <summary>
        /// 每个参数设为同名用户变量：SET @name = ?
        /// </summary>
        void SetVariables(List<Param> pars)
        {
            if (pars.Count == 0) return;
            var cmd = new MySqlCommand("SET " + string.Join(", ", pars.Select(x => Var(x.Name) + " = ?")), db);
            foreach (Param x in pars) cmd.Parameters.Add(new MySqlParameter { Value = x.Value ?? DBNull.Value });
            cmd.ExecuteNonQuery();
        }

        static string Var(string name) => "@`" + name.TrimStart('@').Replace("`", "``") + "`";

        /// <summary>
        /// CALL 的实参：按过程声明的参数顺序，按名字（去 @，不分大小写）对上；没传的输入参数为 NULL
        /// </summary>
        List<string> CallArguments(string proc, List<Param> pars)
        {
            var cmd = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() " +
                "AND SPECIFIC_NAME = ? AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", db);
            cmd.Parameters.Add(new MySqlParameter { Value = proc });
            var args = new List<string>();
            using (var rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    string name = rd.GetString(0);
                    Param sent = pars.FirstOrDefault(x => string.Equals(x.Name.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
                    // A parameter the client leaves out is passed as NULL in IN mode, or as an
                    // unset variable otherwise. SQL Server would use the declared default or raise
                    // an error.
                    args.Add(sent != null ? Var(sent.Name) : rd.GetString(1) == "IN" ? "NULL" : Var("_unsent_" + name));
                }
            }
            return args;
        }

        /// <summary>
        /// 输出参数：读回用户变量，以客户端声明的类型写 RETURNVALUE
        /// </summary>
        void ReturnValues(List<Param> pars, TokenWriter w)
        {
            var outs = pars.Select((x, i) => (x, i)).Where(t => t.x.Output).ToList();
            if (outs.Count == 0) return;
            var values = new object[outs.Count];
            using (var rd = new MySqlCommand("SELECT " + string.Join(", ", outs.Select(t => Var(t.x.Name))), db).ExecuteReader())
            {
                rd.Read();
                rd.GetValues(values);
            }
            for (int k = 0; k < outs.Count; k++)
            {
                Param x = outs[k].x;
                w.Block(0xAC, b =>
                {
                    b.Write((ushort)outs[k].i);
                    TokenWriter.BChars(b, x.Name);
                    b.Write((byte)1);
                    b.Write(0);
                    b.Write((ushort)1);
                    TokenWriter.TypeInfo(b, x.Type);
                    TokenWriter.Value(b, x.Type, values[k]);
                }, false);
            }
        }

        /// <summary>
        /// 执行 SQL：每个结果集写 COLMETADATA、ROW 和 DONE；出错时写 ERROR 并返回 false
        /// </summary>
        bool Run(string sql, TokenWriter w, byte done, out long affected)
        {
            affected = -1;
            if (sql.Trim().Length == 0) return true;
            try
            {
                using var cmd = current = new MySqlCommand(sql, db);
                using var rd = cmd.ExecuteReader();
                do
                {
                    if (rd.FieldCount == 0) continue;
                    var schema = rd.GetColumnSchema();
                    var cols = schema.Select((c, i) => Describe(c.ColumnName, c.DataTypeName == "BIT" && c.ColumnSize == 1 ? typeof(bool) : rd.GetFieldType(i),
                        c.NumericPrecision, c.NumericScale)).ToArray();
                    w.ColMetaData(lastColumns = cols);
                    var values = new object[cols.Length];
                    long rows = 0;
                    while (rd.Read())
                    {
                        rd.GetValues(values);
                        w.Row(cols, values);
                        rows++;
                    }
                    w.Done(done, 0x11, 0xC1, rows);
                } while (rd.NextResult());
                affected = rd.RecordsAffected;
                return true;
            }
            catch (Exception e)
            {
                w.Error(e is MySqlException m ? m.Number : 50000, e.Message);
                return false;
            }
            finally
            {
                current = null;
            }
        }

        static Column Describe(string name, Type t, int? precision, int? scale)
        {
            var c = new Column { Name = name };
            c.Kind = t == typeof(sbyte) || t == typeof(byte) ? Kind.Int1 : t == typeof(short) ? Kind.Int2
                : t == typeof(int) || t == typeof(ushort) ? Kind.Int4 : t == typeof(long) || t == typeof(uint) ? Kind.Int8
                : t == typeof(bool) ? Kind.Bit : t == typeof(float) || t == typeof(double) ? Kind.Float
                : t == typeof(decimal) || t == typeof(ulong) ? Kind.Dec : t == typeof(DateTime) ? Kind.Date
                : t == typeof(byte[]) ? Kind.Bin : Kind.Text;
            c.Prec = (byte)Math.Clamp(precision ?? 38, 1, 38);
            c.Scale = (byte)Math.Clamp(scale ?? 0, 0, c.Prec);
            return c;
        }

        #endregion
    }

    /// <summary>
    /// 读 RPC 请求体
    /// </summary>
    sealed class TdsReader
    {
        readonly byte[] p;
        int pos;

        public TdsReader(byte[] p, int pos)
        {
            this.p = p;
            this.pos = pos;
        }

        public bool More => pos < p.Length;
        public byte Peek => p[pos];
        public byte U8() => p[pos++];
        public int U16() { pos += 2; return BitConverter.ToUInt16(p, pos - 2); }
        public int I32() { pos += 4; return BitConverter.ToInt32(p, pos - 4); }
        public byte[] Bytes(int n) { pos += n; return p.AsSpan(pos - n, n).ToArray(); }
        public string Chars(int n) => Encoding.Unicode.GetString(Bytes(n * 2));

        /// <summary>
        /// 参数：名字、状态（1 = 输出）、TYPE_INFO、值
        /// </summary>
        public Param Param()
        {
            var x = new Param { Name = Chars(U8()), Output = (U8() & 1) != 0, Type = Type() };
            x.Value = Value(x.Type);
            return x;
        }

        /// <summary>
        /// TYPE_INFO
        /// </summary>
        public Column Type()
        {
            var c = new Column { Code = U8() };
            switch (c.Code)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24: c.Len = U8(); break;
                case 0x6A: case 0x6C: U8(); c.Prec = U8(); c.Scale = U8(); break;
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: c.Len = U16(); c.Coll = Bytes(5); break;
                case 0xA5: case 0xAD: c.Len = U16(); break;
                case 0x63: case 0x23: I32(); c.Coll = Bytes(5); break;
                case 0x22: I32(); break;
                // Types outside this list, for example date, time, datetime2, xml or sql_variant
                // parameters, throw here, whereas SQL Server accepts them.
                default: throw new NotSupportedException("stand-in: TDS type 0x" + c.Code.ToString("X2") + " is not supported");
            }
            byte t = c.Code;
            c.Kind = t == 0x26 ? (c.Len == 1 ? Kind.Int1 : c.Len == 2 ? Kind.Int2 : c.Len == 4 ? Kind.Int4 : Kind.Int8)
                : t == 0x68 ? Kind.Bit : t == 0x6D ? Kind.Float : t == 0x6F ? Kind.Date
                : t == 0x6A || t == 0x6C || t == 0x6E ? Kind.Dec
                : t == 0xA5 || t == 0xAD || t == 0x22 ? Kind.Bin : Kind.Text;
            if (t == 0x6E) { c.Prec = 19; c.Scale = 4; }
            return c;
        }

        public object Value(Column c) => Value(c.Code, c.Len, c.Coll, c.Scale);

        object Value(byte type, int len, byte[] coll, int scale)
        {
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
                {
                    int n = U8();
                    if (n == 0) return null;
                    byte[] b = Bytes(n);
                    switch (type)
                    {
                        case 0x26: return n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b) : n == 4 ? BitConverter.ToInt32(b) : (object)BitConverter.ToInt64(b);
                        case 0x68: return b[0] != 0;
                        case 0x6D: return n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                        case 0x6F:
                            return n == 8 ? TokenWriter.Epoch.AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3))
                                : TokenWriter.Epoch.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2));
                        case 0x6E: return (n == 8 ? ((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4) : BitConverter.ToInt32(b)) / 10000m;
                        default: return new Guid(b);
                    }
                }
                case 0x6A: case 0x6C:
                {
                    int n = U8();
                    if (n == 0) return null;
                    bool positive = U8() == 1;
                    decimal d = (decimal)new BigInteger(Bytes(n - 1), true);
                    for (int i = 0; i < scale; i++) d /= 10;
                    return positive ? d : -d;
                }
                case 0x63: case 0x23: case 0x22:
                {
                    int n = I32();
                    return n == -1 ? null : Decode(type, coll, Bytes(n));
                }
                default:
                    if (len == 0xFFFF) return Decode(type, coll, Plp());
                    int m = U16();
                    return m == 0xFFFF ? null : Decode(type, coll, Bytes(m));
            }
        }

        /// <summary>
        /// PLP 值（nvarchar(max) 等）：总长度，然后分块，0 长度块结束
        /// </summary>
        byte[] Plp()
        {
            if (BitConverter.ToUInt64(p, pos) == ulong.MaxValue) { pos += 8; return null; }
            pos += 8;
            var o = new MemoryStream();
            for (int n; (n = I32()) > 0;) o.Write(Bytes(n));
            return o.ToArray();
        }

        /// <summary>
        /// Unicode 类型按 UTF-16，其余字符串按排序规则的代码页（中文 936，否则 1252），二进制原样
        /// </summary>
        static object Decode(byte type, byte[] coll, byte[] b)
        {
            if (b == null) return null;
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(b);
            if (coll == null) return b;
            int lcid = coll[0] | (coll[1] << 8) | ((coll[2] & 0x0F) << 16);
            // Collations with other LCIDs decode as code page 1252 here, while SQL Server uses
            // each collation's own code page.
            return Encoding.GetEncoding(lcid == 0x0804 ? 936 : lcid == 0x0404 ? 950 : 1252).GetString(b);
        }
    }

    /// <summary>
    /// 写 TDS 令牌流
    /// </summary>
    sealed class TokenWriter
    {
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS
        public static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter w;

        public TokenWriter() { w = new BinaryWriter(ms); }

        public byte[] ToArray() => ms.ToArray();

        /// <summary>
        /// 令牌 + 长度（USHORT，withLength 为 false 时不写）+ 内容
        /// </summary>
        public void Block(byte token, Action<BinaryWriter> body, bool withLength = true)
        {
            var inner = new MemoryStream();
            body(new BinaryWriter(inner));
            w.Write(token);
            if (withLength) w.Write((ushort)inner.Length);
            w.Write(inner.ToArray());
        }

        /// <summary>
        /// RETURNSTATUS：过程的返回值，总是 0
        /// </summary>
        public void ReturnStatus()
        {
            // Unlike SQL Server, which sends the value of the procedure's RETURN statement.
            w.Write((byte)0x79);
            w.Write(0);
        }

        public static void BChars(BinaryWriter b, string s)
        {
            s ??= "";
            if (s.Length > 255) s = s.Substring(0, 255);
            b.Write((byte)s.Length);
            b.Write(Encoding.Unicode.GetBytes(s));
        }

        public void EnvChange(byte type, string now, string old) => Block(0xE3, b => { b.Write(type); BChars(b, now); BChars(b, old); });

        public void Done(byte token, ushort status, ushort cmd, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(cmd);
            w.Write(count);
        }

        public void Error(int number, string message, byte severity = 16) => Block(0xAA, b =>
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + number + " " + message); // 记进 .data/standin.log
            b.Write(number);
            b.Write((byte)1);
            b.Write(severity);
            b.Write((ushort)message.Length);
            b.Write(Encoding.Unicode.GetBytes(message));
            // Server name is always STANDIN, procedure name empty and line number 1, unlike SQL
            // Server, which reports the real server, procedure and line.
            BChars(b, "STANDIN");
            BChars(b, "");
            b.Write(1);
        });

        public void ColMetaData(Column[] cols)
        {
            w.Write((byte)0x81);
            w.Write((ushort)cols.Length);
            foreach (Column c in cols)
            {
                w.Write(0);
                // Unlike SQL Server, which reports each column's real nullability and
                // updatability.
                w.Write((ushort)0x0009); // 可为空，可更新
                TypeInfo(w, c);
                BChars(w, c.Name);
            }
        }

        public void Row(Column[] cols, object[] values)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Length; i++) Value(w, cols[i], values[i]);
        }

        /// <summary>
        /// Every column gets one of a few fixed descriptions: integers as intn, floats always as
        /// 8-byte float, decimals with 17-byte storage, dates as 8-byte datetime, strings as
        /// nvarchar(max) and binary as varbinary(max). SQL Server reports the declared type and
        /// length.
        /// </summary>
        public static void TypeInfo(BinaryWriter b, Column c)
        {
            switch (c.Kind)
            {
                case Kind.Int1: b.Write(new byte[] { 0x26, 1 }); break;
                case Kind.Int2: b.Write(new byte[] { 0x26, 2 }); break;
                case Kind.Int4: b.Write(new byte[] { 0x26, 4 }); break;
                case Kind.Int8: b.Write(new byte[] { 0x26, 8 }); break;
                case Kind.Bit: b.Write(new byte[] { 0x68, 1 }); break;
                case Kind.Float: b.Write(new byte[] { 0x6D, 8 }); break;
                case Kind.Dec: b.Write(new byte[] { 0x6A, 17, c.Prec, c.Scale }); break;
                case Kind.Date: b.Write(new byte[] { 0x6F, 8 }); break;
                case Kind.Bin: b.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                default: b.Write(new byte[] { 0xE7, 0xFF, 0xFF }); b.Write(Collation); break;
            }
        }

        /// <summary>
        /// 一个值；NULL 时写长度 0（字符串和二进制为 PLP NULL）
        /// </summary>
        public static void Value(BinaryWriter b, Column c, object v)
        {
            if (v is DBNull) v = null;
            if (c.Kind == Kind.Text || c.Kind == Kind.Bin)
            {
                byte[] data = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                if (data == null) { b.Write(ulong.MaxValue); return; }
                b.Write((ulong)data.Length);
                if (data.Length > 0) { b.Write(data.Length); b.Write(data); }
                b.Write(0);
                return;
            }
            if (v == null) { b.Write((byte)0); return; }
            switch (c.Kind)
            {
                case Kind.Int1: b.Write((byte)1); b.Write(unchecked((byte)Convert.ToInt64(v))); break;
                case Kind.Int2: b.Write((byte)2); b.Write(unchecked((short)Convert.ToInt64(v))); break;
                case Kind.Int4: b.Write((byte)4); b.Write(unchecked((int)Convert.ToInt64(v))); break;
                case Kind.Int8: b.Write((byte)8); b.Write(Convert.ToInt64(v)); break;
                case Kind.Bit: b.Write((byte)1); b.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
                case Kind.Float: b.Write((byte)8); b.Write(Convert.ToDouble(v)); break;
                case Kind.Date:
                {
                    DateTime d = Convert.ToDateTime(v);
                    b.Write((byte)8);
                    b.Write((int)(d.Date - Epoch).TotalDays);
                    b.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                }
                default:
                {
                    decimal d = Math.Round(Convert.ToDecimal(v), c.Scale);
                    for (int i = 0; i < c.Scale; i++) d *= 10;
                    byte[] mag = new BigInteger(Math.Abs(d)).ToByteArray(true);
                    b.Write((byte)17);
                    b.Write((byte)(d < 0 ? 0 : 1));
                    b.Write(mag);
                    b.Write(new byte[16 - mag.Length]);
                    break;
                }
            }
        }
    }
}
