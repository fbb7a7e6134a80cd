using System.Runtime.CompilerServices;

// 网站的 Stat.GetStat 按IP查找国家、省市（Country、Province 的 internal 方法）
[assembly: InternalsVisibleTo("Stat.web")]
