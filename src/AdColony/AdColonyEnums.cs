/*
 * Enumerations for AdColony ad metadata, zone types, screen orientations and in-app-purchase
 * engagement. None set explicit values, so each member takes its declaration index, starting at 0.
 */
namespace AdColony
{
    public enum AdMetadataEducationLevelType
    {
        /// <summary>
        /// Unknown is declared first, so it is this enum's default value (0).
        /// </summary>
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree,
    }

    public enum AdMetadataGenderType
    {
        Unknown,
        Male,
        Female,
    }

    public enum AdMetadataMaritalStatusType
    {
        Unknown,
        Single,
        Married,
    }

    public enum AdOrientationType
    {
        AdColonyOrientationPortrait,
        AdColonyOrientationLandscape,
        AdColonyOrientationAll,
    }

    public enum AdZoneType
    {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative,
    }

    public enum AdsIAPEngagementType
    {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay,
    }
}
