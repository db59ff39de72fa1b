// Plain stand-in of the ad service: there is no ad network here. It keeps the user's consent, and an
// interstitial is only logged and reported closed at once, as a closed ad would be.
using System;
using UnityEngine;

public class Advertisements
{
    static Advertisements instance;
    GDPRConsent consent;

    public static Advertisements Instance => instance ??= new Advertisements();

    public void SetUserConsent(bool accept) => consent = accept ? GDPRConsent.Accept : GDPRConsent.Deny;

    public bool UserConsentWasSet() => consent != GDPRConsent.Unset;

    public void Initialize() => Debug.Log("Ads initialised (stand-in: no ad network, consent " + consent + ")");

    public void ShowInterstitial(Action closed)
    {
        Debug.Log("Interstitial shown (stand-in: no ad network)");
        closed();
    }
}
