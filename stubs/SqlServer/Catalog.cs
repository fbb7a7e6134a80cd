// SQL Server 的替代品（stand-in）：MariaDB 没有、而项目的 SQL 用到的 SQL Server 目录名。
// 替代服务在它服务的每个库里建一次：函数 OBJECT_ID（表和视图）、COL_LENGTH、LEN，视图 SysObjects、SysColumns、
// sysindexkeys，都到 information_schema 里真查。对象编号 id 由名字算出（CRC32），各处一致。
namespace SqlServerStandIn
{
    /// <summary>
    /// 在库里建 SQL Server 的目录函数和视图
    /// </summary>
    static class Catalog
    {
        /// <summary>
        /// 库 db 的建立语句（CREATE OR REPLACE，可重复执行）
        /// </summary>
        public static string[] Sql(string db)
        {
            string s = "'" + db.Replace("'", "''") + "'";
            // Object ids are the name's CRC32 masked to 31 bits, so a name has the same id in
            // every database and after re-creation, unlike SQL Server, which assigns object_id
            // when the object is created.
            string Id(string name) => "CRC32(LOWER(" + name + ")) & 2147483647";
            // 'dbo.[表]'、'[Stat].[dbo].[表]' 取最后一段，去掉方括号
            const string bare = "LOWER(SUBSTRING_INDEX(REPLACE(REPLACE(n, '[', ''), ']', ''), '.', -1))";
            // OBJECT_ID here takes one argument and finds only tables and views, unlike SQL
            // Server, which also resolves procedures and functions and accepts a type argument.
            // COL_LENGTH counts two bytes per character even for varchar, where SQL Server counts
            // one.
            return new[]
            {
                "CREATE OR REPLACE VIEW SysObjects AS SELECT TABLE_NAME AS name, " + Id("TABLE_NAME") + " AS id, " +
                "CASE TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END AS xtype, CASE TABLE_TYPE WHEN 'VIEW' THEN 'V' ELSE 'U' END AS type, " +
                "CREATE_TIME AS crdate FROM information_schema.TABLES WHERE TABLE_SCHEMA = " + s +
                " UNION ALL SELECT ROUTINE_NAME, " + Id("ROUTINE_NAME") + ", CASE ROUTINE_TYPE WHEN 'PROCEDURE' THEN 'P' ELSE 'FN' END, " +
                "CASE ROUTINE_TYPE WHEN 'PROCEDURE' THEN 'P' ELSE 'FN' END, CREATED FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = " + s,

                "CREATE OR REPLACE VIEW SysColumns AS SELECT COLUMN_NAME AS name, " + Id("TABLE_NAME") + " AS id, ORDINAL_POSITION AS colid, " +
                "CASE IS_NULLABLE WHEN 'YES' THEN 1 ELSE 0 END AS isnullable FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = " + s,

                "CREATE OR REPLACE VIEW sysindexkeys AS SELECT " + Id("s.TABLE_NAME") + " AS id, " +
                "DENSE_RANK() OVER (PARTITION BY s.TABLE_NAME ORDER BY s.INDEX_NAME <> 'PRIMARY', s.INDEX_NAME) AS indid, " +
                "c.ORDINAL_POSITION AS colid, s.SEQ_IN_INDEX AS keyno FROM information_schema.STATISTICS s JOIN information_schema.COLUMNS c " +
                "ON c.TABLE_SCHEMA = s.TABLE_SCHEMA AND c.TABLE_NAME = s.TABLE_NAME AND c.COLUMN_NAME = s.COLUMN_NAME WHERE s.TABLE_SCHEMA = " + s,

                // 表或视图的编号；没有时为 NULL。只查 information_schema.TABLES：再查 ROUTINES 时，MariaDB 10.11 在
                // 外层也查 information_schema 的语句里（如 012 Database.GetTables）执行本函数会崩溃。
                // 同一语句（NOW(6) 相同）里查过的名字记在会话变量里，GetTables 的连接条件对每对行都调用它
                "CREATE OR REPLACE FUNCTION OBJECT_ID(n VARCHAR(776)) RETURNS INT READS SQL DATA BEGIN " +
                "DECLARE k VARCHAR(800) DEFAULT CONCAT('$.\"', REPLACE(" + bare + ", '\"', ''), '\"'); DECLARE v INT; " +
                "IF n IS NULL THEN RETURN NULL; END IF; " +
                "IF @standin_objid_at IS NULL OR @standin_objid_at <> NOW(6) THEN SET @standin_objid_at = NOW(6), @standin_objid = '{}'; END IF; " +
                "IF JSON_EXISTS(@standin_objid, k) THEN RETURN JSON_VALUE(@standin_objid, k); END IF; " +
                "SET v = (SELECT " + Id("TABLE_NAME") + " FROM information_schema.TABLES WHERE TABLE_SCHEMA = " + s + " AND TABLE_NAME = " + bare + " LIMIT 1); " +
                "SET @standin_objid = JSON_SET(@standin_objid, k, v); RETURN v; END",

                // 列的字节长度（字符串按 nvarchar 计）；表或列不存在时为 NULL
                "CREATE OR REPLACE FUNCTION COL_LENGTH(n VARCHAR(776), c VARCHAR(128)) RETURNS INT READS SQL DATA RETURN (" +
                "SELECT CASE WHEN DATA_TYPE LIKE '%text' OR DATA_TYPE LIKE '%blob' THEN 16 " +
                "WHEN CHARACTER_MAXIMUM_LENGTH IS NOT NULL THEN CHARACTER_MAXIMUM_LENGTH * 2 " +
                "WHEN DATA_TYPE = 'decimal' THEN CASE WHEN NUMERIC_PRECISION < 10 THEN 5 WHEN NUMERIC_PRECISION < 20 THEN 9 WHEN NUMERIC_PRECISION < 29 THEN 13 ELSE 17 END " +
                "ELSE CASE DATA_TYPE WHEN 'tinyint' THEN 1 WHEN 'bit' THEN 1 WHEN 'smallint' THEN 2 WHEN 'int' THEN 4 WHEN 'mediumint' THEN 4 " +
                "WHEN 'float' THEN 4 WHEN 'date' THEN 3 ELSE 8 END END " +
                "FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = " + s + " AND TABLE_NAME = " + bare + " AND COLUMN_NAME = c LIMIT 1)",

                // 字符数，不计尾部空格
                "CREATE OR REPLACE FUNCTION LEN(s LONGTEXT) RETURNS INT DETERMINISTIC NO SQL RETURN CHAR_LENGTH(RTRIM(s))",
            };
        }
    }
}
