namespace Z
{
    public enum InterstitialAds
    {
        /// <summary>
        /// Chooses no interstitial at all.
        /// </summary>
        nil,
        Admob
    }
}
