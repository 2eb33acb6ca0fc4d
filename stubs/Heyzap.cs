// A plain stand-in for the Heyzap ad service: shows no ad.
public class HZInterstitialAd
{
    public static void show(string tag) { }
}
