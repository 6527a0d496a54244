// Unity stand-in (the engine is not here): the object a UI raycast hit.
namespace UnityEngine.EventSystems;

public struct RaycastResult
{
    public GameObject gameObject;
}
