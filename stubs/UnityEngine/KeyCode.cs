// Unity stand-in (the engine is not here): the keys src/ reads.
namespace UnityEngine;

public enum KeyCode
{
    None,
    Escape
}
