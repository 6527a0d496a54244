// Unity stand-in (the engine is not here): a trigger is written as a line, as the screen would show it.
namespace UnityEngine;

public class Animator : Behaviour
{
    public void SetTrigger(string name)
    {
        System.Console.WriteLine(gameObject.name + ": trigger " + name);
    }
}
