// Unity stand-in (the engine is not here): no physics simulation; it holds its anchor.
namespace UnityEngine;

public class DistanceJoint2D : Behaviour
{
    public Vector2 connectedAnchor;
}
