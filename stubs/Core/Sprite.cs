// Part of the engine stand-in: UnityEngine.Sprite. Nothing is drawn here, so a sprite is only a
// named placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite()
        {
        }
    }
}
