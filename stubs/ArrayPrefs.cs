// Replacement for the ArrayPrefs script: int arrays, float arrays and bools kept as PlayerPrefs
// entries, in this file's own encoding (numbers joined by commas, bools as 1 or 0), read back the
// same way.
using System;
using System.Globalization;
using UnityEngine;

public static class ArrayPrefs
{
    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }

    public static int[] GetIntArray(string key)
    {
        string value = PlayerPrefs.GetString(key);
        if (value.Length == 0) return new int[0];
        return Array.ConvertAll(value.Split(','), s => int.Parse(s, CultureInfo.InvariantCulture));
    }

    public static void SetFloatArray(string key, float[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(values, v => v.ToString("R", CultureInfo.InvariantCulture))));
    }

    public static float[] GetFloatArray(string key)
    {
        string value = PlayerPrefs.GetString(key);
        if (value.Length == 0) return new float[0];
        return Array.ConvertAll(value.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetString(key, value ? "1" : "0");
    }

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetString(key) == "1";
    }
}
