/*
 * Requests an interstitial ad and shows it straight away.
 */
using UnityEngine;
using AdNetwork;

public class adsManager : MonoBehaviour
{
    public void RequestInterstitial()
    {
        Interstitial interstitial = Interstitial.Request();
        interstitial.Show();
    }
}
