namespace WindowsControlLibrary.FenvitoEinrichtung
{
    /// <summary>
    /// Whether the use of the data cache (DatabaseLibrary.DataCache) goes into the performance log;
    /// a per-user setting that FenvitoEinrichtung loads and stores.
    /// </summary>
    public static class DataCacheLog
    {
        public static bool IsEnabled { get; set; }
    }
}
