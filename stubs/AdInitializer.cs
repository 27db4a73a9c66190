// Stand-in for the ad service, which is not rebuilt: it shows no ad and logs each request.
using UnityEngine;

public static class AdInitializer
{
    public static void ShowGameCompleteScreenAdd() => Request(AdvertisementEventType.GameComplete);
    public static void ShowGameFaillScreenAdd() => Request(AdvertisementEventType.GameFail);

    static void Request(AdvertisementEventType type) => Debug.Log("Ad requested: " + type + " (no ad is shown)");
}
