// Unity stand-in (the engine is not here): hides a field from the inspector, which changes nothing.
namespace UnityEngine;

public class HideInInspector : System.Attribute
{
}
