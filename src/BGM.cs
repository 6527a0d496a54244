using UnityEngine;

public class BGM : MonoBehaviour
{
    public AudioSource audioSource;

    #region UnityFunctions
    // BGM在切换场景时不会受影响
    private void Start()
    {
        // 有多个BGM的情况下销毁第二个
        if (GameObject.FindGameObjectsWithTag("BGM").Length > 1)
        {
            // This runs when a scene with its own BGM object loads while the persistent one
            // already exists; the new one removes itself, so the music does not restart.
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            audioSource.Play();
        }
    }
    #endregion
}
