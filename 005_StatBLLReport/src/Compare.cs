/*
 * Equality comparer built from a delegate, so Distinct can remove duplicates by whichever field
 * the caller compares.
 */
using System;
using System.Collections.Generic;

namespace Stat
{
    /// <summary>
    /// 由比较方法构造的相等比较器(供Distinct去重使用)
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
        /// 比较的字段由调用者决定,所以所有对象取同一哈希值,由Equals逐个比较
        /// </summary>
        public int GetHashCode(T obj)
        {
            // A constant hash puts every object in one bucket, so Distinct tests each new item
            // against all items kept so far.
            return 0;
        }
    }
}
