// Unity stand-in, host side (not a Unity type): the live scene, frames, coroutines, deferred
// destroys and scene loads, driven by the host in example/.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();    // the scene, in the order made
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static Action nextFrame;
    public static bool quit;
    internal static List<Object> doomed = new List<Object>();
    internal static string sceneToLoad;
    internal static string activeScene;
    static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
    static int frame;

    // Takes an object and its children out of the scene, as a prefab that Instantiate copies.
    public static GameObject Prefab(GameObject original)
    {
        objects.Remove(original);
        foreach (Transform child in original.transform.children) Prefab(child.gameObject);
        return original;
    }

    public static void Reset()
    {
        objects.Clear();
        scenes.Clear();
        doomed.Clear();
        routines.Clear();
        nextFrame = null;
        quit = false;
        sceneToLoad = activeScene = null;
        frame = 0;
        Time.time = 0;
        Input.mouseDown = false;
        Input.key = KeyCode.None;
        PlayerPrefs.values.Clear();
        Random.InitState(0);
        Together.TGSDK.Reset();
    }

    public static void Frame()
    {
        Time.time = ++frame * Time.deltaTime;
        Action due = nextFrame;
        nextFrame = null;
        due?.Invoke();
        foreach (MonoBehaviour behaviour in Live())
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start", null);
            }
        }
        foreach (MonoBehaviour behaviour in Live())
        {
            if (behaviour.started) behaviour.Call("Update", null);
        }
        var waiting = routines.ToArray();
        routines.Clear();
        foreach (var (owner, routine) in waiting)
        {
            // Only a destroyed owner drops its coroutines here; Unity also stops an object's
            // coroutines when SetActive(false) deactivates it, but this stub keeps them running.
            if (owner.destroyed || owner.gameObject.destroyed) continue;
            if (routine.Current is WaitForSeconds wait && Time.time + 0.0001f < wait.until) routines.Add((owner, routine));
            else Step(owner, routine);
        }

        foreach (Object obj in doomed) Remove(obj);
        doomed.Clear();
        if (sceneToLoad != null)
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject obj in objects.ToArray()) if (!obj.kept) Remove(obj);
            activeScene = name;
            Console.WriteLine("scene " + name);
            scenes[name]();
        }
        Input.mouseDown = false;
        Input.key = KeyCode.None;
    }

    internal static void Step(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((owner, routine));
    }

    static List<MonoBehaviour> Live()
    {
        List<MonoBehaviour> live = new List<MonoBehaviour>();
        foreach (GameObject obj in objects)
        {
            if (!obj.active) continue;
            foreach (Component component in obj.components)
            {
                if (component is MonoBehaviour behaviour && behaviour.enabled) live.Add(behaviour);
            }
        }
        return live;
    }

    static void Remove(Object obj)
    {
        // Removal calls no OnDestroy, which Unity sends to each script of a destroyed object, on
        // scene loads too.
        obj.destroyed = true;
        if (obj is Component component)
        {
            component.gameObject.components.Remove(component);
            return;
        }
        GameObject gameObject = (GameObject)obj;
        objects.Remove(gameObject);
        foreach (Transform child in gameObject.transform.children) Remove(child.gameObject);
    }
}
