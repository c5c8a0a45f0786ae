// Stand-in for the TeldetixAli ad service (not the SDK itself): prints which ad was asked for and
// shows nothing.
using UnityEngine;

public static class TeldetixAli
{
    public enum TeldetixAdPostion { bottom, BottomCenter }

    public static void ShowAddBanner(TeldetixAdPostion position) => Engine.Print("ad TeldetixAli banner " + position);

    public static void ShowInterstitial() => Engine.Print("ad TeldetixAli interstitial");
}
