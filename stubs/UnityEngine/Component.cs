// Unity stand-in (the engine is not here): a Component belongs to one GameObject.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    internal Component Copy()
    {
        return (Component)MemberwiseClone();
    }
}
