// Stand-in for the mobile ad service (not rebuilt): a banner request is printed and no ad is
// served.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        private readonly string _name;

        private AdSize(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        private readonly string _adUnitId;
        private readonly AdSize _size;
        private readonly AdPosition _position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            _adUnitId = adUnitId;
            _size = size;
            _position = position;
        }

        /// <summary>
        /// Prints a line; the real plugin requests and shows an ad.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("banner " + _adUnitId + " " + _size + " " + _position);
        }
    }
}
