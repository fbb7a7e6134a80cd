using System;
namespace Stat.Model
{
	/// <summary>
	/// 用户
	/// </summary>
	public class Users
	{
		public int UserId
		{
			get; set;
		}
		public string UserName
		{
			get; set;
		}
		/// <summary>
		/// Whether this holds plain text or an MD5 hash is given by IsPwdMD5.
		/// </summary>
		public string UserPwd
		{
			get; set;
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int UserState
		{
			get; set;
		}
		/// <summary>
		/// 权限
		/// </summary>
		public string UserPower
		{
			// A permission string, not a numeric role; its format is not defined in this class.
			get; set;
		}
		public int UserGroup
		{
			get; set;
		}
		public string UserEmail
		{
			get; set;
		}
		public string UserQQ
		{
			get; set;
		}
		public DateTime AddTime
		{
			get; set;
		}
		/// <summary>
		/// 密码是否MD5
		/// </summary>
		public bool IsPwdMD5
		{
			get; set;
		}
		/// <summary>
		/// 系统安全标识
		/// </summary>
		public int SystemID
		{
			get; set;
		}
	}
}
