// Unity stand-in (the engine is not here): Quit tells the host to end.
namespace UnityEngine;

public static class Application
{
    public static void Quit()
    {
        Engine.quit = true;
    }
}
