/*
 * Contract for the cached message list, implemented by Message.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    public interface IMessage
    {
        /// <summary>
        /// 获取站内信缓存
        /// </summary>
        IList<Model.Message> Get(int s);
    }
}
