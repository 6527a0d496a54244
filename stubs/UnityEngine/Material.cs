// Unity stand-in (the engine is not here): a named asset with no content.
namespace UnityEngine;

public class Material : Object
{
}
