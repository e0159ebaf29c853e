/*
 * Two in-app purchase engagement kinds: end card is zero and overlay is one.
 */
namespace AdColony
{
    public enum AdsIAPEngagementType
    {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    }
}
