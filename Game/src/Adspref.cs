/// <summary>
/// Enumerates the ad network choices, with none as value zero.
/// </summary>
public enum Adspref
{
    none = 0,
    admob = 1,
    unity = 2,
    lovin = 3,
    iron = 4,
}
