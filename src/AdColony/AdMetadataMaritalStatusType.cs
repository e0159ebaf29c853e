/*
 * Marital status values for ad metadata; Unknown is zero, the default.
 */
namespace AdColony
{
    public enum AdMetadataMaritalStatusType
    {
        Unknown,
        Single,
        Married
    }
}
