// Plain stand-in for Google Mobile Ads (GoogleMobileAds.Api.BannerView) and its demo script: no ad
// service behind it. The script requests its banner at start; the banner keeps whether it is shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public bool shown, destroyed;
        public void Show() { shown = true; }
        public void Destroy() { destroyed = true; shown = false; }
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public GoogleMobileAds.Api.BannerView bannerView;

    void Start()
    {
        RequestBanner();
    }

    public void RequestBanner()
    {
        if (bannerView != null) bannerView.Destroy();
        bannerView = new GoogleMobileAds.Api.BannerView();
        bannerView.shown = true;
    }
}
