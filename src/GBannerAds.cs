using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GBannerAds : MonoBehaviour
{	
	private BannerView bannerView;
	
	// Use this for initialization
	void Start(){

		requestBanner();
	}
	
	// Update is called once per frame
	void Update(){

	}
	
	void Awake() {
		DontDestroyOnLoad(transform.root.gameObject);
	}

	public void hideAdsBanner(){	
		bannerView.Hide ();
	}

	public void showAdsBanner(){	
		bannerView.Show ();
	}

	private void requestBanner(){

		// These ad units are configured to always serve test ads.
		string adUnitId = "ca-app-pub-3940256099942544/6300978111";
		
		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.OnAdLoaded += this.HandleOnAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
		bannerView.OnAdClosed += this.HandleOnAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
		// Load a banner ad.
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show ();
		Debug.Log("============ADS caricato===============");
	}

	public void HandleOnAdLoaded(object sender, EventArgs args){
		Debug.Log ("=======HandleOnAdLoaded event received.=====");
	}
	
	public void HandleOnAdFailedToLoad(object sender, EventArgs args)
	{
		Debug.Log ("=======HandleOnAdFailedToLoad event received.=====");
	}
	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		Debug.Log ("=======HandleOnAdClosed event received.=====");
	}
	
	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		Debug.Log ("=======HandleOnAdLeavingApplication event received.=====");
	}
}
