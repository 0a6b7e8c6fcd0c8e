// Stand-in for Plugin.Share (no registry serves it here): what is handed to the share sheet.
namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }

        public string Text { get; set; }
    }
}
