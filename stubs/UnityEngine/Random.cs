// Unity stand-in (the engine is not here): Range for ints excludes max, for floats includes it.
namespace UnityEngine;

public static class Random
{
    static System.Random generator = new System.Random(0);

    public static void InitState(int seed)
    {
        generator = new System.Random(seed);
    }

    public static int Range(int min, int max) => generator.Next(min, max);

    public static float Range(float min, float max) => min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
}
