// Part of the engine stand-in: UnityEngine.Time. The host sets it at the start of each frame.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_TimeScale = 1f;

        /// <summary>The last frame's length in seconds, times timeScale.</summary>
        public static float deltaTime { get; private set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance(float frameDelta)
        {
            deltaTime = frameDelta * s_TimeScale;
        }

        internal static void Reset()
        {
            deltaTime = 0f;
            s_TimeScale = 1f;
        }
    }
}
