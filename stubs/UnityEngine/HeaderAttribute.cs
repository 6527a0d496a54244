// Unity stand-in (the engine is not here): an inspector heading, which changes nothing.
namespace UnityEngine;

public class HeaderAttribute : System.Attribute
{
    public HeaderAttribute(string header) { }
}
