/*
 * The decoder that 015's items call for their hidden strings. It is not in the tree, and the
 * strings stay hidden here: DecodeString returns its argument as it is (see the README).
 */
namespace Stat.Security
{
    public static class Md5Helper
    {
        /// <summary>
        /// 返回传入的字符串本身（不解码）
        /// </summary>
        public static string DecodeString(string str)
        {
            return str;
        }
    }
}
