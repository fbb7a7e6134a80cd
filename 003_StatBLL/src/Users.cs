/*
 * Manages user accounts through one data-access object created once from the factory. Add, Edit
 * and EditPWD first run SetPwd on the model they receive, so that caller's object is changed in
 * place and holds the stored form of the password afterwards. The other methods forward their
 * arguments unchanged.
 */
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Plugin;

namespace Stat.BLL
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public class Users
    {
        private static readonly IUsers dal = AbstractFactory.GetInstance().CreateUsers();

        /// <summary>
        /// 密码需MD5时加密(空密码不变)
        /// </summary>
        private static void SetPwd(Stat.Model.Users model)
        {
            // A null password becomes an empty string, so the data layer never receives null from
            // the three methods that call this.
            model.UserPwd = model.UserPwd == null ? "" : model.UserPwd;
            // Only a non-empty password with IsPwdMD5 set is hashed. The hash replaces the plain
            // text in the same object, so a model must pass through SetPwd only once; a second
            // pass would hash the hash.
            if (model.IsPwdMD5 && model.UserPwd != "")
            {
                model.UserPwd = Common.MD5(model.UserPwd);
            }
        }

        public static Stat.Model.Users Get(string userName)
        {
            return dal.Get(userName);
        }

        public static IList<Stat.Model.Users> Get(Stat.Model.Users model, ref PageInfo pageInfo)
        {
            return dal.Get(model, ref pageInfo);
        }

        public static Stat.Model.Users GetUserInfo(int userid)
        {
            return dal.GetUserInfo(userid);
        }

        /// <summary>
        /// 用户名已有的个数
        /// </summary>
        public static int CheckUserName(string userName)
        {
            return dal.CheckUserName(userName);
        }

        /// <summary>
        /// 用户总数
        /// </summary>
        public static int GetUserSum()
        {
            return dal.GetTotalitUser();
        }

        public static bool Add(Stat.Model.Users model)
        {
            SetPwd(model);
            return dal.Add(model);
        }

        public static bool Edit(Stat.Model.Users model)
        {
            SetPwd(model);
            return dal.Edit(model);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public static bool EditPWD(Stat.Model.Users model)
        {
            SetPwd(model);
            return dal.EditPWD(model);
        }

        /// <summary>
        /// 修改权限
        /// </summary>
        public static bool EditPower(Stat.Model.Users model)
        {
            // Unlike the other edit methods, no password handling happens here.
            return dal.EditPower(model);
        }

        /// <summary>
        /// The user id is passed as a string here, while GetUserInfo takes an int.
        /// </summary>
        public static bool Delete(string userid)
        {
            return dal.Delete(userid);
        }
    }
}
