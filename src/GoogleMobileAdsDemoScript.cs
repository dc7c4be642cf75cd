/*
 * Shows one full-screen interstitial ad on Android at scene start, at most one scene start in
 * three. Start advances a counter kept in PlayerPrefs and requests an ad. Update polls each frame
 * until the ad is loaded, then shows it once if the counter is 1. OnDestroy releases the ad when
 * the scene ends. The callbacks only print log lines.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private bool isAdShown;

	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	int AdCount;
	
	
	void Start(){
	// All ad work is limited to Android, so on other platforms interstitial stays null and Update
	// never touches it.
	if(Application.platform == RuntimePlatform.Android){	
			//load data
			AdCount = PlayerPrefs.GetInt("AdCount", AdCount);
			
			isAdShown=false;
			
			// The stored counter cycles 0, 1, 2, 0 across scene starts. A stored 0 becomes 1 and
			// shows an ad, 1 becomes 2, and 2 wraps to 0, so one start in three shows an ad.
			if(AdCount >= 2){
					AdCount = 0;
				}else{
					AdCount++;
				}
			
			PlayerPrefs.SetInt("AdCount", AdCount);
			
			// Request an interstitial ad.
        	RequestInterstitial();
   		}	
	}
	
	void Update(){
		if(Application.platform == RuntimePlatform.Android){	
		
			// The ad loads in the background, so this check runs each frame until IsLoaded is
			// true. isAdShown then stops any second Show in the same scene.
			if (!isAdShown && interstitial.IsLoaded() && AdCount == 1) {
				
				isAdShown=true;
		interstitial.Show();
				
			}
		}	
	}
	
	// Releases this scene's interstitial, which a new one replaces at the next scene start.
	void OnDestroy(){
		if(interstitial != null){
			interstitial.Destroy();
		}
	}
	
    // Requests an interstitial ad.
    private void RequestInterstitial()
    {   
		//ad key
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .SetBirthday(new DateTime(1985, 1, 1))
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    private void ShowInterstitial()
    {
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
        else {
            print("Interstitial is not ready yet.");
        }
    }

    #region AD callback handlers

    /// <summary>
    /// Each handler below only prints the event it received. The interstitial ones are attached in
    /// RequestInterstitial.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
	
	    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }
	
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion
	
}
