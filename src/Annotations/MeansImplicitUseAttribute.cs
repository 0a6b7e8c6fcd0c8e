using System;

namespace ObsaVik.Dimensions.Annotations
{
    /// <summary>
    /// Marks an attribute whose targets count as used although no code references them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.GenericParameter)]
    public sealed class MeansImplicitUseAttribute : Attribute
    {
        public MeansImplicitUseAttribute(ImplicitUseTargetFlags targetFlags)
        {
            TargetFlags = targetFlags;
        }

        public ImplicitUseKindFlags UseKindFlags { get; private set; } = ImplicitUseKindFlags.Default;

        public ImplicitUseTargetFlags TargetFlags { get; private set; }
    }
}
