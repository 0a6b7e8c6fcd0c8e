/*
 * Flags for kinds of collection access; UpdatedContent has the value 6, so it includes the
 * ModifyExistingContent bit (2).
 */
using System;

namespace ObsaVik.Dimensions.Annotations
{
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,

        Read = 1,

        ModifyExistingContent = 2,

        UpdatedContent = ModifyExistingContent | 4
    }
}
