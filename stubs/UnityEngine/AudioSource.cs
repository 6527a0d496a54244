// Unity stand-in (the engine is not here): a sound played is written as a line, as the speakers
// would give it.
namespace UnityEngine;

public class AudioSource : Behaviour
{
    public AudioClip clip;

    public void Play()
    {
        System.Console.WriteLine(gameObject.name + ": play " + clip.name);
    }
}
