/*
 * Enumerates three Chartboost status bar handling modes, numbered from zero.
 */
namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore = 0,
        RespectButtons = 1,
        Respect = 2,
    }
}
