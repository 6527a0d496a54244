// Unity stand-in (the engine is not here): the host makes one when it lands the ball in a dot.
namespace UnityEngine;

public class Collision2D
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
}
