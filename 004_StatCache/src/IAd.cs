/*
 * Contract for the ad and friend-link cache; Ad implements it and CacheFatory.CreateAd returns it.
 */
using Stat.Model;
using System.Collections.Generic;

namespace Stat.Cache
{
    public interface IAd
    {
        /// <summary>
        /// 获取广告缓存
        /// </summary>
        string GetAD(int Posit);
        /// <summary>
        /// 获取图片友情链接缓存
        /// </summary>
        IList<FriendLink> GetImg(int num, int cType);
        /// <summary>
        /// 获取图片和文字友情链接缓存
        /// </summary>
        IList<FriendLink> GetImg_Txt(int num, int cType);
        /// <summary>
        /// The Position overloads cache one entry per position, under keys distinct from the
        /// two-argument ones.
        /// </summary>
        IList<FriendLink> GetImg(int num, int cType, int Position);
        IList<FriendLink> GetImg_Txt(int num, int cType, int Position);
        IList<FriendLink> GetImg_Play(int num, int cType, int Position);
        /// <summary>
        /// 文字友情链接缓存
        /// </summary>
        /// <param name="num">limt</param>
        IList<FriendLink> GetText(int num, int cType);
    }
}
