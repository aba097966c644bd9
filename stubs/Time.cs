// Engine stand-in (UnityEngine.Time): game time, advanced by the player loop a frame at a time.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }
}
