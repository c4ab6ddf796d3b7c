// Part of the engine stand-in: UnityEngine.SystemLanguage, the device's language.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
    }
}
