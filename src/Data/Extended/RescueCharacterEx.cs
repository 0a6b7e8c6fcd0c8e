/*
 * A level's rescue character, linked to its location, the abilities needed to reach it, and its
 * saved row.
 */
using System.Collections.Generic;
using ObsaVik.Dimensions.Data.Objects;

namespace ObsaVik.Dimensions.Data.Extended
{
    public class RescueCharacterEx : RescueCharacter
    {
        public LocationEx Location { get; set; }
        public List<AbilityEx> RequiredAbilities { get; set; }
        public RescueCharacterDb Data { get; set; }
    }
}
