// Unity stand-in (the engine is not here): the maths src/ calls.
namespace UnityEngine;

public static class Mathf
{
    public static float Abs(float f) => System.Math.Abs(f);
}
