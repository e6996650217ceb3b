/*
 * Native ad kinds; only the custom template kind is defined, at zero.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
