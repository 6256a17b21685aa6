/*
 * Keeps one interstitial ad loaded at a time, enabling the ad button only while an ad is ready.
 * Start requests the first ad, and each close disables the button and requests a replacement, so
 * the cycle repeats. Showing can go through a one-second loading overlay, after which the promo
 * group is activated. The exit path quits the app once the ad closes, or quits at once when no ad
 * is loaded.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;
    InterstitialAd interstitial;

	//ADMOB ID
	string admob_id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	public GameObject goAdLoading;
	public GameObject goPromoGroup;
	public UIButton adButton;

    void Awake ()
    {
        // Only the first instance to wake claims the static reference; later ones keep running but
        // are not reachable through it.
        if (instance == null)
        {
            instance = this;
        }
    }

	void Start()
	{
		if (adButton != null)
		{
			// The button stays disabled until OnAdLoaded fires, so it cannot be pressed before an
			// ad exists.
			adButton.isEnabled = false;
		}
        RequestInterstitial ();
	}

	void RequestInterstitial()
	{
		// Release the closed ad before its replacement is made.
		if (interstitial != null) {
			interstitial.Destroy();
		}
		// Create an interstitial.
		interstitial = new InterstitialAd (admob_id);
		// Register for ad events.
		interstitial.AdClosed += HandleAdClosed;
		// Handlers must be registered on each new ad object, because the previous object was
		// destroyed along with its registrations.
		interstitial.AdLoaded += OnAdLoaded;
		// Load an interstitial ad.
		AdRequest request = new AdRequest.Builder ().AddTestDevice ("SIMULATOR").Build ();
		interstitial.LoadAd (request);
	}

	void OnAdLoaded(object sender, EventArgs e)
	{
		if (adButton != null)
		{
			adButton.isEnabled = true;
		}
	}

	public void showInterstitialAd()
	{
		// If no ad has loaded yet, the call does nothing.
		if (interstitial.IsLoaded ()) 
		{
            StartCoroutine(showAdWithLoadingDelay());
		}
	}

    void HandleAdClosed(object sender, EventArgs e)
    {
		if (adButton != null)
		{
			adButton.isEnabled = false;
		}
        RequestInterstitial();
    }

	IEnumerator showAdWithLoadingDelay()
	{
		if (goAdLoading != null)
		{
			goAdLoading.SetActive(true);
			// The overlay covers a one-second wait before Show is called.
			yield return new WaitForSeconds(1);
			goAdLoading.SetActive(false);
			interstitial.Show ();
			if (goPromoGroup != null)
			{
				goPromoGroup.SetActive(true);
			}
		}
		else
		{
			yield return new WaitForSeconds(0);
			interstitial.Show ();
			// Without the overlay, the promo group appears 0.3 seconds after Show.
			yield return new WaitForSeconds(0.3f);
			if (goPromoGroup != null)
			{
				goPromoGroup.SetActive(true);
			}
		}
	}

	public void ClosePromo()
	{
		if(goPromoGroup != null)
		{
			goPromoGroup.SetActive(false);
		}		
	}
	
	public void showInterstitialAdBeforeExit()
	{
		if(interstitial.IsLoaded())
		{
			StartCoroutine(showAdBeforeExit());
		} else {
			// With no ad ready, the app quits immediately instead of waiting.
			Application.Quit();
		}
	}
	
	IEnumerator showAdBeforeExit()
	{
		if(goAdLoading != null)
		{
			goAdLoading.SetActive(true);
			yield return new WaitForSeconds(1);
			// The quit handler is added only on this path, so closes from showInterstitialAd never
			// quit the app.
			interstitial.AdClosed += HandleAdClosedBeforeExit;
			interstitial.Show();
			yield return new WaitForSeconds(0.3f);
			goAdLoading.SetActive(false);
		} else {
			yield return new WaitForSeconds(0);
			interstitial.AdClosed += HandleAdClosedBeforeExit;
			interstitial.Show();
		}
	}
	
	void HandleAdClosedBeforeExit(object sender, EventArgs e)
    {
		Application.Quit();
    }
	
	void OnDestroy() {
		// Releases resources used by the InterstitialAd object.
		if (interstitial != null) {
			interstitial.Destroy();
		}
	}


}
