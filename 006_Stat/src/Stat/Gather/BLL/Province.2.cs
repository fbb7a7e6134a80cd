using System.Web;

namespace Stat.Gather.BLL
{
    public partial class Province
    {
    }
}
