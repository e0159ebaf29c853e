/*
 * Ad zone kinds: interstitial, banner and native, numbered zero to two.
 */
namespace AdColony
{
    public enum AdZoneType
    {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    }
}
