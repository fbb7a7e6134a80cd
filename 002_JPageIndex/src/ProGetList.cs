using System.Data;
using System.Data.SqlClient;

namespace JPageIndex
{
    /// <summary>
    /// 使用MS SQL存储过程进行数据库分页的类
    /// 使用MS SQL存储过程实现的功能,从数据表中取得指定页码的数据内容，使用前请先进行相关数据库操作
    /// 使用前请先
    /// create procedure proGetList
    ///    @tblName varchar(255),                --表名
    ///    @strGetFields varchar(1000) = '*',    --欲返回的字段名，默认返回所有字段
    ///    @fldName varchar(255),                --排序的字段名
    ///    @strWhere varchar(1500) = '',         --查询语句(不含Where, 如: id>15 and name='Jim')，默认条件为空
    ///    @OrderType bit,                       --排序类型，0 - 顺序；1 - 倒序
    ///    @PageSize int = 10,                   --每页容纳的记录数，默认为10
    ///    @PageIndex int = 1                    --指定页码，默认为1
    ///as
    ///    declare @strSQL varchar(5000)
    ///    declare @strTmp varchar(1000)
    ///    declare @strOrder varchar(500)
    ///
    ///    set @strSQL = ''
    ///    set @strTmp = '<(Select min'
    ///    set @strOrder = ' order by ' + @fldName + ' desc'
    ///
    ///    if @OrderType != 0
    ///    begin
    ///        set @strTmp = '>(select max'
    ///        set @strOrder = ' order by ' + @fldName + ' asc'
    ///    end
    ///    if @PageIndex = 1
    ///    begin
    ///        If @strWhere != ''
    ///        begin
    ///            set @strSQL = 'select top ' + str(@PageSize) + ' ' + @strGetFields + ' from [' + @tblName + '] where ' + @strWhere + ' ' + @strOrder
    ///        end
    ///        else
    ///        begin
    ///            set @strSQL = 'select top ' + str(@PageSize) + ' ' + @strGetFields+ ' from [' + @tblName + ']' + @strOrder
    ///        end
    ///    end
    ///    else
    ///    begin
    ///        set @strSQL = 'select top ' + str(@PageSize) + ' ' + @strGetFields + ' from [' + @tblName + '] '
    ///        + 'where (' + @fldName + @strTmp + '(' + @fldName + ') From (select top ' + str((@PageIndex-1)*@PageSize) + ' '+ @fldName + ' From [' + @tblName + ']' + @strOrder + ') as tblTmp)'+ @strOrder
    ///        if @strWhere != ''
    ///        begin
    ///            set @strSQL = 'select top ' + str(@PageSize) + ' '+ @strGetFields + ' from [' + @tblName + ']'
    ///            + ' where ' + @fldName + @strTmp + '(' + @fldName + ') from (select top '
    ///            + str((@PageIndex-1)*@PageSize)+' ' + @fldName + ' From [' + @tblName + '] where ' + @strWhere
    ///            + ' ' + @strOrder +') as tblTmp) and ' + @strWhere + ' '+ @strOrder
    ///        end
    ///    end
    ///    exec (@strSQL)
    ///	   select count(id) from [@tblName] where @strWhere
    ///return
    /// </summary>
    public class ProGetList
    {
        #region 变量常量定义

        private const string PARM_TABLE_NAME = "@tblName";
        private const string PARM_GET_FIEDS = "@strGetFields";
        private const string PARM_ORDER_FIED = "@fldName";
        private const string PARM_WHERE = "@strWhere";
        private const string PARM_ORDER_TYPE = "@OrderType";
        private const string PARM_PAGE_SIZE = "@PageSize";
        private const string PARM_PAGE_INDEX = "@PageIndex";

        #endregion

        #region 公共方法

        /// <summary>
        /// 取得DataTable对象
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="Fields">要获得的字段名</param>
        /// <param name="sqlWhere">SQL子句</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortType">排序类型(0顺序，1反序)</param>
        /// <param name="PageSize">页数量</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="RecordCount">符合条件的记录总数返回变量</param>
        /// <param name="ProcedureName">存储过程名称</param>
        /// <param name="conn">SqlConnection对象</param>
        /// <returns></returns>
        public static System.Data.DataTable GetFromDataTable(string tableName, string Fields, string sqlWhere,
                                                             string SortField, int SortType, int PageSize, int PageIndex,
                                                             ref int RecordCount, string ProcedureName, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand(ProcedureName, conn);
            cmd.CommandType = CommandType.StoredProcedure;

            SetCommandParmeter(tableName, Fields, sqlWhere, SortField, SortType, PageSize, PageIndex, cmd);

            return DataHelper.ExecutePro_DataTable(cmd, ref RecordCount);
        }

        /// <summary>
        /// 取得DataTable对象
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="Fields">要获得的字段名</param>
        /// <param name="sqlWhere">SQL子句</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortType">排序类型(0顺序，1反序)</param>
        /// <param name="PageSize">页数量</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="RecordCount">符合条件的记录总数返回变量</param>
        /// <param name="ProcedureName">存储过程名称</param>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <returns></returns>
        public static System.Data.DataTable GetFromDataTable(string tableName, string Fields, string sqlWhere, string SortField, int SortType, int PageSize, int PageIndex, ref int RecordCount, string ProcedureName, string connectionString)
        {
            SqlCommand cmd = new SqlCommand(ProcedureName, new SqlConnection(connectionString));
            cmd.CommandType = CommandType.StoredProcedure;

            SetCommandParmeter(tableName, Fields, sqlWhere, SortField, SortType, PageSize, PageIndex, cmd);

            return DataHelper.ExecutePro_DataTable(cmd, ref RecordCount);
        }

        /// <summary>
        /// 取得SqlDataReader对象
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="Fields">要获得的字段名</param>
        /// <param name="sqlWhere">SQL子句</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortType">排序类型(0顺序，1反序)</param>
        /// <param name="PageSize">页数量</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="ProcedureName">存储过程名称</param>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <returns></returns>
        public static SqlDataReader GetFromDataReader(string tableName, string Fields, string sqlWhere, string SortField, int SortType, int PageSize, int PageIndex, string ProcedureName, string connectionString)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(ProcedureName, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            conn.Open();
            try
            {
                SetCommandParmeter(tableName, Fields, sqlWhere, SortField, SortType, PageSize, PageIndex, cmd);

                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 取得SqlDataReader对象
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="Fields">要获得的字段名</param>
        /// <param name="sqlWhere">SQL子句</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortType">排序类型(0顺序，1反序)</param>
        /// <param name="PageSize">页数量</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="ProcedureName">存储过程名称</param>
        /// <param name="conn">数据库连接对象</param>
        /// <returns></returns>
        public static SqlDataReader GetFromDataReader(string tableName, string Fields, string sqlWhere, string SortField, int SortType, int PageSize, int PageIndex, string ProcedureName, SqlConnection conn)
        {
            using (SqlCommand cmd = new SqlCommand(ProcedureName, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                conn.Open();
                SetCommandParmeter(tableName, Fields, sqlWhere, SortField, SortType, PageSize, PageIndex, cmd);
                return cmd.ExecuteReader();
            }
        }

        #endregion

        #region 私有方法

        private static void SetCommandParmeter(string tableName, string Fields, string sqlWhere, string SortField, int SortType, int PageSize, int PageIndex, SqlCommand cmd)
        {
            cmd.Parameters.Add(new SqlParameter(PARM_TABLE_NAME, SqlDbType.VarChar)).Value = tableName;
            cmd.Parameters.Add(new SqlParameter(PARM_GET_FIEDS, SqlDbType.VarChar)).Value = Fields;
            cmd.Parameters.Add(new SqlParameter(PARM_ORDER_FIED, SqlDbType.VarChar)).Value = SortField;
            cmd.Parameters.Add(new SqlParameter(PARM_WHERE, SqlDbType.VarChar)).Value = sqlWhere;
            cmd.Parameters.Add(new SqlParameter(PARM_ORDER_TYPE, SqlDbType.VarChar)).Value = SortType;
            cmd.Parameters.Add(new SqlParameter(PARM_PAGE_SIZE, SqlDbType.Int)).Value = PageSize;
            cmd.Parameters.Add(new SqlParameter(PARM_PAGE_INDEX, SqlDbType.Int)).Value = PageIndex;
        }

        #endregion
    }
}
