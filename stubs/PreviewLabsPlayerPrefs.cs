// Replacement for the PreviewLabs.PlayerPrefs plug-in: Flush writes the saved entries to the
// prefs file.
namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        public static void Flush()
        {
            UnityEngine.PlayerPrefs.Write();
        }
    }
}
