// Unity stand-in (the engine is not here): message methods (Awake, Start, Update, ...) are found
// by name, private ones too, and a method that returns IEnumerator runs as a coroutine.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        Engine.Step(this, routine);
    }

    internal void Call(string methodName, object value)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null) return;
        object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        if (result is IEnumerator routine) StartCoroutine(routine);
    }
}
