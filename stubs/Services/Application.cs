// Part of the engine stand-in: UnityEngine.Application. The stand-in plays the game the way the
// Unity Editor does (isEditor is true), so the SDK wrappers take their Editor branches.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>True: the game runs as in the Editor; the host (or a test) may change it.</summary>
        public static bool isEditor { get; set; } = true;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxEditor; }
        }

        /// <summary>The device language; the host may change it.</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;

        /// <summary>The network state; the host may change it.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string version
        {
            get { return "1.0"; }
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
        }
    }
}
