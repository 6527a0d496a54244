// Unity stand-in (the engine is not here): saved ints, in memory for the run, 0 when unset.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
    internal static Dictionary<string, int> values = new Dictionary<string, int>();

    public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

    public static void SetInt(string key, int value)
    {
        values[key] = value;
    }
}
