// Stand-in for the AdMob plug-in (an ad service): prints what it would do.
using System;

namespace AdmobAdLib
{
    public class AdmobAd
    {
        static readonly AdmobAd instance = new AdmobAd();

        public static AdmobAd Instance() => instance;
        public void Init(string adUnitId) => Console.WriteLine("AdmobAd Init " + adUnitId);
        public void LoadInterstitialAd() => Console.WriteLine("AdmobAd LoadInterstitialAd");
    }
}
