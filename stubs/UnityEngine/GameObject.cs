// Unity stand-in (the engine is not here): GameObject with its components, tag, layer and active
// flag; every one made joins the scene (Engine.objects) unless the host keeps it as a prefab.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    internal bool active = true;
    internal bool kept;

    public GameObject() : this("New Game Object") { }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf => active;

    public void SetActive(bool value)
    {
        active = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        return (T)Add(new T());
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public void SendMessage(string methodName, object value)
    {
        foreach (Component component in components.ToArray())
        {
            (component as MonoBehaviour)?.Call(methodName, value);
        }
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        GameObject[] found = FindGameObjectsWithTag(tag);
        return found.Length > 0 ? found[0] : null;
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
        return Engine.objects.FindAll(obj => obj.active && obj.tag == tag).ToArray();
    }

    Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        (component as MonoBehaviour)?.Call("Awake", null);
        return component;
    }

    // Copies this object with its components and children into the scene, each copy with its own state.
    internal GameObject Copy(Transform parent)
    {
        GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
        copy.transform.localPosition = transform.localPosition;
        copy.transform.localScale = transform.localScale;
        copy.transform.rotation = transform.rotation;
        if (parent != null) copy.transform.SetParent(parent);
        foreach (Component component in components)
        {
            if (!(component is Transform)) copy.Add(component.Copy());
        }
        foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
        return copy;
    }
}
