namespace App.Stats
{
    /// <summary>
    /// 隐藏字符串的解码（这里不解码：原样返回参数）
    /// </summary>
    internal static class Base64
    {
        /// <summary>
        /// 解码隐藏的字符串；此处原样返回，依赖它的步骤因此失败（见 README）
        /// </summary>
        public static string Decode(string text)
        {
            return text;
        }
    }
}
