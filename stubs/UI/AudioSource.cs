// Part of the engine stand-in: UnityEngine.AudioSource. There is no sound here; Play does nothing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }
    }
}
