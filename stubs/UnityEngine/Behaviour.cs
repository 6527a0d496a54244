// Unity stand-in (the engine is not here): a Component that can be disabled.
namespace UnityEngine;

public class Behaviour : Component
{
    public bool enabled = true;
}
