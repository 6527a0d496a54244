// Unity stand-in (the engine is not here): marks the root of a UI tree.
namespace UnityEngine;

public class Canvas : Behaviour
{
}
