// Stand-ins for the AdMob ad plug-in and the Google Analytics plug-in: nothing is fetched or sent;
// a shown interstitial ad and a logged screen are printed.
using System;
using UnityEngine;

namespace ADMOB_UNITY { }

public class AdmobAd
{
    static AdmobAd instance = new AdmobAd();
    bool loaded;
    public static AdmobAd Instance() => instance;
    public void LoadInterstitialAd(bool option) => loaded = true;
    public void ShowInterstitialAd()
    {
        if (loaded) Console.WriteLine("Interstitial ad shown");
        loaded = false;
    }
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;
    void Awake() => instance = this;
    public void LogScreen(string title) => Console.WriteLine("Screen " + title);
}
