// Rp_ViewKeyword.cs、Rp_vPage.cs 引用的命名空间;这两个文件没有用到其中的类型
namespace Stat.BLL.Analyze { }
namespace Stat.BLL.CacheReport { }
