namespace Z
{
    public interface IAds
    {
        void LoadAd();
        void ShowAd();
        void HideAd();
        bool isAdReady();
    }
}
