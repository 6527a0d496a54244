// Unity stand-in (the engine is not here): no rendering; main is the Camera tagged MainCamera.
namespace UnityEngine;

public class Camera : Behaviour
{
    public float orthographicSize;

    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
}
