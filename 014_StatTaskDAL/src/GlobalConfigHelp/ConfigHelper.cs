/*
 * The decoder that 014's files call for their hidden strings. It is not in the tree, and the
 * strings stay hidden here: DecodeString returns its argument as it is (see the README).
 */
namespace GlobalConfigHelp
{
    public static class ConfigHelper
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
