// Plain stand-in for the AppLovin ad SDK: no ad service behind it. ShowInterstitial hands
// "DISPLAYEDINTER" and then "HIDDENINTER" to onAppLovinEventReceived on the listener object, as the
// SDK does; the other calls are recorded.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
    public static string listener;
    public static readonly List<string> calls = new List<string>();

    public static void InitializeSdk() { calls.Add("InitializeSdk"); }
    public static void PreloadInterstitial() { calls.Add("PreloadInterstitial"); }
    public static void LoadRewardedInterstitial() { calls.Add("LoadRewardedInterstitial"); }
    public static void SetUnityAdListener(string objectName) { listener = objectName; }

    public static void ShowInterstitial()
    {
        calls.Add("ShowInterstitial");
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target == null) return;
        target.SendMessage("onAppLovinEventReceived", "DISPLAYEDINTER", SendMessageOptions.DontRequireReceiver);
        target.SendMessage("onAppLovinEventReceived", "HIDDENINTER", SendMessageOptions.DontRequireReceiver);
    }
}
