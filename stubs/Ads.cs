// Stand-ins for the ad and analytics services the scripts call (AdColony rewarded videos, AdMob
// interstitials, Google Analytics, cross-promotion banners), not their code: nothing is shown or
// sent; each ad played or screen logged prints one line.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    public static Action<bool, string, int> OnV4VCResult;
    public static Action<bool> OnVideoFinished;
    static readonly HashSet<string> ready = new HashSet<string>();

    /// <summary>
    /// Readies one rewarded video for each zone.
    /// </summary>
    public static void Configure(string appVersion, string appId, string[] zoneIds)
    {
        ready.UnionWith(zoneIds);
    }

    public static bool IsV4VCAvailable(string zoneId)
    {
        return ready.Contains(zoneId);
    }

    public static void ShowV4VC(bool postPopup, string zoneId)
    {
        Play(zoneId);
    }

    public static void OfferV4VC(bool postPopup, string zoneId)
    {
        Play(zoneId);
    }

    /// <summary>
    /// Plays the zone's ready video, which uses it up, and reports it watched to the end.
    /// </summary>
    static void Play(string zoneId)
    {
        if (!ready.Remove(zoneId))
            return;
        Debug.Log("video " + zoneId);
        OnV4VCResult?.Invoke(true, zoneId, 1);
        OnVideoFinished?.Invoke(true);
    }
}

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    bool ready;

    public static AdmobAd Instance()
    {
        return instance;
    }

    public void LoadInterstitialAd(bool hidden)
    {
        ready = true;
    }

    /// <summary>
    /// Shows a ready interstitial once.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (ready)
            Debug.Log("interstitial");
        ready = false;
    }
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void OnEnable()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        print("screen " + title);
    }
}

public class IAS_Manager
{
    public static readonly IAS_Manager Instance = new IAS_Manager();

    public void ResetMainBanners()
    {
        Debug.Log("banners reset");
    }
}

public class IAS_Handler
{
    public static readonly IAS_Handler hInstance = new IAS_Handler();

    public void LoadTexture()
    {
        Debug.Log("banner texture loaded");
    }
}
