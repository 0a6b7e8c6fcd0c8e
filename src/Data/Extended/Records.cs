namespace ObsaVik.Dimensions.Data.Extended
{
    // These records need nothing beyond the data file's fields.
    public class AffiliateEx : Affiliate { }

    public class InfoEx : Info { }

    public class PieceTypeEx : PieceType { }

    public class ReleaseEx : Release { }

    public class TypeEx : Type { }

    public class VersionEx : Version { }
}
