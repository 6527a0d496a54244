// Unity stand-in (the engine is not here): no physics simulation; it holds what is set.
namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
    public bool simulated = true;
}
