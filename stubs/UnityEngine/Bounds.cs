// Unity stand-in (the engine is not here): the size of a renderer's box.
namespace UnityEngine;

public struct Bounds
{
    public Vector3 size;
}
