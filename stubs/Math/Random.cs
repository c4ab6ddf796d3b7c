// Part of the engine stand-in: UnityEngine.Random, backed by one System.Random (InitState reseeds it).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        /// <summary>An int from min (included) to max (excluded); min when max is not above it.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return s_Random.Next(min, max);
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>A float from 0 to 1, both included.</summary>
        public static float value
        {
            get { return s_Random.Next(0, 16777217) / 16777216f; }
        }
    }
}
