/*
 * File helpers behind the cache's invalidation scheme. CreatFile makes sure a marker file exists
 * so that a CacheDependency can watch it, and ChangeCache touches the file so every entry
 * depending on it is dropped.
 */
using System.Web;
using System.IO;
using System;

namespace Stat.Cache
{
    class Methods
    {
        public static void ChangeCache(string fullPath)
        {
            // ChangeCache takes a virtual path and maps it itself, while CreatFile expects a path
            // that is already mapped to a physical one.
            fullPath = HttpContext.Current.Server.MapPath(fullPath);
            if (fullPath.Length == 0)
                return;

            if (!File.Exists(fullPath))
            {
                CreatFile(fullPath);
                return;
            }
            //修改文件时间 清除缓存
            try { File.SetLastWriteTime(fullPath, System.DateTime.Now); }
            catch (Exception) { }
        }

        public static void CreatFile(string fullPath)
        {
            string dirPath = Path.GetDirectoryName(fullPath);
            if (!File.Exists(fullPath))
            {
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                try { File.CreateText(fullPath).Dispose(); }
                catch (Exception) { }
            }
        }
    }
}
