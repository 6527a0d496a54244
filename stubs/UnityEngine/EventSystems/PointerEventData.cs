// Unity stand-in (the engine is not here): a pointer's screen position.
namespace UnityEngine.EventSystems;

public class PointerEventData
{
    public Vector2 position;

    public PointerEventData(EventSystem eventSystem) { }
}
