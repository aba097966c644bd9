// Engine stand-in (UnityEngine.Debug): the log, written to the console's error stream so that
// what the screen shows stays apart from it.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("error: " + message);
        }
    }
}
