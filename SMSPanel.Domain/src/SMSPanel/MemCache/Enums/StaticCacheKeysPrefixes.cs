namespace SMSPanel.MemCache.Enums
{
    /// <summary>
    /// First part of a cache key, naming the class whose results are cached, so keys of different
    /// classes never collide.
    /// </summary>
    public enum StaticCacheKeysPrefixes
    {
        DomainRepository = 1
    }
}
