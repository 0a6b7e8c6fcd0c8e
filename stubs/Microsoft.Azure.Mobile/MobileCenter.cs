// Stand-in for Microsoft.Azure.Mobile (analytics and crash reporting; no registry serves it
// here): it sends nothing and does nothing.
using System;

namespace Microsoft.Azure.Mobile
{
    public static class MobileCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.Azure.Mobile.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.Azure.Mobile.Crashes
{
    public static class Crashes
    {
    }
}
