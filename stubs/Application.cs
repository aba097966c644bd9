// Engine stand-in (UnityEngine.Application, RuntimePlatform): frame rate, the platform the host
// names, level loading through the player loop, the folder the saved data lives in, and links
// handed to the host.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-example");

        public static int targetFrameRate = -1;

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        // Setting it makes the saved entries be read again from the new folder.
        public static string persistentDataPath
        {
            get { return dataPath; }
            set { dataPath = value; PlayerPrefs.Unload(); }
        }

        public static void LoadLevel(string name)
        {
            PlayerLoop.LoadLater(name);
        }

        // Hands the address to the host, which opens (here: prints) it.
        public static void OpenURL(string url)
        {
            PlayerLoop.OpenURL(url);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer,
        WindowsEditor, IPhonePlayer, XBOX360, PS3, Android, NaCl, LinuxPlayer, FlashPlayer
    }
}
