/*
 * Gender values for ad metadata; Unknown is zero and thus the default.
 */
namespace AdColony
{
    public enum AdMetadataGenderType
    {
        Unknown,
        Male,
        Female
    }
}
