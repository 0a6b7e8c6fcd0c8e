/*
 * Plain record for one ability: numeric id, name and description.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Ability
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }
}
