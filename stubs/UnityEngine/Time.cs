// Unity stand-in (the engine is not here): game time, advanced by Engine.Frame.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime = 1 / 60f;
    public static float time;
}
