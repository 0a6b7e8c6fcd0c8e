using System;

namespace ObsaVik.Dimensions.Annotations
{
    /// <summary>
    /// Itself and Members are separate bits, so WithMembers (3) holds both.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default equals Itself (1), so members are not included.
        /// </summary>
        Default = Itself,

        Itself = 1,

        /// <summary>
        /// Includes the members of the marked entity
        /// </summary>
        Members = 2,

        /// <summary>
        /// Includes the whole type declaration with all its members
        /// </summary>
        WithMembers = Itself | Members,
    }
}
