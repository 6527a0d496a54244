// Unity stand-in (the engine is not here): no trail is drawn, so there is nothing to clear.
namespace UnityEngine;

public class TrailRenderer : Renderer
{
    public void Clear() { }
}
