// Unity stand-in (the engine is not here): rotations are held, never applied.
namespace UnityEngine;

public struct Quaternion
{
    public static Quaternion identity => new Quaternion();
}
