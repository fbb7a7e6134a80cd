using System;
using System.Collections.Generic;

namespace Stat.Task.BLL
{
    /// <summary>
    /// 用委托比较两个对象是否相同（供 Distinct 使用）
    /// </summary>
    public class Compare<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> equals;

        public Compare(Func<T, T, bool> equals)
        {
            this.equals = equals;
        }

        public bool Equals(T x, T y)
        {
            return equals(x, y);
        }

        /// <summary>
        /// 相同的哈希值，让 Distinct 对每一对都调用 Equals
        /// </summary>
        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
