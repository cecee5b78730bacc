// Stand-in for the Plugin.MtAdmob package's interstitial service: it shows no ad, it only says on
// standard output where the app would show one.
using System;

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        string loadedAdUnit;

        public void LoadInterstitial(string adUnit)
        {
            loadedAdUnit = adUnit;
        }

        public void ShowInterstitial()
        {
            Console.WriteLine(loadedAdUnit == null
                ? "[interstitial] none loaded"
                : "[interstitial] " + loadedAdUnit);
        }
    }
}
