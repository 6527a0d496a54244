// Unity stand-in (the engine is not here): no particles; it holds its collision plane.
namespace UnityEngine;

public class ParticleSystem : Component
{
    public Transform plane;

    public CollisionModule collision => new CollisionModule { system = this };

    public struct CollisionModule
    {
        internal ParticleSystem system;

        public void SetPlane(int index, Transform transform)
        {
            system.plane = transform;
        }
    }
}
