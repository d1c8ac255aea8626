/*
 * Chartboost enums for click errors, level kinds and status bar handling.
 */
namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal,
    }

    public enum CBLevelType
    {
        /// <summary>
        /// Values start at 1, so default(CBLevelType), which is 0, matches no named member.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5,
    }

    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect,
    }
}
