// Unity stand-in (the engine is not here): position is the parent's position plus localPosition;
// no rotation or scale is applied.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Quaternion rotation;
    public Transform parent;
    internal List<Transform> children = new List<Transform>();

    public Vector3 position
    {
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }

    public void SetParent(Transform parent)
    {
        this.parent = parent;
        parent.children.Add(this);
    }

    public Transform FindChild(string name)
    {
        return children.Find(child => child.gameObject.name == name);
    }
}
