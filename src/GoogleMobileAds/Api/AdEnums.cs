/*
 * Gender and native ad kind enums; NativeAdType has only CustomTemplate.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }

    public enum NativeAdType
    {
        CustomTemplate,
    }
}
