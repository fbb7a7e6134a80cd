using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 用户管理接口
    /// </summary>
    public interface IUsers
    {
        /// <summary>
        /// 按用户ID获取用户信息
        /// </summary>
        Stat.Model.Users GetUserInfo(int userid);
        /// <summary>
        /// 按关键字查询用户
        /// </summary>
        DataTable GetList(string key);
        /// <summary>
        /// 增加一个用户
        /// </summary>
        bool Add(Stat.Model.Users model);
        /// <summary>
        /// 用户总数
        /// </summary>
        int GetTotalitUser();
        /// <summary>
        /// 用户名已有的个数
        /// </summary>
        int CheckUserName(string uName);
        /// <summary>
        /// 用户更新
        /// </summary>
        bool Edit(Stat.Model.Users model);
        /// <summary>
        /// 修改密码
        /// </summary>
        bool EditPWD(Stat.Model.Users model);
        /// <summary>
        /// 删除用户
        /// </summary>
        bool Delete(string Userid);
        /// <summary>
        /// 按用户名获取用户
        /// </summary>
        Stat.Model.Users Get(string userName);
        /// <summary>
        /// 修改用户权限
        /// </summary>
        bool EditPower(Stat.Model.Users model);
        /// <summary>
        /// 分页查询用户
        /// </summary>
        IList<Stat.Model.Users> Get(Stat.Model.Users usersModel, ref Stat.Model.PageInfo pageInfo);
    }
}
