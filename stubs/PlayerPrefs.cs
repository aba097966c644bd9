// Engine stand-in (UnityEngine.PlayerPrefs): saved entries, read from a file in
// Application.persistentDataPath on first use and written back by PreviewLabs.PlayerPrefs.Flush.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> entries;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); }
        }

        private static Dictionary<string, string> Entries
        {
            get
            {
                if (entries == null)
                {
                    entries = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) entries[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return entries;
            }
        }

        public static bool HasKey(string key)
        {
            return Entries.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            string value;
            return Entries.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Entries[key] = value;
        }

        internal static void Unload()
        {
            entries = null;
        }

        /// <summary>
        /// Only Flush calls this here, while Unity also saves PlayerPrefs on its own when the
        /// application quits.
        /// </summary>
        internal static void Write()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> entry in Entries)
                lines.Add(entry.Key + "\t" + entry.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
