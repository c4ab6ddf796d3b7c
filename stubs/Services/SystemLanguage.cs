// Part of the engine stand-in: UnityEngine.SystemLanguage, the device's language.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Arabic,
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        Dutch,
        English,
        French,
        German,
        Italian,
        Japanese,
        Korean,
        Portuguese,
        Russian,
        Spanish,
        Unknown,
    }
}
