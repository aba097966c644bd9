// Engine stand-in (UnityEngine.Screen): the screen's size in pixels, set by the host.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
        public static int sleepTimeout;
    }
}
