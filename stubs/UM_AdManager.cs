// Stand-in for the mobile ads plug-in (a plain stand-in: an ad service is not rebuilt). No ad is
// fetched or drawn; it keeps which banners show, whether an interstitial is loaded, and how many
// interstitials were shown.
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize
{
    BANNER
}

public static class UM_AdManager
{
    static int banners;
    public static readonly HashSet<int> ShownBanners = new HashSet<int>();
    public static bool InterstitialLoaded { get; private set; }
    public static int InterstitialsShown { get; private set; }

    /// <summary>Starts a fresh session: no banners, nothing loaded or shown.</summary>
    public static void Init()
    {
        banners = 0;
        ShownBanners.Clear();
        InterstitialLoaded = false;
        InterstitialsShown = 0;
    }

    /// <summary>A new banner shows at once.</summary>
    public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        ShownBanners.Add(++banners);
        return banners;
    }

    public static void ShowBanner(int id) => ShownBanners.Add(id);
    public static void HideBanner(int id) => ShownBanners.Remove(id);
    public static void LoadInterstitialAd() => InterstitialLoaded = true;

    /// <summary>Shows the loaded interstitial, if there is one; it must be loaded again.</summary>
    public static void ShowInterstitialAd()
    {
        if (InterstitialLoaded)
            InterstitialsShown++;
        InterstitialLoaded = false;
    }
}
