// Stand-in for FFImageLoading.Forms (no registry serves it here): an Image with the caching and
// fade settings that pages set. Headless, nothing is downloaded or cached.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public enum CacheType
    {
        Memory,
        Disk,
        All,
        None
    }

    public class CachedImage : Image
    {
        public CacheType CacheType { get; set; } = CacheType.All;

        public bool FadeAnimationEnabled { get; set; }
    }
}
