// Part of the engine stand-in: UnityEngine.AudioSource. There is no sound here; Play only counts.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        /// <summary>How many times Play was called (for the host to read).</summary>
        public int PlayCount { get; private set; }

        public void Play()
        {
            PlayCount++;
        }
    }
}
