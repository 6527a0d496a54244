// Unity stand-in (the engine is not here): a sprite one unit across, so its bounds are the scale.
namespace UnityEngine;

public class SpriteRenderer : Renderer
{
    public Sprite sprite;
    public Color color = new Color(1, 1, 1, 1);

    public Bounds bounds => new Bounds { size = transform.localScale };
}
