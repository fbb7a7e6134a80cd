using System;
using Stat.IDAL;
using System.Configuration;
using System.Reflection;
namespace Stat.DALFactory
{
    /// <summary>
    /// 抽象工厂类
    /// </summary>
    public abstract class AbstractFactory
    {
        /// <summary>
        /// 创建AD类的实例
        /// </summary>
        public abstract IAD CreateAD();
        /// <summary>
        /// 创建Company类的实例
        /// </summary>
        public abstract ICompany CreateCompany();
        /// <summary>
        /// 创建友情链接类的实例
        /// </summary>
        public abstract IFriendLink CreateFriendLink();
        /// <summary>
        /// 创建留言表类的实例
        /// </summary>
        public abstract IMessage CreateMessage();

        /// <summary>
        /// 创建导航的实例
        /// </summary>
        public abstract INavigate CreateNavigate();

        /// <summary>
        /// 创建新闻的实例
        /// </summary>
        public abstract INews CreateNews();


        /// <summary>
        /// 创建短信群发的实例
        /// </summary>
        public abstract INotify  CreateNotify();
        /// <summary>
        /// 创建统计操作的实例
        /// </summary>
        public abstract IStatTask  CreateStat();

        /// <summary>
        /// 创建Stmp的实例
        /// </summary>
        public abstract IStmp CreateStmp();
        /// <summary>
        /// 创建Systems的实例
        /// </summary>
        public abstract  ISystems CreateSystems();
        /// <summary>
        /// 创建Users的实例
        /// </summary>
        public abstract IUsers CreateUsers();
        /// <summary>
        /// 创建统计表操作的实例
        /// </summary>
        public abstract IViewDay CreateViewDay();
        /// <summary>
        /// /创建搜索引擎*分析的实例
        /// </summary>
        public abstract IViewEngine CreateViewEngine();
        /// <summary>
        /// 创建搜索引擎来路明细的实例
        /// </summary>
        public abstract IViewEnginePageIndex CreateViewEnginePageIndex();
        /// <summary>
        /// 创建统计表操作的实例
        /// </summary>
        public abstract IViewHour CreateViewHour();

        /// <summary>
        /// 创建页面点击的实例
        /// </summary>
        public abstract IViewClick CreateViewOnClick();
        /// <summary>
        /// 创建页面点击数的实例
        /// </summary>
        public abstract IViewOnClickPageIndex CreateViewOnClickPageIndex();
        
        /// <summary>
        /// 创建页面点击数的实例
        /// </summary>
        public abstract IWebsitePageIndex CreateWebsitePageIndex();

        /// <summary>
        /// 创建网站管理的实例
        /// </summary>
        public abstract IWebSites CreateWebSites();
        /// <summary>
        /// 创建IP信息库的实例
        /// </summary>
        public abstract IIP CreateIP();


        /// <summary>
        /// 创建数据库操作的实例
        /// </summary>
        public abstract IDatabase CreateDatabase();

        /// <summary>
        /// 创建日志类
        /// </summary>
        public abstract ILog CreateLog();


        /// <summary>
        /// 创建网站栏目的实例
        /// </summary>
        public abstract IWebsiteStructure CreateWebsiteStructure();
        /// <summary>
        /// 创建浏览器占有量的实例
        /// </summary>
        public abstract IViewBrowser CreateViewBrowser();
        /// <summary>
        /// 创建系统占有量的实例
        /// </summary>
        public abstract IViewSystem CreateViewSystem();
        /// <summary>
        /// 创建屏幕分辨率的实例
        /// </summary>
        public abstract IViewResolve CreateViewResolve();

        /// <summary>
        /// 创建浏览器语言的实例
        /// </summary>
        public abstract IViewLanguage CreateViewLanguage();

        /// <summary>
        /// 创建颜色深度的实例
        /// </summary>
        public abstract IViewColorDepth CreateViewColorDepth();
        /// <summary>
        /// 创建老客户统计的实例
        /// </summary>
        public abstract IViewReturnuser CreateViewReturnuser();
        /// <summary>
        /// 创建CLR版本的实例
        /// </summary>
        public abstract IViewClrVersion CreateViewClrVersion();

        /// <summary>
        /// 创建看栏目的实例
        /// </summary>
        public abstract IViewColumn CreateViewColumn();
        /// <summary>
        /// 创建看栏目内容的实例
        /// </summary>
        public abstract IViewContent CreateViewContent();

        /// <summary>
        /// 创建Alexa排名的实例
        /// </summary>
        public abstract IViewAlexa CreateViewAlexa();

        /// <summary>
        /// 创建是否支持Java的实例
        /// </summary>
        public abstract IViewJavaApplet CreateViewJavaApplet();

        /// <summary>
        /// 创建转向页面的实例
        /// </summary>
        public abstract IViewUrlPage CreateViewUrlPage();
        /// <summary>
        /// 创建引荐来源域的实例
        /// </summary>
        public abstract IViewDomain CreateViewDomain();
        /// <summary>
        /// 创建来路页面的实例
        /// </summary>
        public abstract IViewUrlFrom CreateViewUrlFrom();

        /// <summary>
        /// 创建引荐分类的实例
        /// </summary>
        public abstract IViewRclass CreateViewRclass();

        /// <summary>
        /// 创建访问Top10的实例
        /// </summary>
        public abstract IViewTop CreateViewTop();

        /// <summary>
        /// 创建TOP访问IP的实例
        /// </summary>
        public abstract IViewIP CreateViewIP();
        /// <summary>
        /// 创建公共类的实例
        /// </summary>
        public abstract ICommon CreateCommon();

        /// <summary>
        /// 创建运营商的实例
        /// </summary>
        public abstract IViewTele CreateTele();
        /// <summary>
        /// 创建省份的实例
        /// </summary>
        public abstract IViewProvince CreateProvince();

        /// <summary>
        /// 创建入口页面的实例
         /// </summary>
        public abstract IViewEnter CreateEnter();
        /// <summary>
        /// 创建退出页面的实例
        /// </summary>
        public abstract IViewExit CreateExit();

        /// <summary>
        /// 创建当前在线的实例
        /// </summary>
        public abstract IViewOnLine CreateOnLine();

        /// <summary>
        /// 创建采集客户端的实例
        /// </summary>
        public abstract IGatherServer CreateGatherServer();

        /// <summary>
        /// 创建本类的实例
        /// </summary>
        /// <returns></returns>
        public static AbstractFactory GetInstance()
        {
             // The "DALFactory" app setting picks the storage implementation at run time, so the
             // program can switch back ends by configuration alone, without recompiling against a
             // concrete data layer.
             string ConnStringKey = ConfigurationManager.AppSettings["DALFactory"];
             // A missing key and an empty value are treated alike. Both skip loading and end in a
             // null return.
             if (!String.IsNullOrEmpty(ConnStringKey))
             {
                 // Built before the load but only used after it succeeds; if Assembly.Load cannot
                 // find or read the named assembly, it throws and this method returns nothing.
                 string AssemblyPath = ConnStringKey + ".DALFactory";
                 // The setting is used twice: as the assembly name to load and as the namespace
                 // prefix of the concrete factory. A value of "X" loads assembly "X" and
                 // instantiates type "X.DALFactory", so the implementation must keep its factory
                 // under that exact full name.
                 Assembly assembly = System.Reflection.Assembly.Load(ConnStringKey);
                 // CreateInstance returns null when no type of that full name exists in the
                 // assembly, and the cast then yields null rather than throwing. A type that
                 // exists but does not derive from AbstractFactory makes the cast throw
                 // InvalidCastException. The type also needs a public parameterless constructor.
                 return (AbstractFactory)assembly.CreateInstance(AssemblyPath);
             }

             // Callers must check for null here, since an absent or empty setting returns no
             // factory rather than throwing.
             return null;
        }
    }
}
