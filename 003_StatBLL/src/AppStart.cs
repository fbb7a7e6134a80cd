/*
 * Offers a static Initialize hook in Stat.BLL; calling it currently does nothing.
 */
using Stat.IDAL;
using Stat.Model;


namespace Stat.BLL
{
    class AppStart
    {
        public static void Initialize()
        {
        }
    }
}
