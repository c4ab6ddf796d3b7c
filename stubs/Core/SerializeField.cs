// Part of the engine stand-in: the SerializeField attribute. A private field marked with it is
// copied by Instantiate like a public one.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
