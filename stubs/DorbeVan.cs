// Stand-in for the DorbeVan ad service (not the SDK itself): prints which ad was asked for and shows
// nothing.
using UnityEngine;

public static class DorbeVan
{
    public enum TeldetixAdPostion { BOTTOM_CENTER, TOP_LEFT }

    public static void ShowAddBanner(TeldetixAdPostion position) => Engine.Print("ad DorbeVan banner " + position);

    public static void ShowInterstitial() => Engine.Print("ad DorbeVan interstitial");

    public static void ShowUnityAd() => Engine.Print("ad DorbeVan unity ad");
}
