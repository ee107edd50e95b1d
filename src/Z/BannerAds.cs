namespace Z
{
    public enum BannerAds
    {
        Admob,
        Startapp,
        Custom,
        /// <summary>
        /// Asks for the banner to be hidden rather than naming a provider.
        /// </summary>
        hideBanner
    }
}
