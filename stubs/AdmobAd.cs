// Stand-in for the ad service's plug-in (AdmobAd): not rebuilt. It prints what was asked and
// shows nothing.
using UnityEngine;

public class AdmobAd
{
    public enum BannerAdType { SmartBanner }

    public enum AdLayout { AdLayoutBottomCenter }

    private static AdmobAd instance;

    public static AdmobAd Instance()
    {
        if (instance == null) instance = new AdmobAd();
        return instance;
    }

    public void LoadBannerAd(BannerAdType type, AdLayout layout, Vector3 offset)
    {
        PlayerLoop.Out.WriteLine("ad: " + type + " banner asked at " + layout + " (stand-in: nothing shown)");
    }
}
