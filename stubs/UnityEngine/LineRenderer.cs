// Unity stand-in (the engine is not here): a line of two positions; it holds what is set.
namespace UnityEngine;

public class LineRenderer : Renderer
{
    public Material material;
    public float startWidth;
    public float endWidth;
    public Color startColor = new Color(1, 1, 1, 1);
    public Color endColor = new Color(1, 1, 1, 1);
    Vector3 start;
    Vector3 end;

    public void SetPosition(int index, Vector3 position)
    {
        if (index == 0) start = position;
        else end = position;
    }

    public Vector3 GetPosition(int index) => index == 0 ? start : end;
}
