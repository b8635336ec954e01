/*
 * On start, creates a standard banner ad anchored at the screen bottom and loads it with a default
 * request.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class AdsController : MonoBehaviour
{
  private void Start()
  {
    string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
    BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
    AdRequest request = new AdRequest.Builder().Build();
    bannerView.LoadAd(request);
  }
}
