/*
 * Red brick progress: None, Found or Bought, stored as 0 to 2.
 */
namespace ObsaVik.Dimensions.Data
{
    public enum RedBrickState
    {
        None = 0,
        Found = 1,
        Bought = 2
    }
}
