// Engine stand-in (UnityEngine.Mathf): the float helpers the scripts call.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            t = Math.Max(0, Math.Min(1, t));
            return a + (b - a) * t;
        }

        // Halves go to the even neighbour, as the engine rounds.
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }
    }
}
