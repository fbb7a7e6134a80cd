namespace Stat
{
    /// <summary>
    /// 广告位置(Stat_AD.Posit)
    /// </summary>
    public enum AdType
    {
        /// <summary>
        /// 统计底部
        /// </summary>
        HomeBottomLogo = 0,
        /// <summary>
        /// “当前位置”右侧
        /// </summary>
        RightLogo = 1
    }

    /// <summary>
    /// 审核状态(IsPass)
    /// </summary>
    public enum check
    {
        /// <summary>
        /// 已发布
        /// </summary>
        Pass = 1
    }
}
