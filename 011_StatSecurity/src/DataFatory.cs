/*
 * Supplies callers an ISecurity without exposing its concrete class.
 */
namespace Stat.Security   
{
    public class DataFatory
    {
        public static ISecurity CreateSecurity()
        {
            // Every call returns a new instance; nothing is cached.
            return new Stat.Security.Security();
        }
    }
}
