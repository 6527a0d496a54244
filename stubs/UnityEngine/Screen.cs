// Unity stand-in (the engine is not here): the screen size in pixels, portrait.
namespace UnityEngine;

public static class Screen
{
    public static int width = 1080;
    public static int height = 1920;
}
