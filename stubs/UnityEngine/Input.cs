// Unity stand-in (the engine is not here): the host sets a press for one frame.
namespace UnityEngine;

public static class Input
{
    public static Vector3 mousePosition;
    public static bool mouseDown;
    public static KeyCode key;

    public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

    public static bool GetKeyDown(KeyCode key) => Input.key == key;
}
