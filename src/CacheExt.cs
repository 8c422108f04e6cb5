namespace ValtaLor.Down
{
    /// <summary>
    /// 缓存读取（与 ValtaLor.Provider.Cache 共用同一缓存）
    /// </summary>
    public static class CacheExt
    {
        public static object GetCache(string key)
        {
            return ValtaLor.Provider.Cache.GetCache(key);
        }
    }
}
