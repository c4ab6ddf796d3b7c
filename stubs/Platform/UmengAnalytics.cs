// Part of the engine stand-in: the Umeng analytics SDK (Umeng.Analytics). There is no analytics
// service here: each call is written to the console.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void Start()
        {
            Console.WriteLine("[Umeng] Analytics.Start()");
        }

        public static void Event(string eventId)
        {
            Console.WriteLine("[Umeng] Analytics.Event(" + eventId + ")");
        }
    }
}
