/*
 * The decoder that 013's files call for their hidden strings. It is not in the tree, and the
 * strings stay hidden here: AG2BfTD returns its argument as it is (see the README).
 */
namespace AdOHE3LltPbAw1Pl
{
    public static class a
    {
        /// <summary>
        /// 返回传入的字符串本身（不解码）
        /// </summary>
        public static string AG2BfTD(string str)
        {
            return str;
        }
    }
}
