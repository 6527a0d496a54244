// Unity stand-in (the engine is not here): RaycastAll hits each active object on the UI layer (5)
// whose screen rectangle, centred on its position and localScale pixels wide and high, holds the point.
using System.Collections.Generic;

namespace UnityEngine.EventSystems;

public class EventSystem : MonoBehaviour
{
    public static EventSystem current;

    void Awake()
    {
        current = this;
    }

    public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
    {
        foreach (GameObject obj in Engine.objects)
        {
            Vector3 centre = obj.transform.position;
            Vector3 size = obj.transform.localScale;
            if (obj.activeSelf && obj.layer == 5 && Mathf.Abs(eventData.position.x - centre.x) <= size.x / 2
                && Mathf.Abs(eventData.position.y - centre.y) <= size.y / 2)
            {
                raycastResults.Add(new RaycastResult { gameObject = obj });
            }
        }
    }
}
