/*
 * Shows ads through the Google Mobile Ads plugin. Start builds a top banner and an interstitial
 * from the Android IDs and loads both with the same keyword-tagged request. PopUpInterstitial then
 * decides on each call whether the interstitial appears, using a static count that survives scene
 * loads and a per-instance flag.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
  public MonoPInvokeCallbackAttribute(Type type)
  {   
  }
}

public class AdMob : MonoBehaviour
{
  public string AndroidbannerId;
  public string AndroidinterstitialId;
  public string ApplebannerId;
  public string AppleinterstitialId;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private bool shown;
	private static int popUpCount;
	private void Start()
	{
		this.bannerView = new BannerView(AndroidbannerId, AdSize.Banner, AdPosition.Top);
		this.interstitial = new InterstitialAd(AndroidinterstitialId);
		this.bannerView.LoadAd(this.CreateAdRequest());
		this.interstitial.LoadAd(this.CreateAdRequest());
	}
	private void OnDestroy()
	{
		this.bannerView.Destroy();
		this.interstitial.Destroy();
	}
	private AdRequest CreateAdRequest()
	{
		AdRequest adRequest = new AdRequest.Builder()
			.AddKeyword("game")
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
		return adRequest;
	}
	public void PopUpInterstitial()
	{
		// Each instance counts at most once. With a fresh instance per scene, the first five calls
		// only count, the sixth to eighth show the ad, and the count then wraps to 0.
		if (popUpCount < 5 && !this.shown)
		{
			popUpCount++;
			this.shown = true;
		}
		if (popUpCount >= 5 && popUpCount < 8 && !this.shown)
		{
			this.interstitial.Show();
			popUpCount++;
			this.shown = true;
			if (popUpCount == 8)
			{
				popUpCount = 0;
			}
		}
	}
}
