using UnityEngine;
using AdmobAdLib;

public class showad : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        // Init must come before loading. This script only loads the interstitial.
        AdmobAd.Instance().Init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        AdmobAd.Instance().LoadInterstitialAd();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
