/*
 * Maps company entries between Stat.Model.Company objects and SQL Server stored procedures. Each
 * public method builds its own SqlCommand, with procedure and parameter names taken from
 * StringDecoder.Decoder.Decode. It fills typed parameters from the model or the arguments and
 * hands the command to DataAccess.SqlHelper. Insert, Update and Delete return the bool from
 * TryExecute, while the readers run ExecuteDataTable and pass the table to ToList, which calls
 * ToModel once per row. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace Stat.DataAccess2
{	
	/// <summary>
	/// Company 数据访问类。
	/// </summary>
	internal class CompanyRepository:Stat.IDAL.ICompany
	{
		/// <summary>
		/// 增加
		/// </summary>
		public bool Insert(Stat.Model.Company model)
		{
			// Insert sends neither model.ID nor model.AddTime, although ToModel reads both columns
			// back, so those two fields of the model passed in are ignored here.
			SqlCommand cmd=new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEMAbwBtAHAAYQBuAHkAXwBBAGQAZAA="));
			cmd.CommandType=CommandType.StoredProcedure;
			// Each parameter is added and then looked up by the same string, so the two strings
			// must stay identical. SqlParameterCollection's string indexer throws
			// IndexOutOfRangeException when no parameter has that name.
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0AGkAdABsAGUA"), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QAB0AGkAdABsAGUA")].Value = model.About;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABBAHUAdABoAG8AcgA="), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABBAHUAdABoAG8AcgA=")].Value = model.Product;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABjAG8AbgB0AGUAbgB0AA=="), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABjAG8AbgB0AGUAbgB0AA==")].Value = model.Contacts;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAG8AdQByAGMAZQA="), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABTAG8AdQByAGMAZQA=")].Value = model.Advertise;
			// IsPass and IsTop go out as Int, matching ToModel, which reads them back with
			// Convert.ToInt32.
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAUABhAHMAcwA="), SqlDbType.Int));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABJAHMAUABhAHMAcwA=")].Value = model.IsPass;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAVABvAHAA"), SqlDbType.Int));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABJAHMAVABvAHAA")].Value = model.IsTop;

			// The bool from TryExecute is passed back unchanged, and this method adds no check of
			// its own.
			return DataAccess.SqlHelper.TryExecute(cmd);
		}
		/// <summary>
		/// 更新
		/// </summary>
		public bool Update(Stat.Model.Company model)
		{
			// Update sends the same six fields as Insert plus model.ID, which is the only value
			// that tells the procedure which entry to change; AddTime is not sent.
			SqlCommand cmd=new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEMAbwBtAHAAYQBuAHkAXwBFAGQAaQB0AA=="));
			cmd.CommandType=CommandType.StoredProcedure;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABpAGQA"), SqlDbType.Int));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABpAGQA")].Value = model.ID;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QAB0AGkAdABsAGUA"), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QAB0AGkAdABsAGUA")].Value = model.About;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABBAHUAdABoAG8AcgA="), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABBAHUAdABoAG8AcgA=")].Value = model.Product;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABjAG8AbgB0AGUAbgB0AA=="), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABjAG8AbgB0AGUAbgB0AA==")].Value = model.Contacts;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAG8AdQByAGMAZQA="), SqlDbType.NVarChar));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABTAG8AdQByAGMAZQA=")].Value = model.Advertise;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAUABhAHMAcwA="), SqlDbType.Int));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABJAHMAUABhAHMAcwA=")].Value = model.IsPass;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAVABvAHAA"), SqlDbType.Int));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABJAHMAVABvAHAA")].Value = model.IsTop;

			return DataAccess.SqlHelper.TryExecute(cmd);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			// Only the id is needed, so a caller can delete an entry without loading its model
			// first.
			SqlCommand cmd=new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEMAbwBtAHAAYQBuAHkAXwBkAGUAbABlAHQAZQA="));
			cmd.CommandType=CommandType.StoredProcedure;
			cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABpAGQA"), SqlDbType.Int));
			cmd.Parameters[StringDecoder.Decoder.Decode("QABpAGQA")].Value = ID;

			return DataAccess.SqlHelper.TryExecute(cmd);
		}
		/// <summary>
		/// 得到全部对象实体
		/// </summary>
		public IList<Stat.Model.Company> Get()
		{
			// There are no parameters, and every row the procedure returns becomes one model, kept
			// in table order.
			SqlCommand cmd=new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEMAbwBtAHAAYQBuAHkAXwBHAGUAdAA="));
            cmd.CommandType=CommandType.StoredProcedure;

            return ToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));		
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public IList<Stat.Model.Company> GetById(int ID)
        {
            // A list comes back rather than one model. No matching row gives an empty list, and
            // callers must take the first element themselves.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEMAbwBtAHAAYQBuAHkAXwBJAEQAXwBHAGUAdAA="));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABpAGQA"), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABpAGQA")].Value = ID;

            return ToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));
        }

        /// <summary>
        /// Num and IsPass are passed straight to the procedure, and this method neither checks nor
        /// limits them, so how many rows come back is decided there.
        /// </summary>
        public IList<Stat.Model.Company> GetBySumAndPass(int Num, int IsPass)
        {

            // The parameter name used for Num here differs from the one GetTop uses, so each name
            // must match its own procedure rather than the other method's.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEMAbwBtAHAAYQBuAHkAXwBJAHMAUABhAHMAcwBfAEcAZQB0AA=="));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABTAHUAbQA="), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABTAHUAbQA=")].Value = Num;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAUABhAHMAcwA="), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABJAHMAUABhAHMAcwA=")].Value = IsPass;

            return ToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));
        }

        public IList<Stat.Model.Company> GetTop(int Num,int IsTop)
        {
            // This follows the same shape as GetBySumAndPass but sends IsTop instead of IsPass.
            SqlCommand cmd = new SqlCommand(StringDecoder.Decoder.Decode("UwB0AGEAdABfAEMAbwBtAHAAYQBuAHkAXwBUAG8AcAAxAF8ARwBlAHQA"));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABOAHUAbQA="), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABOAHUAbQA=")].Value = Num;
            cmd.Parameters.Add(new SqlParameter(StringDecoder.Decoder.Decode("QABJAHMAVABvAHAA"), SqlDbType.Int));
            cmd.Parameters[StringDecoder.Decoder.Decode("QABJAHMAVABvAHAA")].Value = IsTop;

            return ToList(DataAccess.SqlHelper.ExecuteDataTable(cmd));
        }

        /// <summary>
        /// 由数据行生成对象实体
        /// </summary>
        private Stat.Model.Company ToModel(DataRow row)
		{
			// A model is created even for a null row, so ToModel never returns null; a null row
			// yields a model with every field at its default.
			Stat.Model.Company model=new Stat.Model.Company();
			if (row!=null)
			{
				// Each column is compared with DBNull before conversion, so a NULL leaves that
				// field at its default instead of throwing. A column missing from the table makes
				// the DataRow indexer throw ArgumentException.
				if(row[StringDecoder.Decoder.Decode("SQBEAA==")]!=System.DBNull.Value)
					model.ID=System.Convert.ToInt32(row[StringDecoder.Decoder.Decode("SQBEAA==")]);
				if(row[StringDecoder.Decoder.Decode("dABpAHQAbABlAA==")]!=System.DBNull.Value)
					model.About=row[StringDecoder.Decoder.Decode("dABpAHQAbABlAA==")].ToString();
				if(row[StringDecoder.Decoder.Decode("QQB1AHQAaABvAHIA")]!=System.DBNull.Value)
					model.Product=row[StringDecoder.Decoder.Decode("QQB1AHQAaABvAHIA")].ToString();
				if(row[StringDecoder.Decoder.Decode("YwBvAG4AdABlAG4AdAA=")]!=System.DBNull.Value)
					model.Contacts=row[StringDecoder.Decoder.Decode("YwBvAG4AdABlAG4AdAA=")].ToString();
				if(row[StringDecoder.Decoder.Decode("UwBvAHUAcgBjAGUA")]!=System.DBNull.Value)
					model.Advertise=row[StringDecoder.Decoder.Decode("UwBvAHUAcgBjAGUA")].ToString();
				// Convert.ToInt32 accepts an int or a bool column value alike; for example, true
				// becomes 1 and false becomes 0.
				if(row[StringDecoder.Decoder.Decode("SQBzAFAAYQBzAHMA")]!=System.DBNull.Value)
					model.IsPass=System.Convert.ToInt32(row[StringDecoder.Decoder.Decode("SQBzAFAAYQBzAHMA")]);
				if(row[StringDecoder.Decoder.Decode("SQBzAFQAbwBwAA==")]!=System.DBNull.Value)
					model.IsTop=System.Convert.ToInt32(row[StringDecoder.Decoder.Decode("SQBzAFQAbwBwAA==")]);
				// AddTime is read here even though neither write method sends it.
				if(row[StringDecoder.Decoder.Decode("QQBkAGQAVABpAG0AZQA=")]!=System.DBNull.Value)
					model.AddTime=System.Convert.ToDateTime(row[StringDecoder.Decoder.Decode("QQBkAGQAVABpAG0AZQA=")]);
			}
			return model;
		}

        /// <summary>
        /// 由数据表生成对象实体列表
        /// </summary>
        private IList<Stat.Model.Company> ToList(DataTable tbl)
        {
            // ToList never returns null. A null table gives an empty list, and a table with three
            // rows gives three models in row order.
            List<Stat.Model.Company> list = new List<Stat.Model.Company>();
            if (tbl != null)
            {
                for (int n = 0; n < tbl.Rows.Count; n++)
                {
                    list.Add(ToModel(tbl.Rows[n]));
                }
            }
            return list;
        }
	}
}
