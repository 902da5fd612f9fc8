// Stand-in for the Prime31 Flurry Analytics plug-in: the session start is printed.
using System;

namespace Prime31
{
    public static class FlurryAnalytics
    {
        public static void startSession(string apiKey, bool enableCrashReporting)
        {
            Console.WriteLine("[Flurry] session started");
        }
    }
}
