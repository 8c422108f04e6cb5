/*
 * Wraps the application-wide HttpRuntime cache with get, set, file-dependent set and remove by
 * key; RewriteModule uses the file-dependent form so its entry drops out when the file changes.
 */
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;

namespace ValtaLor.Provider
{
    /// <summary>
    /// 应用程序缓存，可依赖于文件（物理路径或 ~/ 开头的虚拟路径）
    /// </summary>
    public static class Cache
    {
        public static object GetCache(string key)
        {
            return HttpRuntime.Cache[key];
        }

        public static void SetCache(string key, object value)
        {
            HttpRuntime.Cache.Insert(key, value);
        }

        public static void SetCache(string key, object value, string dependencyFile)
        {
            // A leading "~" marks a virtual path, which is mapped to a physical one because
            // CacheDependency watches physical files.
            if (dependencyFile.StartsWith("~"))
            {
                dependencyFile = HostingEnvironment.MapPath(dependencyFile);
            }
            HttpRuntime.Cache.Insert(key, value, new CacheDependency(dependencyFile));
        }

        public static void Clear(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
