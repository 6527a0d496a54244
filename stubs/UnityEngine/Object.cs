// Unity stand-in (the engine is not here): Object with its name, Instantiate, a Destroy that
// takes effect at the end of the frame, and DontDestroyOnLoad.
namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static GameObject Instantiate(GameObject original)
    {
        return original.Copy(null);
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = original.Copy(null);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    public static void Destroy(Object obj)
    {
        Engine.doomed.Add(obj);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        ((GameObject)target).kept = true;
    }
}
