// Unity stand-in (the engine is not here): no rendering; it holds whether it is shown.
namespace UnityEngine;

public class Renderer : Component
{
    public bool enabled = true;
}
