namespace Stat.Cache
{
   public interface IConfig
    {
        /// <summary>
        /// 系统配置值(数值)
        /// </summary>
        /// <param name="wName">名称</param>
        /// <returns>值</returns>
        int GetWebConfig_int(string wName);
        /// <summary>
        /// 系统配置值(字符串)
        /// </summary>
        /// <param name="wName">名称</param>
        /// <returns>值</returns>
        string GetWebConfig_Str(string wName);
        /// <summary>
        /// 是否允许用户登录使用
        /// </summary>
        bool IsAllowUserLogin();
        /// <summary>
        /// 是否允许用户注册
        /// </summary>
        bool IsAllowRegister();
        /// <summary>
        /// 获取系统名称
        /// </summary>
        string WebName();
        /// <summary>
        /// 获取系统_域名
        /// </summary>
        string WebUrl();
        /// <summary>
        /// return 前台展示站点
        /// </summary>
        int ShowID();
        /// <summary>
        /// 系统默认LOGO
        /// </summary>
        string WebLogo();
        /// <summary>
        /// 页脚
        /// </summary>
        string WebFoot();
        /// <summary>
        /// 版权
        /// </summary>
        string WebCopy();
        /// <summary>
        /// 统计值
        /// </summary>
        string StatCode();
        /// <summary>
        /// Reads the StatHourPostpone app setting, cached with no expiry. It returns 0 when the
        /// setting is absent inside a request.
        /// </summary>
        int GetStatHourPostpone();        
        /// <summary>
        /// 获取用户总数
        /// </summary>
        int GetUserTotal();
        /// <summary>
        /// 获取网站总数
        /// </summary>
        int GetWebsiteTotal();
        /// <summary>
        /// 设置IP使用方式,本地计算 OR 美团接口
        /// </summary>
        bool SetupIpTaskMode();
        /// <summary>
        /// 是否用户密码是否已经MD5加密
        /// </summary>
        bool IsUserPwdMd5();
        /// <summary>
        /// 延迟时间(磨具绑定)
        /// </summary>
        double Deferred();
    }

}
