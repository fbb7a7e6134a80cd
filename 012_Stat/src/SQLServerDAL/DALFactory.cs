/*
 * Supplies the SQL Server implementation for each data-access interface that AbstractFactory
 * declares. Every override constructs and returns a new instance on each call, with no caching or
 * shared state. Callers hold only the interface types, which is how code outside this assembly
 * reaches internal classes such as Company, Message, ViewBrowser and ViewTop.
 */
using Stat.DALFactory;

using Stat.IDAL;

namespace Stat.SQLServerDAL
{
    /// <summary>
    ///  数据工厂
    /// </summary>
    public class DALFactory : AbstractFactory
    {
        public override IAD CreateAD()
        {
            return new AD();
        }

        /// <summary>
        /// Company is internal to this assembly. Returning it as ICompany lets callers elsewhere
        /// use it without seeing the class.
        /// </summary>
        public override ICompany CreateCompany()
        {
            return new Company();
        }
        public override IFriendLink CreateFriendLink()
        {
            return new FriendLink();
        }
        public override IMessage CreateMessage()
        {
            // Message is also internal and is handed out only as IMessage. A fresh object per call
            // means no state carries over between callers.
            return new Message();
        }
        public override INavigate CreateNavigate()
        {
            return new Navigate();
        }
        public override INews CreateNews()
        {
            return new News();
        }
        public override INotify CreateNotify()
        {
            return new Notify();
        }
        /// <summary>
        /// The method name and the class differ here: CreateStat returns StatTask through
        /// IStatTask.
        /// </summary>
        public override IStatTask CreateStat()
        {
            return new StatTask();
        }
        public override IStmp CreateStmp()
        {
            return new Stmp();
        }
        public override ISystems CreateSystems()
        {
            return new Systems();
        }
        public override IUsers CreateUsers()
        {
            return new Users();
        }

        public override IViewDay CreateViewDay()
        {
            return new ViewDay();
        }
        public override IViewEngine CreateViewEngine()
        {
            return new ViewEngine();
        }
        public override IViewEnginePageIndex CreateViewEnginePageIndex()
        {
            return new ViewEnginePageIndex();
        }
        public override IViewHour CreateViewHour()
        {
            return new ViewHour();
        }
        /// <summary>
        /// CreateViewOnClick returns a ViewClick, typed as IViewClick.
        /// </summary>
        public override IViewClick CreateViewOnClick()
        {
            return new ViewClick();
        }
        public override IViewOnClickPageIndex CreateViewOnClickPageIndex()
        {
            return new ViewOnClickPageIndex();
        }
        public override IWebsitePageIndex CreateWebsitePageIndex()
        {
            return new WebsitePageIndex();
        }
        public override IWebSites CreateWebSites()
        {
            return new WebSites();
        }
        public override IIP CreateIP()
        {
            return new IP();
        }
        public override IDatabase CreateDatabase()
        {
            return new Database();
        }
        public override ILog CreateLog()
        {
            return new Log();
        }

        public override IWebsiteStructure CreateWebsiteStructure()
        {
            return new WebsiteStructure();
        }

        /// <summary>
        /// ViewBrowser, ViewColumn and ViewRclass, created here and below, share one shape. GetList
        /// reads an aggregate table, and GetItem reads a per-day table from a gather database.
        /// </summary>
        public override IViewBrowser CreateViewBrowser()
        {
            return new ViewBrowser();
        }
        public override IViewSystem CreateViewSystem()
        {
            return new ViewSystem();
        }
        public override IViewResolve CreateViewResolve()
        {
            return new ViewResolve();
        }
        public override IViewLanguage CreateViewLanguage()
        {
            return new ViewLanguage();
        }
        public override IViewColorDepth CreateViewColorDepth()
        {
            return new ViewColorDepth();
        }
        public override IViewReturnuser CreateViewReturnuser()
        {
            return new ViewReturnuser();
        }
        public override IViewClrVersion CreateViewClrVersion()
        {
            return new ViewClrVersion();
        }
        public override IViewColumn CreateViewColumn()
        {
            return new ViewColumn();
        }
        public override IViewContent CreateViewContent()
        {
            return new ViewContent();
        }
        public override IViewAlexa CreateViewAlexa()
        {
            return new ViewAlexa();
        }
        public override IViewJavaApplet CreateViewJavaApplet()
        {
            return new ViewJavaApplet();
        }
        public override IViewUrlPage CreateViewUrlPage()
        {
            return new ViewUrlPage();
        }
        public override IViewDomain CreateViewDomain()
        {
            return new ViewDomain();
        }
        public override IViewUrlFrom CreateViewUrlFrom()
        {
            return new ViewUrlFrom();
        }
        public override IViewRclass CreateViewRclass()
        {
            return new ViewRclass();
        }
        public override IViewTop CreateViewTop()
        {
            return new ViewTop();
        }
        public override IViewIP CreateViewIP()
        {
            return new ViewIP();
        }
        public override ICommon CreateCommon()
        {
            return new Common();
        }
        /// <summary>
        /// From here on, several method names drop the View prefix (CreateTele, CreateProvince,
        /// CreateEnter, CreateExit and CreateOnLine), while the classes they return keep it.
        /// </summary>
        public override IViewTele CreateTele()
        {
            return new ViewTele();
        }
        public override IViewProvince CreateProvince()
        {
            return new ViewProvince();
        }
        public override IViewEnter CreateEnter()
        {
            return new ViewEnter();
        }
        public override IViewExit CreateExit()
        {
            return new ViewExit();
        }
        public override IViewOnLine CreateOnLine()
        {
            return new ViewOnLine();
        }
        public override IGatherServer CreateGatherServer()
        {
            return new GatherServer();
        }
    }
}
