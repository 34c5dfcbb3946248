// Stand-in for the game's ad services: AdsController and AdmobScript (the ad networks' scripts in
// the Unity project) and Unity Ads (UnityEngine.Advertisements). They show no ad: each call prints
// one line saying which ad was asked for.
public class AdsController
{
    public static AdsController instance = new AdsController();

    public void ShowIntertestial() => Console.WriteLine("ad: interstitial");

    public void ShowBannerTL() => Console.WriteLine("ad: banner top-left");

    public void ShowBannerTR() => Console.WriteLine("ad: banner top-right");
}

public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();

    public void HideBannerView() => Console.WriteLine("ad: banner hidden");
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Console.WriteLine("ad: video");
    }
}
