// Unity stand-in (the engine is not here): a scene loads at the end of the frame, built by the
// host's builder registered in Engine.scenes.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName)
    {
        Engine.sceneToLoad = sceneName;
    }

    public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
}
