// Stand-in for the ad service: shows no ad, only says which ad was asked for.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowInterstitial()
    {
        Say("interstitial");
    }

    public void ShowUnityAdmobStartApp()
    {
        Say("level-complete ad");
    }

    public void showStartAppandApplovin()
    {
        Say("exit ad");
    }

    static void Say(string ad)
    {
        MonoBehaviour.print("ad asked for: " + ad);
    }
}
