namespace Z
{
    /// <summary>
    /// The AdMob ids. These are Google's published test ids, which only ever serve test ads.
    /// </summary>
    public class ZSettings
    {
        /// <summary>
        /// One shared instance; every id is a fixed string, so each platform always gets the same
        /// ids.
        /// </summary>
        public static readonly ZSettings Instance = new ZSettings();

        public string Admob_App_Id = "ca-app-pub-3940256099942544~3347511713";

        public string GetBannerId_Android()
        {
            return "ca-app-pub-3940256099942544/6300978111";
        }

        public string GetBannerId_iOS()
        {
            return "ca-app-pub-3940256099942544/2934735716";
        }

        public string GetInterstitialId_Android()
        {
            return "ca-app-pub-3940256099942544/1033173712";
        }

        public string GetInterstitialId_iOS()
        {
            return "ca-app-pub-3940256099942544/4411468910";
        }

        /// <summary>
        /// The second interstitial slot, made after the first at start-up.
        /// </summary>
        public string GetInterstitialId_2_Android()
        {
            return "ca-app-pub-3940256099942544/8691691433";
        }

        public string GetInterstitialId_2_iOS()
        {
            return "ca-app-pub-3940256099942544/5135589807";
        }

        public string GetRewardedId_Android()
        {
            return "ca-app-pub-3940256099942544/5224354917";
        }

        public string GetRewardedId_iOS()
        {
            return "ca-app-pub-3940256099942544/1712485313";
        }
    }
}
