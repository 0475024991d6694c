// Stand-in for WCSdk, the publisher's ads and analytics SDK, which is not to be had here: it shows no
// ads and sends nothing, it logs what it is asked and gives the store addresses as plain constants.
using UnityEngine;

public class WCSdk
{
    static WCSdk instance = new WCSdk();

    public static WCSdk Instance { get { return instance; } }

    public void LogScreen(string screen)
    {
        Debug.Log("WCSdk LogScreen " + screen);
    }

    public void ShowSequence(int sequence)
    {
        Debug.Log("WCSdk ShowSequence " + sequence);
    }

    public void ShowBanner()
    {
        Debug.Log("WCSdk ShowBanner");
    }

    public void HideBanner()
    {
        Debug.Log("WCSdk HideBanner");
    }

    public string MoreFunURL()
    {
        return "market://search?q=pub:example";
    }

    public string RateUsURL()
    {
        return "market://details?id=com.example.ninja";
    }
}
