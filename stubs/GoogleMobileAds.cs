/*
 * Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api), which can't be had here:
 * no ad network is reached, so an ad loads at once and showing it prints a line.
 */
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Only Top exists here, while the plugin's AdPosition also has Bottom and corner positions.
    /// </summary>
    public enum AdPosition { Top }

    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public sealed class AdRequest
    {
        public readonly List<string> Keywords = new List<string>();
        public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
        public bool? TagForChildDirectedTreatment;

        public sealed class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddKeyword(string keyword)
            {
                request.Keywords.Add(keyword);
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                request.TagForChildDirectedTreatment = tagForChildDirectedTreatment;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public sealed class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) =>
            Console.WriteLine($"(ad) banner {adUnitId} loaded at {position}, keywords {string.Join(" ", request.Keywords)}");

        public void Destroy() => Console.WriteLine($"(ad) banner {adUnitId} destroyed");
    }

    public sealed class InterstitialAd
    {
        /// <summary>How many interstitials have shown in this run.</summary>
        public static int ShownCount { get; private set; }
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        /// <summary>
        /// The ad is loaded at once here, whereas the plugin requests it over the network and it
        /// becomes ready only when that request returns.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine($"(ad) interstitial {adUnitId} loaded");
        }

        /// <summary>A loaded interstitial shows once.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            ShownCount++;
            Console.WriteLine($"(ad) interstitial {adUnitId} shown, {ShownCount} so far");
        }

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine($"(ad) interstitial {adUnitId} destroyed");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
