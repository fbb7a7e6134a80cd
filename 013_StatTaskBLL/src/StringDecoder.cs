/*
 * The decoder that 013's files call for their hidden strings. It is not in the tree, and the
 * strings stay hidden here: DecodeString returns its argument as it is (see the README).
 */
namespace Stat.Task.BLL
{
    public static class StringDecoder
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
