/*
 * Lists gender values, which take the implicit values zero, one and two.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    };
}
