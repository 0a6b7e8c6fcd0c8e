/*
 * Two ad kinds, Detail and ExternalLink, with default values 0 and 1.
 */
namespace ObsaVik.Dimensions.Data
{
    public enum AdType
    {
        Detail,
        ExternalLink
    }
}
