// Stand-in for Plugin.Share (no registry serves it here): the share sheet prints what it is
// handed and keeps it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share
{
    public class ShareImplementation
    {
        public List<ShareMessage> Shared { get; } = new List<ShareMessage>();

        public Task<bool> Share(ShareMessage message)
        {
            Shared.Add(message);
            Console.WriteLine($"[share] {message.Title}{Environment.NewLine}{message.Text}");
            return Task.FromResult(true);
        }
    }

    public static class CrossShare
    {
        public static ShareImplementation Current { get; } = new ShareImplementation();
    }
}
