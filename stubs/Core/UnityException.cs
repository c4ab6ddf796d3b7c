// Part of the engine stand-in: the exception the engine throws for misuse (e.g. a child index out
// of bounds).
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
