// Unity stand-in (the engine is not here): a UI text; canvas is the Canvas on it or a parent.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text;

    public Canvas canvas
    {
        get
        {
            for (Transform parent = transform; parent != null; parent = parent.parent)
            {
                Canvas canvas = parent.GetComponent<Canvas>();
                if (canvas != null) return canvas;
            }
            return null;
        }
    }
}
