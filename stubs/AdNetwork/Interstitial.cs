// Stand-in for the ad network, written from adsManager's one call: it shows no ad, it prints one
// line saying that an interstitial was shown.
namespace AdNetwork
{
    public class Interstitial
    {
        public static Interstitial Request() => new Interstitial();
        public void Show() => System.Console.WriteLine("ad network: interstitial shown");
    }
}
