// Unity stand-in (the engine is not here): a loaded scene's name.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}
